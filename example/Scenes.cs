// The host's scenes: each builder makes the objects that its scene's scripts use, named and tagged as
// their lookups expect, with their public fields set. Art is a blank placeholder.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder runs inside Engine.Load while the new objects are made; after it returns, only
/// scripts on objects then active in the hierarchy are woken, so anything made inactive here is not
/// woken at load.
/// </summary>
public static class Scenes
{
	/// <summary>MainMenu (0), CarSelection (1), Track1 (2), in build order.</summary>
	public static void Register()
	{
		// Registration order is the build index that loadedLevel and loading by index use, so
		// these three lines must keep their order.
		Engine.Register("MainMenu", MainMenuScene);
		Engine.Register("CarSelection", CarSelectionScene);
		Engine.Register("Track1", Track1Scene);
	}

	/// <summary>
	/// The parent is set before SetActive, so active describes the object itself; a child of an
	/// inactive panel stays out of the hierarchy even when active is true.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		if (tag != null) go.tag = tag;
		go.SetActive(active);
		return go;
	}
	/// <summary>
	/// A root object placed at a world position.
	/// </summary>
	static GameObject Obj(string name, float x, float y, float z)
	{
		GameObject go = Obj(name);
		go.transform.position = new Vector3(x, y, z);
		return go;
	}
	/// <summary>
	/// The MainCamera tag plus an enabled Camera on an active object is what Camera.main looks for.
	/// </summary>
	static GameObject MainCamera(float x, float y, float z)
	{
		GameObject cam = Obj("Main Camera", x, y, z);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		return cam;
	}
	static Text Label(string name, GameObject parent = null, bool active = true) { return Obj(name, parent, active).AddComponent<Text>(); }
	static Image Picture(string name, GameObject parent = null, bool active = true) { return Obj(name, parent, active).AddComponent<Image>(); }
	/// <summary>
	/// A named asset with nothing inside; its name is what the reports show for sprites and
	/// materials.
	/// </summary>
	static T Art<T>(string name) where T : Object, new() { return new T { name = name }; }
	/// <summary>
	/// Adds an AudioSource and returns the same object, so it can wrap an Obj call.
	/// </summary>
	static GameObject Sound(GameObject go)
	{
		go.AddComponent<AudioSource>();
		return go;
	}
	/// <summary>
	/// A tagged root object with a Collider at x 0, y 0 and the given z, so the trigger command
	/// accepts it; AI_Script counts checkpoint and reacts to finish by these tags.
	/// </summary>
	static GameObject Trigger(string name, string tag, float z)
	{
		GameObject go = Obj(name, 0, 0, z);
		go.tag = tag;
		go.AddComponent<Collider>();
		return go;
	}

	static void MainMenuScene()
	{
		// RotateCamera's RotationCenter is an empty object at the origin.
		GameObject cam = MainCamera(0, 3, -12);
		cam.AddComponent<RotateCamera>().RotationCenter = Obj("RotationCenter").transform;

		GameObject canvas = Obj("Canvas");
		MainMenu menu = Sound(Obj("MainMenu")).AddComponent<MainMenu>();
		Transform[] jeeps = new Transform[8];
		// Eight jeeps in a row 4 apart along x, jeep1 at -14 through jeep8 at 14, each with an
		// AudioSource.
		for (int i = 0; i < 8; i++) jeeps[i] = Sound(Obj("jeep" + (i + 1), i * 4 - 14, 0, 0)).transform;
		menu.jeep1 = jeeps[0]; menu.jeep2 = jeeps[1]; menu.jeep3 = jeeps[2]; menu.jeep4 = jeeps[3];
		menu.jeep5 = jeeps[4]; menu.jeep6 = jeeps[5]; menu.jeep7 = jeeps[6]; menu.jeep8 = jeeps[7];
		// Only jeep1 gets wheel objects, made as its children.
		Rotatewheels wheels = jeeps[0].gameObject.AddComponent<Rotatewheels>();
		wheels.WheeLF = Obj("WheelLF", jeeps[0].gameObject);
		wheels.WheelFR = Obj("WheelFR", jeeps[0].gameObject);
		wheels.WheelRL = Obj("WheelRL", jeeps[0].gameObject);
		wheels.WheelRR = Obj("WheelRR", jeeps[0].gameObject);

		// menuPanel starts on; the other panels start off, so the report lists them under on when
		// a command opens them.
		menu.menuPanel = Obj("menuPanel", canvas);
		menu.quitPanel = Obj("quitPanel", canvas, false);
		menu.progress_bar = Obj("progress_bar", canvas, false);
		menu.progressbar = Picture("progressbar", menu.progress_bar);
		// Fill starts at 0, so every later change shows as a fill line.
		menu.progressbar.fillAmount = 0;
		menu.settingPanel = Obj("settingPanel", canvas, false);
		menu.musicOnbtn = Obj("musicOnbtn", menu.settingPanel);
		menu.musicOffbtn = Obj("musicOffbtn", menu.settingPanel);
		menu.soundOnbtn = Obj("soundOnbtn", menu.settingPanel);
		menu.soundOffbtn = Obj("soundOffbtn", menu.settingPanel);
		menu.tapbtn = Picture("tapbtn", menu.settingPanel);
		menu.tiltbtn = Picture("tiltbtn", menu.settingPanel);
		menu.cashStorePanel = Obj("cashStorePanel", canvas, false);
		// cashStorePanel carries rewardedVideo, but being inactive it is not woken at load.
		menu.cashStorePanel.AddComponent<rewardedVideo>();
		menu.scoreText = Label("scoreText", menu.menuPanel);
		menu.buttonClick = Art<AudioClip>("buttonClick");
		menu.tap_pressed = Art<Sprite>("tap_pressed");
		menu.tap_unpressed = Art<Sprite>("tap_unpressed");
		menu.tilt_pressed = Art<Sprite>("tilt_pressed");
		menu.tilt_unpressed = Art<Sprite>("tilt_unpressed");

		// Turntable at z 4 gets rotateY on and speedY 30; LookPivot, Pointer and ScenePicker are
		// bare objects holding one script each.
		rotationHelper turntable = Obj("Turntable", 0, 0, 4).AddComponent<rotationHelper>();
		turntable.rotateY = true;
		turntable.speedY = 30;
		Obj("LookPivot", 0, 2, -6).AddComponent<MouseLook11>();
		Obj("Pointer").AddComponent<mouseFollowScript>();
		Obj("ScenePicker").AddComponent<ScenePicker>();
	}

	static void CarSelectionScene()
	{
		// Camera at x 295 with an AudioSource; SmoothMouseLook's Look_At is CarPlatform at the
		// same x.
		GameObject cam = Sound(MainCamera(295, 2, -8));
		cam.AddComponent<SmoothMouseLook>().Look_At = Obj("CarPlatform", 295, 0, 0).transform;

		CarSelection shop = Sound(Obj("CarSelection")).AddComponent<CarSelection>();
		GameObject[] jeeps = new GameObject[4];
		string[] colours = { "blueJeep", "redJeep", "greenJeep", "greyJeep" };
		// jeep1 to jeep4, all at x 295 with an AudioSource, each holding one colour child in the
		// order blue, red, green, grey, which the four fields below take.
		for (int i = 0; i < 4; i++) jeeps[i] = Obj(colours[i], Sound(Obj("jeep" + (i + 1), 295, 0, 0)));
		shop.blueJeep = jeeps[0]; shop.redJeep = jeeps[1]; shop.greenJeep = jeeps[2]; shop.greyJeep = jeeps[3];
		Obj("SkidSmoke", 295, 0, 0);

		GameObject canvas = Obj("Canvas");
		shop.carSelectionPanel = Obj("carSelectionPanel", canvas);
		shop.carShop = Obj("carShop", canvas);
		shop.cash = Label("cash", canvas);
		shop.maxSpeed = Label("maxSpeed", shop.carShop);
		shop.acceleration = Label("acceleration", shop.carShop);
		// pricetag with its carPrice label starts off, as do the spec panels after car1specs and
		// the buy button.
		shop.pricetag = Obj("pricetag", shop.carShop, false);
		shop.carPrice = Label("carPrice", shop.pricetag);
		shop.car1specs = Obj("car1specs", shop.carShop);
		shop.car2specs = Obj("car2specs", shop.carShop, false);
		shop.car3specs = Obj("car3specs", shop.carShop, false);
		shop.car4specs = Obj("car4specs", shop.carShop, false);
		shop.nextbtn = Obj("nextbtn", shop.carSelectionPanel);
		shop.buyBtn = Obj("buyBtn", shop.carSelectionPanel, false);
		shop.glowindicator = Obj("glowindicator", shop.carSelectionPanel);
		shop.insufficientCashPanel = Obj("insufficientCashPanel", canvas, false);
		shop.cashStorePanel = Obj("cashStorePanel", canvas, false);
		shop.cashStorePanel.AddComponent<rewardedVideo>();
		shop.loadingPanel = Obj("loadingPanel", canvas, false);

		// The three mode buttons are assigned to no field; once selectmodePanel is on, click can
		// select them by name.
		shop.selectmodePanel = Obj("selectmodePanel", canvas, false);
		Obj("careerBtn", shop.selectmodePanel);
		Obj("championBtn", shop.selectmodePanel);
		Obj("knockoutsBtn", shop.selectmodePanel);

		shop.envPanel = Obj("envPanel", canvas, false);
		shop.track1btn = Obj("track1btn", shop.envPanel);
		shop.track2btn = Obj("track2btn", shop.envPanel);
		shop.track3btn = Obj("track3btn", shop.envPanel);
		// tracks holds the same three buttons as the fields; each gets a child Image named
		// highlight with no sprite, so its picture starts as none.
		shop.tracks = new[] { shop.track1btn, shop.track2btn, shop.track3btn };
		foreach (GameObject track in shop.tracks) Picture("highlight", track);
		shop.next_trackbtn = Obj("next_trackbtn", shop.envPanel);
		// previous_trackbtn starts off while next_trackbtn starts on.
		shop.previous_trackbtn = Obj("previous_trackbtn", shop.envPanel, false);
		shop.yellowHighlight = Art<Sprite>("yellowHighlight");
		shop.white = Art<Sprite>("white");

		shop.levelPanel = Obj("levelPanel", canvas, false);
		// Only text_level1 starts on; levels 2 and 3 each have both a play and a locked object on
		// at first.
		shop.text_level1 = Obj("text_level1", shop.levelPanel);
		shop.text_level2 = Obj("text_level2", shop.levelPanel, false);
		shop.text_level3 = Obj("text_level3", shop.levelPanel, false);
		shop.playLevel2 = Obj("playLevel2", shop.levelPanel);
		shop.lockedLevel2 = Obj("lockedLevel2", shop.levelPanel);
		shop.playLevel3 = Obj("playLevel3", shop.levelPanel);
		shop.lockedLevel3 = Obj("lockedLevel3", shop.levelPanel);
		shop.level2Poitner = Obj("level2Poitner", shop.levelPanel);
		shop.level3Poitner = Obj("level3Poitner", shop.levelPanel);
		// startBtn starts off and disableStartbtn on.
		shop.startBtn = Obj("startBtn", shop.levelPanel, false);
		shop.disableStartbtn = Obj("disableStartbtn", shop.levelPanel);
		shop.progress_bar = Obj("progress_bar", canvas, false);
		shop.progressbar = Picture("progressbar", shop.progress_bar);
		shop.progressbar.fillAmount = 0;
		shop.progress = Label("progress", shop.progress_bar);
		shop.buttonClick = Art<AudioClip>("buttonClick");

		// Flares at x 295 holds two LensFlare children whose brightness the report prints as flare
		// lines.
		flares flare = Obj("Flares", 295, 1, 0).AddComponent<flares>();
		flare.flarer = Obj("flareR", flare.gameObject);
		flare.flarer.AddComponent<LensFlare>();
		flare.flarel = Obj("flareL", flare.gameObject);
		flare.flarel.AddComponent<LensFlare>();
	}

	static void Track1Scene()
	{
		// The playerControl tag is what CarMain.Reset looks up; the Rigidbody and frictionEffect
		// are what CarControl and Reset use on the car.
		GameObject player = Obj("Player", 0, 0, 0);
		player.tag = "playerControl";
		player.AddComponent<Rigidbody>();
		player.AddComponent<Collider>();
		player.AddComponent<frictionEffect>();
		// CarControl is disabled at first, so it does not drive the car yet.
		player.AddComponent<CarControl>().enabled = false;
		// The inactive Audio child carries an AudioSource.
		Sound(Obj("Audio", player, false));
		GameObject body = Obj("Body", player);
		// Six empty material slots, so the first paint line lists none six times.
		body.AddComponent<MeshRenderer>().materials = new Material[6];
		Obj("Main").AddComponent<CarMain>();

		GameObject cam = MainCamera(0, 2, -5);
		cam.AddComponent<SmoothFollowCSharp>();
		// ChaseView alone starts on, matching CameraControl's starting index 0, so Next goes to
		// BumperView, then TopView, then back.
		cam.AddComponent<CameraControl>().cameras = new[] { Obj("ChaseView", cam), Obj("BumperView", cam, false), Obj("TopView", cam, false) };
		cam.AddComponent<shakerJS>();
		// MotionBlur starts disabled.
		cam.AddComponent<MotionBlur>().enabled = false;
		cam.AddComponent<Animation>();
		// MapCamera sits 50 above the origin with its own Camera; lacking the MainCamera tag, it
		// is never Camera.main.
		GameObject map = Obj("MapCamera", 0, 50, 0);
		map.AddComponent<Camera>();
		map.AddComponent<SmoothFollowCSharp>();

		GameObject[] opponents = new GameObject[3];
		AI_Script[] drivers = new AI_Script[3];
		for (int i = 0; i < 3; i++) {
			// Opponents at x -3, 0, 3 and z 5, 10, 15, with all motion frozen and their drivers
			// disabled.
			opponents[i] = Obj("Opponent" + (i + 1), i * 3 - 3, 0, 5 + i * 5);
			opponents[i].AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
			opponents[i].AddComponent<Collider>();
			// Driver types go AI_Script, AI_Script1, AI_Script2 by index; the casts given to
			// SimpleGUI below depend on that order.
			drivers[i] = i == 0 ? opponents[i].AddComponent<AI_Script>() : i == 1 ? opponents[i].AddComponent<AI_Script1>() : opponents[i].AddComponent<AI_Script2>();
			drivers[i].enabled = false;
			// Each opponent holds a child trigger tagged trig_knock with a Collider.
			GameObject knock = Obj("KnockTrigger" + (i + 1), opponents[i], true, "trig_knock");
			knock.AddComponent<Collider>();
		}
		// Checkpoints at z 100 and 200 and the finish at 300; having no Rigidbody, they cost the
		// player no health in CarControl's trigger.
		Trigger("Checkpoint1", "checkpoint", 100);
		Trigger("Checkpoint2", "checkpoint", 200);
		Trigger("Finish", "finish", 300);

		GameObject music = Sound(Obj("bgMusic"));
		music.AddComponent<BGMusicManager>();

		GameObject canvas = Obj("Canvas");
		SimpleGUI gui = Obj("GUI").AddComponent<SimpleGUI>();
		gui.bgMusic = music.transform;
		// Each opponent group gets a one-element array.
		gui.OpponentCars = new[] { opponents[0] };
		gui.OpponentCars2 = new[] { opponents[1] };
		gui.OpponentCars3 = new[] { opponents[2] };
		// The chained assignment gives both fields the same array object.
		gui.AIScript = gui.allCars2 = new[] { drivers[0] };
		gui.AIScript1 = gui.allCars = new[] { (AI_Script1)drivers[1] };
		gui.AIScript2 = gui.allCars3 = new[] { (AI_Script2)drivers[2] };
		// carObjects lists Opponent2, Opponent1, Opponent3 in that order.
		gui.carObjects = new[] { opponents[1], opponents[0], opponents[2] };
		gui.control1 = Obj("control1", canvas, false);
		gui.MapCamera = map;
		gui.carBody = body;
		gui.blueColor = Art<Material>("blueColor");
		gui.redColor = Art<Material>("redColor");
		gui.greenColor = Art<Material>("greenColor");
		gui.greyColor = Art<Material>("greyColor");
		// Six materials named body0 to body5.
		gui.mats = new Material[6];
		for (int i = 0; i < 6; i++) gui.mats[i] = Art<Material>("body" + i);

		gui.gamePlayPanel = Obj("gamePlayPanel", canvas, false);
		gui.playerpos = Label("playerpos", gui.gamePlayPanel);
		gui.distance = Label("distance", gui.gamePlayPanel);
		gui.needleSprite = Obj("needleSprite", gui.gamePlayPanel);
		// boostImage starts off inside the off gamePlayPanel.
		gui.boostImage = Obj("boostImage", gui.gamePlayPanel, false);
		gui.pausePanel = Obj("pausePanel", canvas, false);
		gui.levelClearPanel = Obj("levelClearPanel", canvas, false);
		gui.levelFailPanel = Obj("levelFailPanel", canvas, false);
		gui.gamestats = Obj("gamestats", canvas, false);
		gui.gamestats.AddComponent<Animation>();
		gui.playerposStat = Label("playerposStat", gui.gamestats);
		gui.distanceStat = Label("distanceStat", gui.gamestats);
		gui.CashStat = Label("CashStat", gui.gamestats);
		// trafficLights and its three red lights start off; each light is an Image named redLight1
		// to redLight3.
		gui.trafficLights = Obj("trafficLights", canvas, false);
		gui.trafficLights.AddComponent<Animation>();
		gui.redLights = new GameObject[3];
		for (int i = 0; i < 3; i++) gui.redLights[i] = Picture("redLight" + (i + 1), gui.trafficLights, false).gameObject;
		gui.greenLight = Art<Sprite>("greenLight");

		// KnockoutZone at z 150 with a Collider, between the two checkpoints; its two canvas
		// objects start off.
		knockout_ zone = Obj("KnockoutZone", 0, 0, 150).AddComponent<knockout_>();
		zone.gameObject.AddComponent<Collider>();
		zone.knockedOutText = Obj("knockedOutText", canvas, false);
		zone.knockedOutOpponent = Obj("knockedOutOpponent", canvas, false);
		// Ramp at x 2, z 120 holds rampPosition.
		Obj("Ramp", 2, 0, 120).AddComponent<rampPosition>();
	}
}
