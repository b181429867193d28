/*
 * Drives the Track1 race scene through the test harness and checks its rules by what the scene
 * shows: the start countdown, place and distance readouts, nitro, pause, pay and mission progress
 * by mode, crash and knockout limits, cameras and music. Each test first calls Race, which starts
 * Track1 with stored settings for car 1 in career mission 1, plus any the test adds. Finish then
 * stages a finish with a chosen number of opponents counted ahead. Tests act through Do commands
 * (wait, trigger, touch, click, key) and read results through Obj, On, Script, Pref, Label and
 * Printed.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests : Play
{
	/// <summary>The race as the showroom leaves it for car 1, level 1 of career mode.</summary>
	static void Race(params string[] prefs)
	{
		// Car 1's maxSpeed 30 is the speed R3 expects once a boost ends.
		string[] showroom = { "jeep1Control=True", "maxSpeed=30", "carAcceleration=8", "careerMode=True", "Mission=1", "SoundOn=True" };
		// Extra settings are appended after these defaults, and tests passing careerMode=False or
		// jeep1Control=False expect their value to win.
		Start("Track1", showroom.Concat(prefs).ToArray());
	}
	/// <summary>Drives past the three opponents, puts that many of them a checkpoint ahead, then finishes.</summary>
	static void Finish(int ahead)
	{
		Do("wait 5");
		// With ahead 0 no opponent is triggered; with ahead 2, Opponent1 and Opponent2 pass
		// Checkpoint1 before the player finishes, which the results table pays as 6000.
		for (int i = 1; i <= ahead; i++) Do("trigger Opponent" + i + " Checkpoint1");
		Do("trigger Player Finish");
	}
	static string Label(string name) { return Obj(name).GetComponent<Text>().text; }
	static SimpleGUI Gui { get { return Script<SimpleGUI>(); } }

	[Fact]
	public void R1_PaintThenLightsThenRelease()
	{
		Race("jeep1Control=False", "jeep2Control=True");
		// With jeep2 chosen, slots 3 and 5 of the body's material array must hold the red paint
		// and body5.
		Assert.Equal("redColor", Obj("Body").renderer.materials[3].name);
		Assert.Equal("body5", Obj("Body").renderer.materials[5].name);
		// The countdown is sampled at 1.6 s, when two lights are lit and all cars held, and at 2.7
		// s, when the third is green and everything is released.
		Do("wait 1.6");
		Assert.True(On("redLight1") && On("redLight2") && !On("redLight3"));
		Assert.False(Script<CarControl>().enabled || Script<AI_Script2>().enabled);
		Assert.Equal(RigidbodyConstraints.FreezeAll, Obj("Opponent1").rigidbody.constraints);
		Do("wait 1.1");
		Assert.Equal("greenLight", Obj("redLight3").GetComponent<Image>().sprite.name);
		Assert.True(Script<CarControl>().enabled && Script<AI_Script2>().enabled && On("gamePlayPanel") && On("Audio"));
		Assert.Equal(RigidbodyConstraints.None, Obj("Opponent3").rigidbody.constraints);
		Assert.Equal("signallightsUp", Obj("trafficLights").animation.playing);
	}

	[Fact]
	public void R2_PlaceDistanceAndNeedle()
	{
		Race();
		// Four cars race, so before anyone moves the player is shown last.
		Assert.Equal("4", Label("playerpos"));
		Do("wait 5");
		CarControl car = Script<CarControl>();
		Assert.Equal("1", Label("playerpos"));
		Assert.Equal(Mathf.Round(car.distanceTravelled) + "m", Label("distance"));
		Assert.True(car.distanceTravelled > 15);
		// The needle falls 5.75 degrees per unit of speed from 150; at speed 30 that is 150 -
		// 172.5 = -22.5, which Mathf.Repeat wraps to 337.5 to match the 0 to 360 Euler angle.
		float needle = 150 - Obj("Player").rigidbody.velocity.magnitude * 5.75f;
		Near(Mathf.Repeat(needle, 360), Obj("needleSprite").transform.localRotation.eulerAngles.z, 0.1f);
	}

	[Fact]
	public void PlaceCountsCheckpointsAheadAndCarsJustInFront()
	{
		Race();
		// Player and Opponent1 have one checkpoint each, Opponent2 two and Opponent3 none, so
		// place 3 counts Opponent2, a checkpoint ahead, and Opponent1, level with the player.
		Do("trigger Player Checkpoint1", "trigger Opponent1 Checkpoint1", "trigger Opponent2 Checkpoint1", "trigger Opponent2 Checkpoint2");
		Assert.Equal("3", Label("playerpos"));
		// Five more rounds leave the player on 6 checkpoints and Opponent2 on 7, so only Opponent2
		// is still ahead and the place becomes 2.
		for (int i = 1; i < 6; i++) Do("trigger Player Checkpoint1", "trigger Opponent2 Checkpoint1");
		Do("wait 0.1");
		Assert.Equal("2", Label("playerpos"));
	}

	[Fact]
	public void R3_NitroBoostsForTwoSecondsAndCrashesWreck()
	{
		Race();
		// A touch at 1100,50 fires nitro, dropping the three charges to 2.
		Do("wait 7", "touch 1100 50");
		Assert.Equal(2, frictionEffect.nitroCount);
		Assert.True(On("boostImage") && Script<MotionBlur>().enabled);
		Assert.Equal(8f, Camera.main.GetComponent<SmoothFollowCSharp>().distance);
		Do("wait 1");
		// One second into the boost the car is well above 30; two seconds in, the boost is over
		// and speed is exactly 30 again.
		Assert.InRange(Obj("Player").rigidbody.velocity.magnitude, 40, 45);
		Do("wait 1");
		Assert.False(On("boostImage") || Script<MotionBlur>().enabled);
		Assert.Equal(30f, Obj("Player").rigidbody.velocity.magnitude);
		// Three opponent contacts, with a checkpoint between them, draw nothing; the next contact
		// draws an overlay whose red channel is 0.5.
		Do("trigger Player Opponent1", "trigger Player Checkpoint1", "trigger Player Opponent2", "trigger Player Opponent3");
		Assert.Empty(GUI.drawn);
		Do("trigger Player Opponent1");
		Assert.Equal(0.5f, GUI.drawn[0].color.r);
		Do("click ResetButton");
		Assert.Empty(GUI.drawn);
	}

	[Fact]
	public void NitroOnlyWhileChargesLastOffTheGroundInItsArea()
	{
		Race();
		// At x 500 the touch is outside the nitro area; the next touch is inside it but refused
		// while groundhit is set.
		Do("wait 3", "touch 500 50");
		Assert.Equal(3, frictionEffect.nitroCount);
		CarControl.groundhit = true;
		Do("touch 1100 50");
		Assert.Equal(3, frictionEffect.nitroCount);
		CarControl.groundhit = false;
		// Four touches against three charges: the count stops at 0 instead of going negative, and
		// switchCounter ends at 3.
		Do("touch 1100 50", "touch 1100 50", "touch 1100 50", "touch 1100 50");
		Assert.Equal(0, frictionEffect.nitroCount);
		Assert.Equal(3, CarControl.switchCounter);
	}

	[Fact]
	public void R4_PauseAndResume()
	{
		Race("MusicOn=False");
		Do("wait 3", "key Escape");
		Assert.True(On("pausePanel") && On("gamestats") && !On("gamePlayPanel"));
		// Pause slows time to 0.0001 rather than 0, unlike the mission 3 loss, which expects 0.
		Assert.Equal(0.0001f, Time.timeScale);
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(CarMain.stopContols && Obj("MapCamera").GetComponent<SmoothFollowCSharp>().ispause);
		Assert.Contains("Ad: pause interstitial", Printed);
		Assert.Equal(Label("playerpos"), Label("playerposStat"));
		Do("key Escape");
		Assert.True(!On("pausePanel") && On("gamePlayPanel") && !CarMain.stopContols);
		Assert.Equal(1f, Time.timeScale);
		// Resuming restores time but must not start music turned off by MusicOn=False.
		Assert.False(Obj("bgMusic").audio.isPlaying);
		Do("click pause", "click resume");
		Assert.True(On("gamePlayPanel") && On("Audio"));
	}

	[Fact]
	public void R5_FirstInCareerMission1PaysAndUnlocks()
	{
		Race("cashEarned=500");
		Do("wait 5", "trigger Player Checkpoint1", "trigger Player Checkpoint2", "trigger Player Finish");
		// No opponent is triggered, so the player is first; 500 plus 10000 first-place pay gives
		// 10500.
		Assert.Equal(10500, PlayerPrefs.GetInt("cashEarned"));
		Assert.Equal("True", Pref("Level1Clear"));
		Assert.Equal(2, PlayerPrefs.GetInt("Mission"));
		Assert.True(On("levelClearPanel") && CarMain.stopContols);
		Assert.Equal("$10500", Label("CashStat"));
	}

	/// <summary>
	/// Rows give mode, mission, opponents ahead, cash, stored Mission and panel. Pay drops 2000 per
	/// car ahead: 10000, 8000, 6000, 4000 for 0 to 3. One car ahead clears career mission 1 but
	/// fails career mission 2 and knockouts mission 1. Only clears in career or knockouts advance
	/// Mission; a champion-mode clear leaves it unchanged.
	/// </summary>
	[Theory]
	[InlineData("careerMode", 1, 1, 8000, 2, "levelClearPanel")]
	[InlineData("careerMode", 1, 3, 4000, 1, "levelFailPanel")]
	[InlineData("careerMode", 2, 1, 8000, 2, "levelFailPanel")]
	[InlineData("careerMode", 3, 0, 10000, 4, "levelClearPanel")]
	[InlineData("championMode", 2, 0, 10000, 2, "levelClearPanel")]
	[InlineData("championMode", 1, 2, 6000, 1, "levelFailPanel")]
	[InlineData("knockOuts", 1, 1, 8000, 1, "levelFailPanel")]
	[InlineData("knockOuts", 2, 0, 10000, 3, "levelClearPanel")]
	public void ResultsByModeMissionAndPlace(string mode, int mission, int ahead, int paid, int nextMission, string panel)
	{
		Race("careerMode=False", mode + "=True", "Mission=" + mission);
		Finish(ahead);
		Assert.Equal(paid, PlayerPrefs.GetInt("cashEarned"));
		Assert.Equal(nextMission, PlayerPrefs.GetInt("Mission"));
		Assert.True(On(panel));
		// The level clear flag is expected only after a clear outside champion mode.
		Assert.Equal(panel == "levelClearPanel" && mode != "championMode" ? "True" : "", Pref("Level" + mission + "Clear"));
	}

	[Fact]
	public void Mission3IsLostOnDamage()
	{
		Race("Mission=3");
		// Despite the finish, hitting Opponent1 in mission 3 must end in a fail with time stopped
		// at 0.
		Do("wait 5", "trigger Player Opponent1", "trigger Opponent1 Checkpoint1", "trigger Player Finish", "wait 0.1");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(On("levelFailPanel"));
		// Equal first and last indexes allow at most one Game Over, and the next check requires
		// one, so it prints exactly once.
		Assert.Equal(Printed.IndexOf("Game Over"), Printed.LastIndexOf("Game Over"));
		Assert.Contains("Game Over", Printed);
	}

	[Fact]
	public void R6_RestartMainMenuAndNextLevel()
	{
		Race();
		Finish(0);
		Do("click Restart");
		Assert.Equal("Track1", Scene);
		// A mission 1 win stores Mission 2 (see R5), yet after Restart the stored Mission is
		// expected back at 1.
		Assert.Equal(1, PlayerPrefs.GetInt("Mission"));
		Do("click MainMenu");
		Assert.Equal("CarSelection", Scene);
		Assert.False(On("levelPanel"));
		// Track1 is loaded straight from the engine, without Race's settings, before LoadNextLevel
		// is pressed.
		Engine.Load("Track1");
		Do("wait 0.1", "click LoadNextLevel");
		Assert.Equal("CarSelection", Scene);
		Assert.True(On("levelPanel") && !SimpleGUI.levelPanel11);
	}

	[Fact]
	public void R7_SwitchCamerasAndResetTheCar()
	{
		Race();
		Do("click switchCameras");
		// One click reaches BumperView and three return to ChaseView, so the views cycle in
		// threes; the shaker is paused in bumper view.
		Assert.True(On("BumperView") && !On("ChaseView") && shakerJS.ispause);
		Do("click switchCameras", "click switchCameras");
		Assert.True(On("ChaseView") && !On("TopView"));
		GameObject player = Obj("Player");
		// Reset must level pitch and roll, keep the 45 degree yaw and stop the car.
		player.transform.rotation = Quaternion.Euler(30, 45, 10);
		player.rigidbody.velocity = new Vector3(1, 2, 3);
		Do("click ResetButton");
		Near(0, player.transform.eulerAngles.x);
		Near(45, player.transform.eulerAngles.y);
		Near(0, player.transform.eulerAngles.z);
		Assert.Equal(0f, player.rigidbody.velocity.magnitude);
	}

	[Fact]
	public void R8_KnockoutHits()
	{
		Race("careerMode=False", "knockOuts=True");
		// The player's third knockout hit brings the fail panel and, 1.1 s later, the knocked-out
		// text.
		Do("trigger KnockoutZone Player", "trigger KnockoutZone Player");
		Assert.False(On("levelFailPanel"));
		Do("trigger KnockoutZone Player");
		Assert.True(On("levelFailPanel"));
		Do("wait 1.1");
		Assert.True(On("knockedOutText"));
		// Five more hits, eight in all, bring up the clear panel, and 3 s later time is stopped.
		for (int hit = 4; hit <= 8; hit++) Do("trigger KnockoutZone Player");
		Assert.True(On("levelClearPanel"));
		Do("wait 3");
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void AnOpponentsThirdHitKnocksItOutForAWhile()
	{
		Race("careerMode=False", "knockOuts=True");
		// An opponent's third hit hides it; its notice shows 1.1 s later and is gone 3 s after,
		// without the player failing.
		Do("trigger KnockoutZone KnockTrigger1", "trigger KnockoutZone KnockTrigger1");
		Assert.True(On("Opponent1"));
		Do("trigger KnockoutZone KnockTrigger1");
		Assert.False(On("Opponent1"));
		Do("wait 1.1");
		Assert.True(On("knockedOutOpponent"));
		Do("wait 3");
		Assert.False(On("knockedOutOpponent"));
		Assert.False(On("levelFailPanel"));
	}

	[Fact]
	public void R9_BackgroundMusicBySetting()
	{
		Race("MusicOn=True");
		Assert.True(Obj("bgMusic").audio.isPlaying);
	}
}
