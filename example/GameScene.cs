// The editor's part, on the engine stand-in: builds each scene the way the editor's scene holds it,
// with the Inspector fields set and the buttons wired, and runs the engine's player loop over it.
// Every object is plain: no art, no meshes. Prefabs lie under an inactive "Prefabs" object.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameScene
{
	public static readonly string[] Cities = { "Paris", "Egypt", "London" };
	public static GameScene Current;

	public GameManager Game;
	public Objectives Objectives;
	public PauseScript Pause;
	public DayNightChanger DayNight;
	public stopWatch StopWatch;
	public EnterExitParis ParisVolume;
	public DroppedIntoSea Sea;
	public followMiniMap[] MiniMaps;
	public BusManager Bus;
	public ArrowHandlerScript BusArrow;
	public HeliManager HeliManager;
	public Heli_Handler_Script Heli;
	public GameObject HeliPad;
	public ArrowHandlerForHeli HeliArrow;
	public PlaneManager Plane;
	public AroowHandlerPlane PlaneArrow;
	public MainMenu_Handler_Script Menu;
	GameObject prefabs;
	Image fade;

	/// <summary>
	/// Stores the city, the city's level and the transport mode as the main menu does, then loads the
	/// game scene.
	/// </summary>
	public static GameScene Play(int city, int level, int mode)
	{
		PlayerPrefs.SetInt("City", city);
		PlayerPrefs.SetInt("Level" + Cities[city], level);
		PlayerPrefs.SetInt("TransportMode", mode);
		SceneManager.scenesInBuild = new[] { "MainMenu", "Game" };
		SceneManager.sceneLoaded = scene => Current = new GameScene(scene.name);
		SceneManager.LoadScene("Game");
		return Current;
	}

	GameScene(string scene)
	{
		if (scene == "MainMenu")
		{
			Menu = Add<MainMenu_Handler_Script>("MainMenu_Handler");
			Menu.mainMenu = Make("MainMenu Panel");
			Menu.levelSelection = Make("LevelSelection Panel", null, false);
			Menu.loadingScreen = Make("Loading Panel", null, false);
			return;
		}
		Make("Main Camera");
		prefabs = Make("Prefabs", null, false);
		fade = Add<Image>("CameraFadeIn", null, false);
		fade.gameObject.AddComponent<CanvasRenderer>();
		DayNight = Add<DayNightChanger>("DayNightChanger");
		DayNight.DaySkybox = new Material { name = "Day Skybox" };
		DayNight.NightSkybox = new Material { name = "Night Skybox" };
		DayNight.DirectionalLight = Add<Light>("Directional Light");
		DayNight.CameraFadeIn = fade;

		Game = Add<GameManager>("GameManager");
		StopWatch = Add<stopWatch>("StopWatch");
		StopWatch.gameManager = Game;
		StopWatch.TimeText = Add<Text>("Time Left");
		StopWatch.TimeLimit = 120;
		Game.MyStopWatch = StopWatch;
		Game.DayNightHandler = DayNight;
		Game.Canvases = new[] { "Bus", "Plane", "Helicopter" }.Select(mode => Make(mode + " Controls", null, false)).ToArray();
		Game.Maps = Cities.Select(city => Make(city + " Map", null, false)).ToArray();
		Game.Traffic = Cities.Select(city => Make(city + " Traffic", null, false)).ToArray();
		Game.LevelCompleteDialogue = Make("LevelCompleteDialogue", null, false);
		Game.LevelFailed_TimeOverDialogue = Make("LevelFailed_TimeOverDialogue", null, false);
		Game.TransportModels = new[] { BuildBus(), BuildPlane(), BuildHeli() };
		Game.busManager = Bus;

		Objectives = Add<Objectives>("Objectives");
		Objectives.gameManager = Game;
		Objectives.ObjectiveDialogue = Make("ObjectiveDialogue", null, false);
		Objectives.ObjextiveText = Add<Text>("ObjectiveText", Objectives.ObjectiveDialogue.transform);
		Objectives.ObjectiveTexts = new[] { 2, 0, 1 }.SelectMany(city => Enumerable.Range(1, 5)
			.Select(level => Cities[city] + " level " + level + ": take the tourists to every stop before time runs out")).ToArray();
		Pause = Add<PauseScript>("Pause");
		Pause.gameManager = Game;
		Pause.StopWatch = StopWatch;
		Pause.PauseDialogue = Make("PauseDialogue", null, false);
		ParisVolume = Add<EnterExitParis>("Paris Night Volume");
		ParisVolume.dayNightManager = DayNight;
		Sea = Add<DroppedIntoSea>("Sea");
		Sea.LevelFail_DroppedIntoSea = Make("LevelFail_DroppedIntoSea", null, false);
		// Each city's map holds the minimap camera, so it starts once the map shows and the vehicle is placed.
		MiniMaps = Game.Maps.Select(map => Add<followMiniMap>("MiniMap Camera", map.transform)).ToArray();
		foreach (var miniMap in MiniMaps)
		{
			miniMap.busManager = Bus;
			miniMap.planeManager = Plane;
			miniMap.heliManager = HeliManager;
		}
	}

	GameObject BuildBus()
	{
		var root = Make("Bus Mode", null, false);
		Bus = Add<BusManager>("BusManager", root.transform);
		Bus.BusCanvas = Make("Bus HUD");
		Bus.CameraFadeIn = fade;
		Bus.BusCamera = Add<RCC_Camera>("RCC Camera", root.transform);
		Bus.selectableVehicles = new[] { "Bus 1", "Bus 2" }.Select(name => Add<RCC_CarControllerV3>(name, prefabs.transform)).ToArray();
		foreach (var bus in Bus.selectableVehicles)
			Add<Collider>("Collider", bus.transform);
		Bus.touristManager = Add<TouristManager>("Tourists", prefabs.transform);
		Bus.LevelsParis = Levels(root, 0);
		Bus.LevelsEgypt = Levels(root, 1);
		Bus.LevelsLondon = Levels(root, 2);
		Bus.StartingPositionsParis = Starts(root, 0);
		Bus.StartingPositionsEgypt = Starts(root, 1);
		Bus.StartingPositionsLondon = Starts(root, 2);

		BusArrow = Add<ArrowHandlerScript>("ArrowHandler", root.transform);
		BusArrow.arrow = Make("Arrow", root.transform);
		BusArrow.busManager = Bus;
		var parking = Add<Image>("Parking", Bus.BusCanvas.transform, false);
		Action<GameObject, int> spot = (pickup, index) =>
		{
			var stop = pickup.AddComponent<FloorwiseGuidingArrow>();
			stop.arrowScript = BusArrow;
			stop.current = index;
			stop.ParkingImage = parking;
		};
		BusArrow.TouristsPickupsLevel1 = Chain(root, "Pickup", 0, 1, 0, spot);
		BusArrow.TouristsPickupsLevel2 = Chain(root, "Pickup", 0, 2, 0, spot);
		BusArrow.TouristsPickupsEGYPT1 = Chain(root, "Pickup", 1, 1, 0, spot);
		BusArrow.TouristsPickupsEGYPT2 = Chain(root, "Pickup", 1, 2, 0, spot);
		BusArrow.TouristsPickupsLONDON1 = Chain(root, "Pickup", 2, 1, 0, spot);
		BusArrow.TouristsPickupsLONDON2 = Chain(root, "Pickup", 2, 2, 0, spot);
		return root;
	}

	GameObject BuildPlane()
	{
		var root = Make("Plane Mode", null, false);
		Plane = Add<PlaneManager>("PlaneManager", root.transform);
		Plane.plane = Make("Plane", root.transform);
		Plane.plane.transform.position = new Vector3(0, 200, 0);
		PlaneArrow = Add<AroowHandlerPlane>("ArrowHandler", root.transform);
		PlaneArrow.arrow = Make("Arrow", Plane.plane.transform);
		var pickups = Enumerable.Range(0, 3).Select(city => Chain(root, "Plane Pickup", city, 1, 0, null, 1)[0]).ToArray();
		PlaneArrow.HeliPointsParis1 = pickups[0];
		PlaneArrow.TouristsPickupsEGYPT1 = pickups[1];
		PlaneArrow.TouristsPickupsLONDON1 = pickups[2];
		return root;
	}

	GameObject BuildHeli()
	{
		var root = Make("Helicopter Mode", null, false);
		HeliManager = Add<HeliManager>("HeliManager", root.transform);
		var controls = Game.Canvases[2].transform;
		Heli = Add<Heli_Handler_Script>("Helicopter", root.transform);
		Heli.gameObject.AddComponent<Rigidbody>().mass = 1000;
		Heli.gameObject.AddComponent<Collider>();
		Make("Camera Target", Heli.transform);
		Heli.MainRotorController = Add<HeliRotorController>("Main Rotor", Heli.transform);
		Heli.SubRotorController = Add<HeliRotorController>("Tail Rotor", Heli.transform);
		Heli.LeftB = Make("Left Button", controls);
		Heli.RightB = Make("Right Button", controls);
		Heli.ResetValue = 0.1f;
		Heli.maxTilt = 30;
		Heli.maxTurnLean = 20;
		Heli.turnSpeed = 1;
		Heli.LerpTime = 0.1f;
		Heli.TurnFactor = 1;
		var slider = Add<Slider>("UpDown Slider", controls);
		slider.onValueChanged.AddListener(value => Heli.SliderValChange());
		HeliManager.UpDownSlider = slider;
		HeliManager.HeliCopter = Heli;
		HeliManager.HeliCamera = Add<FollowTargetCamera>("Heli Camera", root.transform);
		HeliManager.HeliCamera.Offset = new Vector3(0, 8, -25);
		HeliPad = Add<Collider>("HeliPad", root.transform).gameObject;
		HeliPad.tag = "HeliPad";
		HeliManager.LevelsParis = Levels(root, 0);
		HeliManager.LevelsEgypt = Levels(root, 1);
		HeliManager.LevelsLondon = Levels(root, 2);
		HeliManager.StartingPositionsParis = Starts(root, 0);
		HeliManager.StartingPositionsEgypt = Starts(root, 1);
		HeliManager.StartingPositionsLondon = Starts(root, 2);

		HeliArrow = Add<ArrowHandlerForHeli>("ArrowHandler", root.transform);
		HeliArrow.arrow = Make("Arrow", Heli.transform);
		Action<GameObject, int> waypoint = (point, index) =>
		{
			var next = point.AddComponent<SetNextHeliTarget>();
			next.HeliArrow = HeliArrow;
			next.current = index;
		};
		HeliArrow.HeliPointsLevel1 = Chain(root, "Waypoint", 0, 1, 60, waypoint);
		HeliArrow.HeliPointsLevel2 = Chain(root, "Waypoint", 0, 2, 60, waypoint);
		HeliArrow.TouristsPickupsEGYPT1 = Chain(root, "Waypoint", 1, 1, 60, waypoint);
		HeliArrow.TouristsPickupsEGYPT2 = Chain(root, "Waypoint", 1, 2, 60, waypoint);
		HeliArrow.TouristsPickupsLONDON1 = Chain(root, "Waypoint", 2, 1, 60, waypoint);
		HeliArrow.TouristsPickupsLONDON2 = Chain(root, "Waypoint", 2, 2, 60, waypoint);
		return root;
	}

	/// <summary>
	/// Runs the player loop frame by frame for up to the given seconds, or until the condition holds.
	/// Standing in for the colliders, the helipad holds the helicopter up while it is on the ground,
	/// and the pad's trigger exit reaches it once it rises clear.
	/// </summary>
	public bool Run(float seconds, Func<bool> until = null, Action eachFrame = null)
	{
		for (int frame = 0; frame < Math.Round(seconds / 0.02f); frame++)
		{
			if (until != null && until())
				return true;
			Engine.Frame();
			var heli = Heli.transform;
			float pad = HeliPad.transform.position.y;
			if (Heli.IsOnGround && heli.position.y < pad)
			{
				heli.position = new Vector3(heli.position.x, pad, heli.position.z);
				Heli.GetComponent<Rigidbody>().velocity = Vector3.zero;
			}
			else if (Heli.IsOnGround && heli.position.y > pad + 1)
				Heli.gameObject.SendMessage("OnTriggerExit", HeliPad.GetComponent<Collider>());
			eachFrame?.Invoke();
		}
		return until != null && until();
	}

	GameObject[] Levels(GameObject root, int city) =>
		Enumerable.Range(1, 5).Select(level => Make(Cities[city] + " Level " + level, root.transform, false)).ToArray();

	Transform[] Starts(GameObject root, int city) => Enumerable.Range(1, 5).Select(level =>
	{
		var start = Make(Cities[city] + " Start " + level, root.transform).transform;
		start.position = new Vector3(city * 1000, 0, level * 20);
		return start;
	}).ToArray();

	/// <summary>
	/// A chain of trigger points, the first shown: each but the last gets its stop behaviour with its
	/// index, the last completes the level.
	/// </summary>
	GameObject[] Chain(GameObject root, string kind, int city, int chain, float height, Action<GameObject, int> stop, int length = 3)
	{
		var points = new GameObject[length];
		for (int i = 0; i < length; i++)
		{
			points[i] = Make(Cities[city] + " " + kind + " " + chain + "." + (i + 1), root.transform, i == 0 && stop != null);
			points[i].transform.position = new Vector3(city * 1000 + (i + 1) * 80, height, chain * 50);
			if (i < length - 1)
				stop(points[i], i);
			else
				points[i].AddComponent<GameComplete>().gameManager = Game;
		}
		return points;
	}

	static GameObject Make(string name, Transform parent = null, bool active = true)
	{
		var made = new GameObject(name);
		made.transform.SetParent(parent);
		made.SetActive(active);
		return made;
	}

	static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component =>
		Make(name, parent, active).AddComponent<T>();
}
