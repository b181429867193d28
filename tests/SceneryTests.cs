/*
 * Checks the camera and scenery scripts in the MainMenu, CarSelection and Track1 scenes by
 * stepping the engine and reading transforms. It covers follow distance, the drifting and dragged
 * showroom camera, mouse look and its pitch clamp, orbiting, turning wheels and turntables, flare
 * brightness, the mouse-placed pointer, the scene picker and ramp trigger offsets. Faces is the
 * shared check that a transform points straight at a target.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class SceneryTests : Play
{
	static Transform Of(string name) { return Obj(name).transform; }
	static void Faces(Transform viewer, Transform target)
	{
		Vector3 to = target.position - viewer.position;
		// The offset is normalised and dotted with the forward axis; a dot within 0.0001 of 1
		// means they differ by under about 0.8 degrees.
		Near(1, Vector3.Dot(viewer.forward, to * (1 / to.magnitude)), 0.0001f);
	}

	[Fact]
	public void C1_SmoothFollowKeepsDistanceBehindAndHeightAbove()
	{
		Start("Track1");
		Do("wait 2");
		Transform cam = Camera.main.transform;
		// Without speed settings the camera is expected at z -5 and height 1.7; with them it must
		// keep 5 behind the moving player.
		Near(-5, cam.position.z);
		Near(1.7f, cam.position.y);
		Faces(cam, Of("Player"));
		Start("Track1", "maxSpeed=30", "carAcceleration=8");
		Do("wait 5");
		Near(Of("Player").position.z - 5, Camera.main.transform.position.z);
	}

	[Fact]
	public void C2_SmoothMouseLookDriftsWithinItsWindowAndPansByDrag()
	{
		Start("CarSelection");
		Transform cam = Camera.main.transform;
		Do("wait 0.5");
		Assert.True(cam.position.x < 295);
		Do("drag 900 400 300 400");
		// Dragging from x 900 to 300 pans the camera to about 305.5, and it keeps drifting upward
		// afterwards.
		Assert.InRange(cam.position.x, 305, 306);
		float panned = cam.position.x;
		Do("wait 0.5");
		Assert.True(cam.position.x > panned);
		float min = 295, max = 295;
		// 1800 steps are 30 s at the 60 steps a second the other checks assume; the drift must
		// stay between 282 and 308 yet swing over 20.
		for (int i = 0; i < 1800; i++) {
			Engine.Step();
			min = System.Math.Min(min, cam.position.x);
			max = System.Math.Max(max, cam.position.x);
		}
		Assert.True(min > 282 && max < 308 && max - min > 20);
		Faces(cam, Of("CarPlatform"));
	}

	[Fact]
	public void C3_MouseLookTurnsByTheAxesAndClampsThePitch()
	{
		Start("MainMenu");
		Do("mouse 0 0 1");
		// Pitch 345 is -15; a larger upward move stops at 300, the -60 clamp.
		Near(345, Of("LookPivot").eulerAngles.x);
		Do("mouse 0 2 100");
		Near(300, Of("LookPivot").eulerAngles.x);
		Near(30, Of("LookPivot").eulerAngles.y);
		// -370 plus 360 is -10, inside -60 to 60, so it comes back unchanged.
		Assert.Equal(-10f, MouseLook11.ClampAngle(-370, -60, 60));
	}

	[Fact]
	public void C4_RotateCameraOrbitsItsCentre()
	{
		Start("MainMenu");
		Do("wait 2");
		Transform cam = Camera.main.transform;
		// Yaw grows 5 degrees per second of frames, about 10 after 2 s, while the camera stays 12
		// from the vertical axis.
		Near(5f * Engine.frame / 60, cam.eulerAngles.y);
		Near(12, new Vector2(cam.position.x, cam.position.z).magnitude);
	}

	[Fact]
	public void C5_WheelsTurn450DegreesASecond()
	{
		Start("MainMenu");
		Do("wait 0.1");
		// At 450 degrees a second each wheel has turned about 45 after 0.1 s.
		foreach (string wheel in new[] { "WheelLF", "WheelFR", "WheelRL", "WheelRR" })
			Near(450f * Engine.frame / 60, Of(wheel).localRotation.eulerAngles.x);
	}

	[Fact]
	public void C6_RotationHelperTurnsAboutTheChosenAxes()
	{
		Start("MainMenu");
		Do("wait 1");
		Near(30f * Engine.frame / 60, Of("Turntable").eulerAngles.y);
		float yaw = Of("Turntable").eulerAngles.y;
		rotationHelper helper = Script<rotationHelper>();
		// Switching to z only must freeze the yaw and turn z by speedZ, 60 in one second.
		helper.rotateY = false;
		helper.rotateZ = true;
		helper.speedZ = 60;
		Do("wait 1");
		Near(yaw, Of("Turntable").eulerAngles.y);
		Near(60, Of("Turntable").eulerAngles.z);
	}

	[Fact]
	public void C7_FlaresBrightenAsTheCountdownRunsAndACarChangeRestartsIt()
	{
		Start("CarSelection");
		LensFlare flare = Obj("flareR").GetComponent<LensFlare>();
		// Flares start at 0.5 and brighten to 0.55 by 2.1 s and 0.89 by 5.1 s; choosing another
		// car starts them again from 0.5.
		Assert.Equal(0.5f, flare.brightness);
		Do("wait 2.1");
		Assert.Equal(0.55f, flare.brightness);
		Do("wait 3");
		Assert.Equal(0.89f, Obj("flareL").GetComponent<LensFlare>().brightness);
		Do("click MoveCar2");
		Assert.Equal(0.5f, flare.brightness);
	}

	[Fact]
	public void C8_MouseFollowPutsItsObjectAtThePressedMouse()
	{
		Start("MainMenu");
		Do("mouse 0 1280 720");
		Vector3 seen = Camera.main.transform.InverseTransformPoint(Of("Pointer").position);
		// At 12 units ahead with a 30 degree half-angle, half height is 12·tan 30 ≈ 6.93 and half
		// width 6.93·16/9 ≈ 12.32, so a press at the 1280×720 corner must put the pointer at that
		// corner of the view.
		float half = 12 * (float)System.Math.Tan(30 * Mathf.Deg2Rad);
		Near(half * 16 / 9, seen.x, 0.06f);
		Near(half, seen.y, 0.06f);
		Near(12, seen.z, 0.06f);
	}

	[Fact]
	public void C9_NextSceneStepsThroughTheScenesAndWrapsAfter8()
	{
		Start("MainMenu");
		// The six presses for scenes 3 to 8 leave Track1 loaded, the request for 8 logs an error,
		// and the next press wraps to MainMenu.
		Do("mouse 0 640 660");
		Assert.Equal("CarSelection", Scene);
		Do("mouse 0 640 660");
		Assert.Equal("Track1", Scene);
		for (int scene = 3; scene <= 8; scene++) Do("mouse 0 640 660");
		Assert.Equal("Track1", Scene);
		Assert.Contains("Error: Level '8'", Printed);
		Do("mouse 0 640 660");
		Assert.Equal("MainMenu", Scene);
		// After the wrap exactly one ScenePicker must exist, not a copy per load.
		Assert.Single(Engine.Objects(), o => o.GetComponent<ScenePicker>() != null);
	}

	[Fact]
	public void C10_RampTriggerPointsEitherSideOfTheRamp()
	{
		Start("Track1");
		rampPosition ramp = Script<rampPosition>();
		BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
		// Private fields are read by reflection; 1.85 and 2.15 lie 0.15 either side of 2.0.
		Near(1.85f, (float)typeof(rampPosition).GetField("pos", flags).GetValue(ramp), 0.0001f);
		Near(2.15f, (float)typeof(rampPosition).GetField("rightPos", flags).GetValue(ramp), 0.0001f);
	}
}
