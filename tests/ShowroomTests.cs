/*
 * Checks the CarSelection scene along the panels a player moves through. It covers browsing cars
 * with their price and Buy or Next button, buying with enough or too little cash, and choosing a
 * mode, track and level. It also covers starting the race and stepping back with Escape or the
 * back button. Each test starts the scene with chosen stored settings and reads results from
 * prefs, shown objects and label text. Highlight reads the sprite on a track button's first child
 * and gives null when it has none.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShowroomTests : Play
{
	static string Label(string name) { return Obj(name).GetComponent<Text>().text; }
	static string Highlight(string track) { return Obj(track).transform.GetChild(0).GetComponent<Image>().sprite?.name; }

	[Fact]
	public void S1_OpeningPlaysStoredMusicShowsCar1AndResetsTheMission()
	{
		// The stored Mission 3 must reset to 1 on opening; MusicOn=False keeps the camera's music
		// off while SoundOn=True lets the car's sound play.
		Start("CarSelection", "MusicOn=False", "Mission=3", "SoundOn=True");
		Assert.False(Camera.main.audio.isPlaying);
		Assert.True(On("blueJeep") && !On("redJeep") && On("car1specs") && On("nextbtn") && !On("buyBtn"));
		Assert.True(Obj("jeep1").audio.isPlaying);
		Assert.Equal("1", Pref("Mission"));
		Assert.False(On("levelPanel"));
	}

	[Fact]
	public void S2_BrowsingShowsSpecsPriceAndBuyOrNext()
	{
		Start("CarSelection", "SoundOn=True", "car3purchased=True");
		// Car 2 is unbought, so it shows a price and Buy; car 3 is owned through the setting, so
		// it shows Next; car 1 has no price tag.
		Do("click MoveCar2");
		Assert.Equal("$10000", Label("carPrice"));
		Assert.True(On("redJeep") && !On("blueJeep") && On("car2specs") && On("pricetag") && On("buyBtn") && !On("nextbtn"));
		Assert.True(Obj("jeep2").audio.isPlaying);
		Do("click MoveCar3");
		Assert.Equal("$50000", Label("carPrice"));
		Assert.True(On("greenJeep") && !On("buyBtn") && On("nextbtn"));
		Do("click MoveCar4");
		Assert.Equal("$100000", Label("carPrice"));
		Do("click MoveCar1");
		Assert.True(On("blueJeep") && !On("pricetag") && On("nextbtn"));
	}

	[Fact]
	public void S3_BuyPaysThePriceAndMarksTheCar()
	{
		Start("CarSelection", "cashEarned=20000");
		Do("click MoveCar2", "click buy");
		// 20000 less the 10000 price leaves 10000, shown as $10000.
		Assert.Equal(10000, PlayerPrefs.GetInt("cashEarned"));
		Assert.Equal("$10000", Label("cash"));
		Assert.Equal("True", Pref("car2purchased"));
		Assert.True(On("nextbtn") && !On("buyBtn"));
	}

	[Fact]
	public void BuyWithExactlyTheCashAndWithTooLittle()
	{
		Start("CarSelection", "cashEarned=50000");
		// Cash equal to the 50000 price is enough and leaves 0; buying the 10000 car then opens
		// the insufficient-cash panel and stores no purchase.
		Do("click MoveCar3", "click buy");
		Assert.Equal(0, PlayerPrefs.GetInt("cashEarned"));
		Assert.Equal("True", Pref("car3purchased"));
		Do("click MoveCar2", "click buy");
		Assert.True(On("insufficientCashPanel"));
		Assert.Equal("", Pref("car2purchased"));
		Do("click CancelInsufficientPanel");
		Assert.False(On("insufficientCashPanel"));
		// Opening the cash store from that panel closes the panel.
		Do("click buy", "click cashStoreFtn");
		Assert.True(On("cashStorePanel") && !On("insufficientCashPanel"));
	}

	[Fact]
	public void S4_ModeSelectionByTheClickedButton()
	{
		Start("CarSelection");
		Do("click OpenModeSelectftn");
		Assert.True(On("selectmodePanel") && !On("carSelectionPanel") && !On("carShop"));
		Do("wait 0.3");
		Assert.Contains("Ad: banner at bottom", Printed);
		// One handler serves every mode button, taking the clicked button; choosing a mode stores
		// False for the one chosen before.
		Do("click ModeSelectionfunx knockoutsBtn");
		Assert.Equal("True", Pref("knockOuts"));
		Assert.Equal("False", Pref("careerMode"));
		Do("click ModeSelectionfunx championBtn");
		Assert.Equal("True", Pref("championMode"));
		Assert.Equal("False", Pref("knockOuts"));
		Do("click closeModePanelftn");
		Assert.False(On("selectmodePanel"));
	}

	[Fact]
	public void S5_TrackSelectionSavesTheJeepAndHighlightsTheTrack()
	{
		Start("CarSelection", "car4purchased=True");
		Do("click MoveCar4", "click OpenModeSelectftn", "click gotoTrackSelection");
		Assert.True(On("envPanel") && !On("selectmodePanel") && !On("carShop"));
		// Owned car 4 is saved as the jeep with top speed 50 and acceleration 10, against car 1's
		// 30 and 8 in the race tests.
		Assert.Equal("True", Pref("jeep4Control"));
		Assert.Equal("False", Pref("jeep1Control"));
		Assert.Equal(50, PlayerPrefs.GetInt("maxSpeed"));
		Assert.Equal(10, PlayerPrefs.GetInt("carAcceleration"));
		Do("click Trackftn track2btn");
		Assert.Equal("yellowHighlight", Highlight("track2btn"));
		Assert.Equal("white", Highlight("track1btn"));
		Do("click Trackftn track3btn");
		Assert.Equal("white", Highlight("track2btn"));
		// After paging forward and back, choosing Track2 hides the previous button and shows next.
		Do("click NextTracks", "click backTracks", "click Track2");
		Assert.False(On("previous_trackbtn"));
		Assert.True(On("next_trackbtn"));
	}

	[Fact]
	public void AnUnboughtCarLeavesTheSavedJeep()
	{
		Start("CarSelection", "maxSpeed=30");
		Do("click MoveCar2", "click gotoTrackSelection");
		// Going on with an unbought car saves nothing, so the earlier maxSpeed 30 stays.
		Assert.Equal("", Pref("jeep2Control"));
		Assert.Equal(30, PlayerPrefs.GetInt("maxSpeed"));
	}

	[Fact]
	public void S6_LevelSelectionByModeAndClearFlags()
	{
		Start("CarSelection", "careerMode=True");
		Do("click gotoTrackSelection", "click gotoLevelSelection");
		Assert.True(On("levelPanel") && !On("envPanel"));
		Assert.True(On("level2Poitner") && On("level3Poitner"));
		// Level 1 can be started in career mode but level 4 cannot.
		Do("click Level1");
		Assert.True(On("startBtn") && !On("disableStartbtn"));
		Do("click Level4");
		Assert.True(!On("startBtn") && On("disableStartbtn"));
		PlayerPrefs.SetString("Level1Clear", "True");
		// With level 1 cleared, choosing level 2 stores Mission 2 and drops its pointer.
		Do("click Level2");
		Assert.Equal(2, PlayerPrefs.GetInt("Mission"));
		Assert.False(On("level2Poitner"));
	}

	[Fact]
	public void Level2AndLevel3LockedAndUnlocked()
	{
		Start("CarSelection", "championMode=True", "Level1Clear=True");
		// Each level unlocks from the clear flag of the one before: with only Level1Clear, level 3
		// stays locked and Mission keeps 1; moving the flag to Level2Clear locks level 2 and opens
		// level 3, storing Mission 3.
		Do("click gotoLevelSelection", "click Level3");
		Assert.True(On("lockedLevel3") && !On("startBtn"));
		Assert.Equal(1, PlayerPrefs.GetInt("Mission"));
		Do("click Level2");
		Assert.True(!On("lockedLevel2") && On("text_level2") && !On("text_level1") && On("startBtn"));
		PlayerPrefs.SetString("Level1Clear", "False");
		PlayerPrefs.SetString("Level2Clear", "True");
		Do("click Level2");
		Assert.True(On("lockedLevel2") && !On("startBtn"));
		Do("click Level3");
		Assert.True(!On("lockedLevel3") && On("text_level3") && On("startBtn"));
		Assert.Equal(3, PlayerPrefs.GetInt("Mission"));
	}

	[Fact]
	public void WithNoModeLevelSelectionStartsTheRace()
	{
		Start("CarSelection");
		// With no mode stored, level selection goes straight to the race.
		Do("click gotoLevelSelection", "wait 0.1");
		Assert.Equal("Track1", Scene);
	}

	[Fact]
	public void S7_StartGameLoadsTheRaceOnce()
	{
		Start("CarSelection");
		Do("click StartGame");
		Assert.True(On("progress_bar"));
		Text progress = Obj("progress").GetComponent<Text>();
		// A second StartGame must not load twice: splitting the log on Level0 gives two parts, so
		// it appears once.
		Do("click StartGame", "wait 0.5");
		Assert.Equal("90%", progress.text);
		Assert.Equal("Track1", Scene);
		Assert.Equal(2, Printed.Split("Level0").Length);
	}

	[Fact]
	public void S8_EscapeStepsBackThroughTheStages()
	{
		Start("CarSelection", "careerMode=True");
		Do("click OpenModeSelectftn", "click gotoTrackSelection", "click gotoLevelSelection");
		// Each Escape goes back one stage: level, track, mode, showroom, then main menu.
		Do("key Escape");
		Assert.True(On("envPanel") && !On("levelPanel"));
		Do("key Escape");
		Assert.True(On("selectmodePanel") && !On("envPanel"));
		Do("key Escape");
		Assert.True(On("carSelectionPanel") && On("carShop") && !On("selectmodePanel"));
		Do("key Escape");
		Assert.Equal("MainMenu", Scene);
	}

	[Fact]
	public void BackClosesTheStoreThenTheCashPanelThenOneStage()
	{
		Start("CarSelection");
		Do("click OpenModeSelectftn", "click MoveCar2", "click buy", "click cashStoreFtn");
		// Back closes only the topmost layer: the store, then the insufficient-cash panel, then
		// the mode stage.
		Do("click buy", "click back");
		Assert.True(!On("cashStorePanel") && On("insufficientCashPanel") && On("selectmodePanel"));
		Do("click back");
		Assert.True(!On("insufficientCashPanel") && On("selectmodePanel"));
		Do("click back");
		Assert.True(!On("selectmodePanel") && On("carSelectionPanel"));
	}
}
