/*
 * Plays bus levels and checks two paths. In the first, the chosen bus is spawned as a clone and
 * placed at the level's start, without control. In the second, a pickup spot's trigger messages
 * fill a parking gauge and board tourists, and a fade then gives control back.
 */
using UnityEngine;
using Xunit;

public class BusTests : SceneTest
{
	[Fact]
	public void BusLevelPlacesTheSelectedBusAboveTheLevelsStart()
	{
		PlayerPrefs.SetInt("SelectedBus", 0);
		// City 0 is Paris, so level 3 turns on LevelsParis[2] and uses StartingPositionsParis[2];
		// mode 0 is the bus.
		var scene = Play(0, 3, 0);
		var bus = scene.Bus.Bus;
		Assert.True(scene.Bus.LevelsParis[2].activeSelf);
		Assert.False(scene.Bus.LevelsParis[0].activeSelf);
		Assert.Equal("Bus 1(Clone)", bus.name);
		Assert.Equal((scene.Bus.StartingPositionsParis[2].position + Vector3.up).ToString(), bus.transform.position.ToString());
		Assert.Same(bus, scene.Bus.BusCamera.playerCar);
		Assert.False(bus.GetComponent<RCC_CarControllerV3>().canControl);
	}

	[Fact]
	public void ParkingFillsTheGaugeThenTheTouristsBoard()
	{
		var scene = Play(2, 2, 0);
		scene.Objectives.OkObjectiveClicked();
		var pickups = scene.BusArrow.TouristsPickupsLONDON2;
		var spot = pickups[0].GetComponent<FloorwiseGuidingArrow>();
		var bus = scene.Bus.Bus.transform.GetChild(0).GetComponent<Collider>();
		var car = scene.Bus.Bus.GetComponent<RCC_CarControllerV3>();
		// The bus's collider is on its first child; stay resends OnTriggerStay with that collider
		// and is handed to Run below, which the gauge's growth relies on.
		System.Action stay = () => pickups[0].SendMessage("OnTriggerStay", bus);
		Assert.Same(pickups[0].transform, scene.BusArrow.target);

		pickups[0].SendMessage("OnTriggerEnter", bus);
		scene.Run(1, null, stay);
		Assert.True(spot.ParkingImage.gameObject.activeSelf);
		// One second parked gives a quarter, so the gauge fills in 4 seconds, and Run(4.1f) below
		// is just past that.
		Assert.Equal(0.25f, spot.ParkingImage.fillAmount, 3);
		pickups[0].SendMessage("OnTriggerExit", bus);
		Assert.False(spot.ParkingImage.gameObject.activeSelf);
		pickups[0].SendMessage("OnTriggerEnter", bus);
		// Entering again after leaving starts the gauge from zero, not from 0.25.
		Assert.Equal(0f, spot.ParkingImage.fillAmount);

		scene.Run(4.1f, null, stay);
		Assert.Same(pickups[1].transform, scene.BusArrow.target);
		Assert.True(pickups[1].activeSelf);
		Assert.False(pickups[0].activeSelf);
		Assert.False(spot.ParkingImage.gameObject.activeSelf);
		Assert.NotNull(GameObject.Find("Tourists(Clone)"));
		Assert.False(scene.Bus.BusCanvas.activeSelf);
		Assert.False(car.canControl);

		// Control stays off through boarding and most of the fade; 10 seconds after boarding the
		// fade is gone and canvas and control are back.
		scene.Run(9.5f);
		Assert.True(scene.Bus.CameraFadeIn.gameObject.activeSelf);
		Assert.False(car.canControl);
		scene.Run(0.5f);
		Assert.False(scene.Bus.CameraFadeIn.gameObject.activeSelf);
		Assert.True(scene.Bus.BusCanvas.activeSelf);
		Assert.True(car.canControl);
	}
}
