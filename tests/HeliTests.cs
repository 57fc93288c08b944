/*
 * Checks the helicopter level. It covers placement at the city's start with a camera that follows
 * the helicopter's first child, and the up-down slider driving engine force and rotors before
 * springing back to zero. It also covers lift that fades with height per city, steering that works
 * only off the pad, and the waypoint and plane arrows.
 */
using UnityEngine;
using Xunit;

public class HeliTests : SceneTest
{
	[Fact]
	public void HeliLevelPlacesTheHelicopterAndTheFollowCamera()
	{
		// London level 3 uses LevelsLondon[2] and StartingPositionsLondon[2].
		var scene = Play(2, 3, 2);
		var heli = scene.Heli.transform;
		var camera = scene.HeliManager.HeliCamera;
		Assert.True(scene.HeliManager.LevelsLondon[2].activeSelf);
		Assert.Equal(scene.HeliManager.StartingPositionsLondon[2].position.ToString(), heli.position.ToString());
		Assert.Same(heli.GetChild(0), camera.Target);
		Assert.Same(scene.HeliManager.UpDownSlider, scene.Heli.UpDownSlider);

		heli.position = new Vector3(100, 50, 0);
		heli.eulerAngles = new Vector3(0, 90, 0);
		Frames(1);
		// After one frame the camera sits at Offset turned by the helicopter's rotation and shares
		// its 90° yaw.
		Assert.Equal((heli.position + heli.rotation * camera.Offset).ToString(), camera.transform.position.ToString());
		Assert.Equal(90f, camera.transform.eulerAngles.y, 1);
	}

	[Fact]
	public void SliderDrivesTheEngineAndSpringsBack()
	{
		var scene = Play(0, 1, 2);
		var heli = scene.Heli;
		var slider = scene.HeliManager.UpDownSlider;
		slider.value = -1;
		// Ten frames at -1 give engine force 1, with the main rotor at 80 and the sub rotor at
		// half that.
		Frames(10);
		Assert.Equal(1f, heli.EngineForce, 3);
		Assert.Equal(80f, heli.MainRotorController.RotarSpeed, 2);
		Assert.Equal(40f, heli.SubRotorController.RotarSpeed, 2);
		scene.Run(8);
		Assert.False(heli.IsOnGround);
		// Eight seconds on it is airborne with force near 30; slider 1 then brings it to 8, and on
		// the pad it drops to 0 within 3 seconds.
		Assert.InRange(heli.EngineForce, 30f, 30.1f);

		slider.value = 1;
		scene.Run(8);
		Assert.Equal(8f, heli.EngineForce);
		heli.transform.position = scene.HeliPad.transform.position;
		heli.GetComponent<Rigidbody>().velocity = Vector3.zero;
		heli.gameObject.SendMessage("OnTriggerEnter", scene.HeliPad.GetComponent<Collider>());
		Assert.True(heli.IsOnGround);
		scene.Run(3);
		Assert.Equal(0f, heli.EngineForce);

		slider.value = -0.35f;
		heli.OnSliderUp();
		Frames(3);
		// The slider springs back 0.1 a frame, so -0.35 + 3 × 0.1 = -0.05, reaching 0 on the next
		// frame, after which the force holds.
		Assert.Equal(-0.05f, slider.value, 3);
		Frames(1);
		Assert.Equal(0f, slider.value);
		Assert.False(heli.ResetSlider);
		float engine = heli.EngineForce;
		Frames(5);
		Assert.Equal(engine, heli.EngineForce);
	}

	[Fact]
	public void LiftFadesToNothingAtTheCitysEffectiveHeight()
	{
		foreach (var (city, height) in new[] { (0, 500f), (1, 1500f), (2, 1000f) })
		{
			Engine.Reset();
			var heli = Play(city, 1, 2).Heli;
			var body = heli.GetComponent<Rigidbody>();
			heli.IsOnGround = false;
			heli.EngineForce = 20;
			foreach (var (y, lift) in new[] { (0f, 20f), (height / 2, 10f), (height, 0f) })
			{
				heli.transform.position = new Vector3(0, y, 0);
				body.velocity = Vector3.zero;
				Frames(1);
				// Lift runs from the engine force 20 at the ground to 10 at half the city's height
				// and 0 at it; for Paris that means 10 at 250.
				Assert.Equal((lift - 9.81f) * Time.fixedDeltaTime, body.velocity.y, 3);
			}
		}
	}

