/*
 * Drives whole levels through SceneTest.Play and asserts the game-wide rules. These cover the
 * model, traffic, sky and light a level starts with, the objective dialogue and stopwatch, and the
 * minimap. They also cover day and night changes, pause, failing, completing and unlocking, scene
 * changes and the back key. Ads are counted from the log lines Asked reads, and progress is read
 * from PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests : SceneTest
{
	[Theory]
	[InlineData(0, 2, "Night Skybox", 0.6f)]
	[InlineData(1, 0, "Day Skybox", 1f)]
	[InlineData(2, 1, "Day Skybox", 1f)]
	public void LevelStartTurnsOnTheModelTrafficAndLighting(int city, int mode, string sky, float intensity)
	{
		// Cities are 0 Paris, 1 Egypt and 2 London; modes are 0 bus, 1 plane and 2 helicopter.
		var game = Play(city, 1, mode).Game;
		for (int i = 0; i < 3; i++)
		{
			Assert.Equal(i == mode, game.TransportModels[i].activeSelf);
			// Only the played city's traffic turns on, and in Egypt, city 1, none does.
			Assert.Equal(i == city && city != 1, game.Traffic[i].activeSelf);
		}
		Assert.Equal(sky, RenderSettings.skybox.name);
		// Paris by helicopter starts at night with light 0.6, while the other two cases start by
		// day at full light.
		Assert.Equal(intensity, game.DayNightHandler.DirectionalLight.intensity);
	}

	[Theory]
	[InlineData(2, 2, 1)]
	[InlineData(0, 1, 5)]
	[InlineData(1, 2, 11)]
	public void ObjectiveShowsTheLevelsTextAndOkStartsPlay(int city, int level, int text)
	{
		var scene = Play(city, level, 0);
		Assert.True(scene.Objectives.ObjectiveDialogue.activeSelf);
		Assert.Equal(scene.Objectives.ObjectiveTexts[text], scene.Objectives.ObjextiveText.text);
		Assert.False(scene.Bus.Bus.GetComponent<RCC_CarControllerV3>().canControl);

		scene.Objectives.OkObjectiveClicked();
		scene.Run(1);
		Assert.False(scene.Objectives.ObjectiveDialogue.activeSelf);
		// Showing 1:59 after one second of play means the watch counts down from two minutes.
		Assert.Equal("1:59", scene.StopWatch.TimeText.text);
		Assert.True(scene.Game.Canvases[0].activeSelf);
		Assert.True(scene.Game.Maps[city].activeSelf);
		Assert.True(scene.Bus.Bus.GetComponent<RCC_CarControllerV3>().canControl);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(2)]
	public void MiniMapStaysAboveTheVehicle(int mode)
	{
		var scene = Play(1, 5, mode);
		scene.Objectives.OkObjectiveClicked();
		// The vehicle is picked by mode, in the order bus, plane, helicopter.
		var vehicle = new[] { scene.Bus.Bus, scene.Plane.plane, scene.Heli.gameObject }[mode].transform;
		vehicle.position = new Vector3(30, 40, 50);
		scene.Run(0.02f);
		// One frame later the minimap sits 350 units over the vehicle, since 40 + 350 = 390, with
		// x and z taken over unchanged.
		Assert.Equal(new Vector3(30, 390, 50).ToString(), scene.MiniMaps[1].transform.position.ToString());
	}

	[Fact]
	public void DayAndNightChangeBehindTheFadeAndInTheParisVolume()
	{
		var scene = Play(2, 1, 0);
		var fade = scene.DayNight.CameraFadeIn.gameObject;
		var bus = scene.Bus.Bus.transform.GetChild(0).GetComponent<Collider>();
		// The helicopter entering the Paris volume changes nothing; only the bus's collider, on
		// its first child, brings night.
		scene.ParisVolume.gameObject.SendMessage("OnTriggerEnter", scene.Heli.GetComponent<Collider>());
		scene.Run(4);
		Assert.Equal("Day Skybox", RenderSettings.skybox.name);

		scene.ParisVolume.gameObject.SendMessage("OnTriggerEnter", bus);
		// Night arrives between 1.6 and 1.8 seconds after entry while the fade shows, and the fade
		// is gone by 4 seconds.
		scene.Run(1.6f);
		Assert.Equal("Day Skybox", RenderSettings.skybox.name);
		Assert.True(fade.activeSelf);
		scene.Run(0.2f);
		Assert.Equal("Night Skybox", RenderSettings.skybox.name);
		Assert.Equal(0.6f, scene.DayNight.DirectionalLight.intensity);
		scene.Run(2.2f);
		Assert.False(fade.activeSelf);

		scene.ParisVolume.gameObject.SendMessage("OnTriggerExit", bus);
		// Leaving the volume brings day and full light back within 1.8 seconds.
		scene.Run(1.8f);
		Assert.Equal("Day Skybox", RenderSettings.skybox.name);
		Assert.Equal(1f, scene.DayNight.DirectionalLight.intensity);
	}

	[Fact]
	public void PauseAndResume()
	{
		var scene = Play(2, 1, 0);
		scene.Objectives.OkObjectiveClicked();
		scene.Run(1);
		scene.Pause.PauseClicked();
		// Pausing asks once for placement 3 and slows time almost, but not quite, to zero.
		Assert.Equal(1, Asked("placement 3"));
		Assert.True(scene.Pause.PauseDialogue.activeSelf);
		Assert.False(scene.Game.Canvases[0].activeSelf);
		Assert.False(scene.Bus.BusCanvas.activeSelf);
		Assert.Equal(0.00001f, Time.timeScale);
		// The watch stands still by itself, not only through the slowed time.
		Time.timeScale = 1;
		scene.Run(2);
		Assert.Equal("1:59", scene.StopWatch.TimeText.text);

		scene.Pause.ResumeClicked();
		Assert.False(scene.Pause.PauseDialogue.activeSelf);
		Assert.True(scene.Game.Canvases[0].activeSelf);
		Assert.True(scene.Bus.BusCanvas.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		scene.Run(1);
		Assert.Equal("1:58", scene.StopWatch.TimeText.text);

		// With Ads set to 1, a second pause asks for no further ad, so the count stays 1.
		PlayerPrefs.SetInt("Ads", 1);
		scene.Pause.PauseClicked();
		Assert.Equal(1, Asked("placement 3"));
	}

	[Fact]
	public void FallingIntoTheSeaFailsTheLevel()
	{
		var scene = Play(0, 1, 2);
		// The fall raises LevelFailedAd from 1 to 2.
		PlayerPrefs.SetInt("LevelFailedAd", 1);
		scene.Sea.gameObject.SendMessage("OnTriggerEnter", scene.Heli.GetComponent<Collider>());
		Assert.True(scene.Sea.LevelFail_DroppedIntoSea.activeSelf);
		Assert.Equal(1, Asked("placement 2"));
		Assert.Equal(2, PlayerPrefs.GetInt("LevelFailedAd"));
	}

	[Fact]
	public void StopWatchRunningOutFailsTheLevelOnceAndNotWhilePaused()
	{
		var scene = Play(2, 1, 0);
		// With TimeLimit 2, 1 + 0.9 seconds of running is not yet over the limit, while 1 + 0.9 +
		// 2 is; the three paused seconds don't count.
		scene.StopWatch.TimeLimit = 2;
		scene.Objectives.OkObjectiveClicked();
		scene.Run(1);
		scene.StopWatch.PauseStopWatch();
		scene.Run(3);
		Assert.False(scene.Game.LevelFailed_TimeOverDialogue.activeSelf);

		scene.StopWatch.ResumeStopWatch();
		scene.Run(0.9f);
		Assert.False(scene.Game.LevelFailed_TimeOverDialogue.activeSelf);
		scene.Run(2);
		Assert.True(scene.Game.LevelFailed_TimeOverDialogue.activeSelf);
		Assert.False(scene.Game.Canvases[0].activeSelf);
		Assert.Equal("0:00", scene.StopWatch.TimeText.text);
		Assert.Equal(1, Asked("placement 2"));
		// From an empty store the failure sets LevelFailedAd to 1, and resuming the watch
		// afterwards fails nothing a second time.
		Assert.Equal(1, PlayerPrefs.GetInt("LevelFailedAd"));

		scene.StopWatch.ResumeStopWatch();
		scene.Run(1);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelFailedAd"));
	}

	[Fact]
	public void LevelCompleteShowsOnceAndUnlocksOnlyFromTheHighestLevel()
	{
		PlayerPrefs.SetInt("LondonUnlocked", 5);
		var scene = Play(2, 5, 1);
		scene.Objectives.OkObjectiveClicked();
		var finish = scene.PlaneArrow.TouristsPickupsLONDON1;
		// The plane's trigger is sent twice, but the dialogue, the ad and the unlock from 5 to 6
		// happen once.
		finish.SendMessage("OnTriggerEnter", scene.Plane.plane.GetComponent<Collider>());
		finish.SendMessage("OnTriggerEnter", scene.Plane.plane.GetComponent<Collider>());
		Assert.True(scene.Game.LevelCompleteDialogue.activeSelf);
		Assert.False(scene.Game.Canvases[1].activeSelf);
		Assert.Equal(1, Asked("placement 2"));
		Assert.Equal(6, PlayerPrefs.GetInt("LondonUnlocked"));

		// A further call leaves 6. With LevelLondon and LondonUnlocked both 4, it unlocks 5 and
		// sets Paris to 1 but not Egypt.
		scene.Game.LevelCompleted();
		Assert.Equal(6, PlayerPrefs.GetInt("LondonUnlocked"));
		PlayerPrefs.SetInt("LevelLondon", 4);
		PlayerPrefs.SetInt("LondonUnlocked", 4);
		scene.Game.LevelCompleted();
		Assert.Equal(5, PlayerPrefs.GetInt("LondonUnlocked"));
		Assert.Equal(1, PlayerPrefs.GetInt("Paris"));
		Assert.Equal(0, PlayerPrefs.GetInt("Egypt"));

		// Completing Paris level 4 sets Egypt to 1 and leaves ParisUnlocked absent or 1; Egypt
		// level 1 then raises EgyptUnlocked to 2.
		PlayerPrefs.SetInt("City", 0);
		PlayerPrefs.SetInt("LevelParis", 4);
		scene.Game.LevelCompleted();
		Assert.Equal(1, PlayerPrefs.GetInt("Egypt"));
		Assert.Equal(1, PlayerPrefs.GetInt("ParisUnlocked", 1));

		PlayerPrefs.SetInt("City", 1);
		PlayerPrefs.SetInt("LevelEgypt", 1);
		scene.Game.LevelCompleted();
		Assert.Equal(2, PlayerPrefs.GetInt("EgyptUnlocked"));
	}

	[Fact]
	public void RestartNextLevelAndHomeLoadTheirScenes()
	{
		var scene = Play(2, 1, 0);
		scene.Pause.PauseClicked();
		// Restarting from pause puts time back to 1 and loads a new Game scene with a new
		// GameScene.Current.
		scene.Game.RestartLevel();
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("Game", SceneManager.GetActiveScene().name);
		Assert.NotSame(scene, GameScene.Current);

		GameScene.Current.Game.HomeClicked();
		// One frame after Home, the main menu shows and level selection does not.
		Frames(1);
		Assert.True(GameScene.Current.Menu.mainMenu.activeSelf);
		Assert.False(GameScene.Current.Menu.levelSelection.activeSelf);

		SceneManager.LoadScene("Game");
		// Time is slowed by hand so that Next Level can be seen to restore it; a frame later
		// MainMenu opens on level selection with LevelSelection 0.
		Time.timeScale = 0.00001f;
		GameScene.Current.Game.NextLevelClicked();
		Assert.Equal(1f, Time.timeScale);
		Frames(1);
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
		Assert.False(GameScene.Current.Menu.mainMenu.activeSelf);
		Assert.True(GameScene.Current.Menu.levelSelection.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("LevelSelection"));
	}

	[Fact]
	public void BackKeyAsksForTheExitAd()
	{
		Play(1, 1, 0);
		// The Escape press is seen within two frames and asks for the exit ad once.
		Input.PressKey(KeyCode.Escape);
		Frames(2);
		Assert.Equal(1, Asked("exit"));
	}
}
