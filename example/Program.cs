// The start: plays one level on the engine stand-in, pressing and moving as a player would, and prints
// what the game shows. The stand-in detects no collisions, so the player's vehicle is moved into each
// trigger point and the trigger messages are delivered, as the engine would on contact.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
	static int Main(string[] args)
	{
		var numbers = args.Select(arg => int.TryParse(arg, out int number) ? number : -1).ToArray();
		if (numbers.Length != 3 || numbers[0] < 0 || numbers[0] > 2 || numbers[1] < 1 || numbers[1] > 5 || numbers[2] < 0 || numbers[2] > 2)
		{
			Console.WriteLine("usage: dotnet run --project example -- CITY LEVEL MODE");
			Console.WriteLine("  CITY 0 Paris, 1 Egypt, 2 London; LEVEL 1 to 5; MODE 0 bus, 1 plane, 2 helicopter");
			return 2;
		}
		// The device held tilted towards the player, as the helicopter's neutral angle.
		Input.acceleration = new Vector3(0, -0.6f, -0.8f);
		var scene = GameScene.Play(numbers[0], numbers[1], numbers[2]);
		scene.Run(0.1f);
		var light = scene.DayNight.DirectionalLight;
		Console.WriteLine("Objective: " + scene.Objectives.ObjextiveText.text);
		Console.WriteLine($"Lighting: {RenderSettings.skybox.name}, light {light.color} at intensity {light.intensity}");
		scene.Objectives.OkObjectiveClicked();
		Console.WriteLine("OK pressed: the stop watch runs, the controls and the map show");
		if (numbers[2] == 0)
			PlayBus(scene);
		else if (numbers[2] == 1)
			PlayPlane(scene);
		else
			PlayHeli(scene);
		if (!scene.Game.LevelCompleteDialogue.activeSelf)
			return 1;
		var keys = new[] { "LondonUnlocked", "ParisUnlocked", "EgyptUnlocked", "Paris", "Egypt" };
		Console.WriteLine("Level complete with " + scene.StopWatch.TimeText.text + " left; stored: "
			+ string.Join(", ", keys.Select(key => key + "=" + PlayerPrefs.GetInt(key, key.EndsWith("Unlocked") ? 1 : 0))));
		scene.Game.NextLevelClicked();
		Engine.Frame();
		Console.WriteLine($"Next pressed: {SceneManager.GetActiveScene().name} loaded, level selection shown: {GameScene.Current.Menu.levelSelection.activeSelf}");
		return 0;
	}

	static void PlayBus(GameScene scene)
	{
		var bus = scene.Bus.Bus;
		var car = bus.GetComponent<RCC_CarControllerV3>();
		var collider = bus.transform.GetChild(0).GetComponent<Collider>();
		Console.WriteLine($"{bus.name} at {bus.transform.position}, control: {car.canControl}");
		while (!scene.Game.LevelCompleteDialogue.activeSelf)
		{
			var stop = scene.BusArrow.target.gameObject;
			Console.WriteLine($"Arrow points at {stop.name}; driving in");
			bus.transform.position = stop.transform.position;
			stop.SendMessage("OnTriggerEnter", collider);
			if (stop.GetComponent<FloorwiseGuidingArrow>() == null)
				break;
			float parked = Time.time;
			scene.Run(10, () => !stop.activeSelf, () => stop.SendMessage("OnTriggerStay", collider));
			Console.WriteLine($"Gauge full after {Time.time - parked:F2} s: arrow now at {scene.BusArrow.target.name}, {stop.name} hidden");
			Console.WriteLine($"Boarding: {GameObject.Find("Tourists(Clone)")?.name} at the bus, HUD shown: {scene.Bus.BusCanvas.activeSelf}, control: {car.canControl}");
			var fade = scene.DayNight.CameraFadeIn;
			scene.Run(10, () => fade.gameObject.activeSelf && fade.GetComponent<CanvasRenderer>().GetAlpha() >= 0.4f);
			Console.WriteLine($"Fade at alpha {fade.GetComponent<CanvasRenderer>().GetAlpha():F2}, {Time.time - parked:F2} s after parking");
			scene.Run(10, () => car.canControl);
			Console.WriteLine($"Control back {Time.time - parked:F2} s after parking, HUD shown: {scene.Bus.BusCanvas.activeSelf}, fade shown: {fade.gameObject.activeSelf}");
		}
	}

	static void PlayPlane(GameScene scene)
	{
		var target = scene.PlaneArrow.target;
		var plane = scene.Plane.plane.transform;
		if (target == null)
		{
			Console.WriteLine("Only level 5 has a plane pickup: the arrow points at nothing");
			return;
		}
		scene.Run(0.1f);
		Console.WriteLine($"Arrow points at {target.name} at {target.position}: arrow heading {scene.PlaneArrow.arrow.transform.eulerAngles}");
		Console.WriteLine($"Plane at {plane.position}, minimap at {MiniMap(scene)}; flying in");
		plane.position = target.position;
		target.gameObject.SendMessage("OnTriggerEnter", plane.GetComponent<Collider>());
	}

	static void PlayHeli(GameScene scene)
	{
		var heli = scene.Heli;
		var slider = scene.HeliManager.UpDownSlider;
		Console.WriteLine($"Helicopter on the pad at {heli.transform.position}, camera on {scene.HeliManager.HeliCamera.Target.name}");
		slider.value = -1;
		scene.Run(4);
		Console.WriteLine($"Slider pulled 4 s: engine {heli.EngineForce:F1}, rotors {heli.MainRotorController.RotarSpeed:F0}/{heli.SubRotorController.RotarSpeed:F0}, height {heli.transform.position.y:F2}, on the ground: {heli.IsOnGround}");
		heli.OnSliderUp();
		scene.Run(1, () => slider.value == 0);
		Console.WriteLine($"Slider released: back at {slider.value}, engine holds at {heli.EngineForce:F1}, height {heli.transform.position.y:F2}, on the ground: {heli.IsOnGround}");
		Input.acceleration = new Vector3(0.5f, -0.6f, -0.8f);
		scene.Run(1);
		Input.acceleration = new Vector3(0, -0.6f, -0.8f);
		Console.WriteLine($"Device tilted right 1 s: heading {heli.transform.eulerAngles.y:F1}, roll {heli.transform.eulerAngles.z:F1}");
		while (!scene.Game.LevelCompleteDialogue.activeSelf)
		{
			var point = scene.HeliArrow.target;
			Console.WriteLine($"Arrow points at {point.name}; flying in");
			heli.transform.position = point.position;
			point.gameObject.SendMessage("OnTriggerEnter", heli.GetComponent<Collider>());
			scene.Run(0.1f);
			Console.WriteLine($"  engine {heli.EngineForce:F1}, height {heli.transform.position.y:F2}, arrow now at {scene.HeliArrow.target.name}, camera at {scene.HeliManager.HeliCamera.transform.position}, minimap at {MiniMap(scene)}");
		}
	}

	static Vector3 MiniMap(GameScene scene) => scene.MiniMaps.First(map => map.gameObject.activeInHierarchy).transform.position;
}
