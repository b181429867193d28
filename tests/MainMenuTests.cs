/*
 * Each test starts the main menu scene through Play, which resets the engine and stores the given
 * PlayerPrefs, then sends host commands such as "click", "key" and "wait" and checks the result.
 * The checks look at objects' active state, sprites, texts and audio, at the stored prefs, and at
 * the console lines collected in Printed. Play's constructor points the console at a StringWriter
 * of its own, and xUnit makes a new instance for each test, so Printed holds only the current
 * test's lines. Tests run one at a time because the engine's state is static.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : Play
{
	/// <summary>
	/// Obj matches on the name alone, unlike GameObject.Find, so it also finds inactive objects
	/// such as closed panels. It gives null when no object has that name, and then the property
	/// access throws.
	/// </summary>
	static Text Score { get { return Obj("scoreText").GetComponent<Text>(); } }
	static bool Playing(string name) { return Obj(name).audio.isPlaying; }

	[Fact]
	public void M1_OpeningShowsBannerCashTiltAndStoredSound()
	{
		// Play splits each pref at '=' and keeps only the second piece, stored as a string through
		// SetString, so a value here cannot itself contain '='.
		Start("MainMenu", "cashEarned=700", "SoundOn=False", "MusicOn=False");
		Assert.Contains("Ad: banner at top", Printed);
		Assert.Equal("$700", Score.text);
		// Neither tapControl nor tiltControl was given here, so the menu is expected to store tilt
		// as the default. Compare TiltIsTheDefaultOnlyWhenNeitherIsStored, where a stored
		// tapControl leaves tiltControl unset.
		Assert.Equal("True", Pref("tiltControl"));
		Assert.False(Playing("jeep3") || Playing("MainMenu"));
		Assert.True(On("soundOffbtn") && !On("soundOnbtn") && On("musicOffbtn") && !On("musicOnbtn"));
	}

	[Fact]
	public void M2_MusicButtons()
	{
		Start("MainMenu");
		Do("click musicOff");
		Assert.False(Playing("MainMenu"));
		Assert.Equal("False", Pref("MusicOn"));
		Assert.True(On("musicOffbtn") && !On("musicOnbtn"));
		Do("click musicOn");
		Assert.True(Playing("MainMenu") && On("musicOnbtn"));
		Assert.Equal("True", Pref("MusicOn"));
	}

	[Fact]
	public void M3_SoundButtonsDriveTheEightJeeps()
	{
		Start("MainMenu");
		Assert.True(Playing("jeep1") && Playing("jeep8"));
		Do("click soundOff");
		for (int i = 1; i <= 8; i++) Assert.False(Playing("jeep" + i));
		Assert.Equal("False", Pref("SoundOn"));
		Do("click soundOn");
		for (int i = 1; i <= 8; i++) Assert.True(Playing("jeep" + i));
		Assert.True(On("soundOnbtn") && !On("soundOffbtn"));
	}

	[Fact]
	public void M4_TapOrTiltWithThePressedSprite()
	{
		Start("MainMenu");
		Do("click tapControl");
		Assert.Equal("tap_pressed", Obj("tapbtn").GetComponent<Image>().sprite.name);
		Assert.Equal("tilt_unpressed", Obj("tiltbtn").GetComponent<Image>().sprite.name);
		Do("click tiltControl");
		Assert.Equal("tap_unpressed", Obj("tapbtn").GetComponent<Image>().sprite.name);
		Assert.Equal("False", Pref("tapControl"));
	}

	[Fact]
	public void TiltIsTheDefaultOnlyWhenNeitherIsStored()
	{
		Start("MainMenu", "tapControl=True");
		// Pref reads through GetString, which returns "" for a missing key, so "" here means
		// tiltControl was never stored.
		Assert.Equal("", Pref("tiltControl"));
		Assert.Equal("tap_pressed", Obj("tapbtn").GetComponent<Image>().sprite.name);
	}

	[Fact]
	public void M5_SettingsOpenAndEscapeClosesThem()
	{
		Start("MainMenu");
		Do("click setting");
		Assert.True(On("settingPanel") && !On("menuPanel"));
		Do("key Escape");
		Assert.True(!On("settingPanel") && On("menuPanel") && !On("quitPanel"));
	}

	[Fact]
	public void M6_CashStoreOpenAndClose()
	{
		Start("MainMenu");
		Do("click cashStoreFtn");
		Assert.True(On("cashStorePanel"));
		Do("key Escape");
		Assert.False(On("cashStorePanel") || On("quitPanel"));
		Do("click cashStoreFtn", "click closeCashStoreFtn");
		Assert.False(On("cashStorePanel"));
	}

	[Fact]
	public void M7_EscapeTogglesTheQuitPrompt()
	{
		Start("MainMenu");
		Do("key Escape");
		Assert.True(On("quitPanel") && !On("menuPanel"));
		Assert.Contains("Ad: quit interstitial", Printed);
		Do("key Escape");
		Assert.True(!On("quitPanel") && On("menuPanel"));
		Do("key Escape", "click noquit");
		Assert.False(On("quitPanel"));
		Do("click yesquit");
		// Application.Quit sets this flag, so the assertion shows that yesquit reached Quit.
		Assert.True(Engine.quitRequested);
	}

	[Fact]
	public void M8_MoreGamesAndShare()
	{
		Start("MainMenu");
		Do("click moreGames", "click Share");
		Assert.Contains("OpenURL: https://play.google.com/store/apps/developer", Printed);
		Assert.Contains("Share: ", Printed);
	}

	[Fact]
	public void M9_PlayShowsProgressThenAnInterstitialThenTheShowroom()
	{
		Start("MainMenu");
		Do("click carSelection");
		Assert.True(On("progress_bar"));
		// The interstitial is expected between 2.9 and 3.1 seconds after the click, with 2.9 + 0.2
		// = 3.1. Escape pressed while the progress bar shows must not open the quit prompt.
		Do("key Escape", "wait 2.9");
		Assert.DoesNotContain("Ad: interstitial", Printed);
		Assert.False(On("quitPanel"));
		Do("wait 0.2");
		Assert.Contains("Ad: interstitial", Printed);
		Image bar = Obj("progressbar").GetComponent<Image>();
		while (Scene == "MainMenu") Engine.Step();
		// Assert.Equal on floats compares exactly, so the bar must hold exactly 0.9 on the step
		// that leaves MainMenu.
		Assert.Equal(0.9f, bar.fillAmount);
		Assert.Equal("CarSelection", Scene);
	}

	[Fact]
	public void TheBundleSkipsEveryAd()
	{
		Start("MainMenu", "bundlePurchased=true");
		// The two Escapes open and close the quit prompt, which M7 shows would print the quit
		// interstitial. The wait of 4 goes past the 3 seconds at which M9 shows the play
		// interstitial. With the bundle bought, no line starting "Ad:" may appear at all.
		Do("key Escape", "key Escape", "click carSelection", "wait 4");
		Assert.DoesNotContain("Ad:", Printed);
		Assert.Equal("CarSelection", Scene);
	}

	[Fact]
	public void M10_ClickSoundOnlyWithSoundOn()
	{
		Start("MainMenu");
		Do("click ButtonClickfunx");
		Assert.Equal(1, Obj("MainMenu").audio.oneShots);
		Do("click soundOff", "click ButtonClickfunx");
		// The count stays at 1 after soundOff, so the second button click must play no one-shot
		// sound.
		Assert.Equal(1, Obj("MainMenu").audio.oneShots);
	}

	[Fact]
	public void M11_RewardedVideoPaysOnce()
	{
		Start("MainMenu", "cashEarned=100");
		Do("click cashStoreFtn", "click rewardedVideoFtn", "wait 1");
		// 100 stored plus one reward of 5000 gives 5100. A second payout would give 10100 and fail
		// this check.
		Assert.Equal(5100, PlayerPrefs.GetInt("cashEarned"));
		Assert.Equal("$5100", Score.text);
	}
}
