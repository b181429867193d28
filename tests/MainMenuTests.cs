using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : Play
{
	[Fact]
	public void M1_OpeningShowsBannerCashTiltAndStoredSound()
	{
		Start("MainMenu", "cashEarned=700", "SoundOn=False", "MusicOn=False");
		Assert.Contains("Ad: banner at top", Printed);
		Assert.Equal("$700", Obj("scoreText").GetComponent<Text>().text);
		Assert.Equal("True", Pref("tiltControl"));
		Assert.False(Obj("jeep3").audio.isPlaying);
		Assert.False(Obj("MainMenu").audio.isPlaying);
		Assert.True(On("soundOffbtn") || !On("settingPanel"));
	}
}
