/*
 * Sets up and ends a level from saved choices. Start reads City (default 2) and TransportMode to
 * enable the matching vehicle model, traffic and lighting. startGame, run when the objective
 * dialogue is confirmed, then shows the map, controls and stopwatch. The pause, fail and complete
 * paths hide or show the control canvas for the same TransportMode, and completion writes unlock
 * progress back to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{

	//
	// UI reference, set through the inspector.
	//
	public BusManager busManager;
	public GameObject[] TransportModels;
	public GameObject[] Canvases;
	public DayNightChanger DayNightHandler;
	public stopWatch MyStopWatch;
	public GameObject[] Maps;
	public GameObject[] Traffic;
	public GameObject LevelCompleteDialogue;
	public GameObject LevelFailed_TimeOverDialogue;
	int TransportMode;
	int city;
	void Start()
	{
		city = PlayerPrefs.GetInt ("City", 2);
		TransportMode = PlayerPrefs.GetInt ("TransportMode", 0);
		TransportModels[TransportMode].SetActive(true);
		if (city != 1) {
			// Traffic is indexed by city number; no Traffic object is enabled for city 1.
			Traffic [city].SetActive (true);
		}	
		// City 0 starts under night lighting with no fade; every other city uses day.
		if (city == 0) {
			DayNightHandler.QuicklyChangeNight ();
		} else {
			DayNightHandler.QuicklyChangeDAy ();
		}
	}
	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Debug.Log ("Interstitial Call Sent Now Show Ad = AppExit Interstitial");
			ConsoliGSSUtills.showExitAd ();

		}
		
	}
     
	//
	// UI button callback
	//
	public void PauseClicked()
	{		
		busManager.PauseGame();
	}

	public void ResumeClicked()
	{
		busManager.ResumeGame();
	}

	public void startGame()
	{
		Maps [city].SetActive (true);
		MyStopWatch.StartStopWatch ();
		Canvases[TransportMode].SetActive(true);
		if (TransportMode == 0) {
			// Only mode 0 has a BusManager start step here.
			busManager.StartGame ();
		}
	}
	public void hideControls()
	{
		Canvases[TransportMode].SetActive(false);
	}
	public void ShowControls()
	{
		Canvases[TransportMode].SetActive(true);
	}
	public void RestartLevel()
	{
		// The time scale is reset because PauseScript lowers it, and that value carries over into
		// the reloaded scene.
		Time.timeScale = 1;
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}
	public void LevelFailed_TimeOver()
	{
		CallAds ();
		if (PlayerPrefs.GetInt ("LevelFailedAd", 0) % 2 == 0) {
			PlayerPrefs.SetInt ("LevelFailedAd", PlayerPrefs.GetInt ("LevelFailedAd", 0) + 1);
		} else {
			PlayerPrefs.SetInt ("LevelFailedAd", PlayerPrefs.GetInt ("LevelFailedAd", 0) + 1);
		}
		LevelFailed_TimeOverDialogue.SetActive(true);
		hideControls ();

	}
	public void NextLevelClicked()
	{
		Time.timeScale = 1;
		PlayerPrefs.SetInt("LevelSelection", 1);
		SceneManager.LoadScene("MainMenu");
	}
	public void HomeClicked()
	{
		Time.timeScale = 1;
		SceneManager.LoadScene("MainMenu");
	}
	public void LevelCompleted()
	{
		if (PlayerPrefs.GetInt ("City", 2) == 0) {
			// Finishing Paris level 4 sets the Egypt key to 1; London level 4 does the same for
			// Paris below.
			if (PlayerPrefs.GetInt ("LevelParis", 1) == 4) {
				PlayerPrefs.SetInt("Egypt", 1);
				PlayerPrefs.Save ();	
			}
			// Unlocks the next level only when the level just finished is the highest one
			// unlocked. ParisUnlocked 3 with LevelParis 3 becomes 4, while replaying level 2
			// leaves it at 3.
			if (PlayerPrefs.GetInt ("ParisUnlocked", 1) == PlayerPrefs.GetInt ("LevelParis", 1)) {
				PlayerPrefs.SetInt ("ParisUnlocked", PlayerPrefs.GetInt ("ParisUnlocked", 1) + 1);
			}
		} else if (PlayerPrefs.GetInt ("City", 2) == 1) {
			if (PlayerPrefs.GetInt ("EgyptUnlocked", 1) == PlayerPrefs.GetInt ("LevelEgypt", 1)) {
				PlayerPrefs.SetInt ("EgyptUnlocked", PlayerPrefs.GetInt ("EgyptUnlocked", 1) + 1);
			}
		}else if (PlayerPrefs.GetInt ("City", 2) == 2) {
			if (PlayerPrefs.GetInt ("LevelLondon", 1) == 4) {
				PlayerPrefs.SetInt("Paris", 1);
				PlayerPrefs.Save ();	
			}
			if (PlayerPrefs.GetInt ("LondonUnlocked", 1) == PlayerPrefs.GetInt ("LevelLondon", 1)) {
				PlayerPrefs.SetInt ("LondonUnlocked", PlayerPrefs.GetInt ("LondonUnlocked", 1) + 1);
			}
		}
		PlayerPrefs.Save ();
		LevelCompleteDialogue.SetActive(true);
		CallAds();
		hideControls ();
	}
	void CallAds()
	{
		if(PlayerPrefs.GetInt("Ads") != 1)
		{
			ConsoliGSSUtills.showAd (2);
		}
	}
}