	[Fact]
	public void ButtonsAndTiltSteerOnlyInFlight()
	{
		var scene = Play(0, 1, 2);
		var heli = scene.Heli;
		heli.isTurnLeft_UI_1();
		Frames(40);
		// On the pad the turn button gives no roll; after the pad's exit trigger, 40 frames give
		// 35°.
		Assert.Equal(0f, heli.transform.eulerAngles.z);

		heli.gameObject.SendMessage("OnTriggerExit", scene.HeliPad.GetComponent<Collider>());
		Frames(40);
		Assert.Equal(35f, heli.transform.eulerAngles.z, 2);
		// Yaw rate ramps to 1° a frame and the heading keeps turning: 0.1 + ... + 1 then 30 × 1.
		Assert.Equal(360f - 35.5f, heli.transform.eulerAngles.y, 1);
		heli.isTurnLeft_UI_2();
		heli.isTurnRight_UI_1();
		Frames(80);
		// Eighty frames with right held swing the roll to 325, which is -35, and the heading to
		// 25.5; after isTurnRight_UI_2, ten frames move the roll by 10, from 325 to 335.
		Assert.Equal(325f, heli.transform.eulerAngles.z, 2);
		Assert.Equal(25.5f, heli.transform.eulerAngles.y, 1);
		heli.isTurnRight_UI_2();
		Frames(10);
		Assert.Equal(335f, heli.transform.eulerAngles.z, 2);

		Input.acceleration = new Vector3(0, -0.6f, -0.8f);
		heli.SetDefaultY();
		Input.acceleration = new Vector3(0.4f, -0.4f, -0.8f);
		// Tilt counts from the y that SetDefaultY took; an x of 0.4 gives a pitch of 9, yaw of
		// 0.4° a frame and a roll of 344 after 100 frames.
		Frames(100);
		Assert.Equal(9f, heli.transform.eulerAngles.x, 1);
		Assert.Equal(25.5f + 0.4f * 100, heli.transform.eulerAngles.y, 1);
		Assert.Equal(344f, heli.transform.eulerAngles.z, 1);

		foreach (var (x, right, left) in new[] { (0.3f, true, false), (0.25f, false, false), (-0.3f, false, true) })
		{
			Input.acceleration = new Vector3(x, 0, 0);
			heli.Accel_Event();
			Assert.Equal(right, heli.isRightPressed);
			Assert.Equal(left, heli.isLeftPressed);
		}
		heli.ModeClick();
		// One ModeClick hides both turn buttons, and a second one shows them again.
		Assert.False(heli.LeftB.activeSelf || heli.RightB.activeSelf);
		heli.ModeClick();
		Assert.True(heli.LeftB.activeSelf && heli.RightB.activeSelf);
	}

	[Fact]
	public void WaypointsMoveTheArrowAlongTheLevelsChain()
	{
		// Level 2 follows HeliPointsLevel1 and level 3 follows HeliPointsLevel2; reaching a point
		// hides it and moves the arrow to the next one.
		var points = Play(0, 2, 2).HeliArrow.HeliPointsLevel1;
		var scene = GameScene.Current;
		Assert.Same(points[0].transform, scene.HeliArrow.target);
		points[0].SendMessage("OnTriggerEnter", scene.Heli.GetComponent<Collider>());
		Assert.Same(points[1].transform, scene.HeliArrow.target);
		Assert.True(points[1].activeSelf);
		Assert.False(points[0].activeSelf);

		Engine.Reset();
		scene = Play(0, 3, 2);
		Assert.Same(scene.HeliArrow.HeliPointsLevel2[0].transform, scene.HeliArrow.target);
	}

	[Fact]
	public void PlaneArrowPointsAtTheCitysPickupOnlyAtLevel5()
	{
		var scene = Play(1, 5, 1);
		var pickup = scene.PlaneArrow.TouristsPickupsEGYPT1;
		Assert.Same(pickup.transform, scene.PlaneArrow.target);
		Assert.True(pickup.activeSelf);

		Engine.Reset();
		scene = Play(1, 4, 1);
		// At level 4 the plane arrow has no target and the pickup stays off.
		Assert.Null(scene.PlaneArrow.target);
		Assert.False(scene.PlaneArrow.TouristsPickupsEGYPT1.activeSelf);
	}
}
