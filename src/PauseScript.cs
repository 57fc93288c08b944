/*
 * Handles the pause and resume buttons. Pausing shows an ad unless Ads is 1, pauses the bus and
 * stopwatch, hides the controls and slows time almost to zero; resuming undoes each step and
 * restores time scale 1.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour {

	public GameObject PauseDialogue;
	public GameManager gameManager;
	public stopWatch StopWatch;
	public void PauseClicked () {
				CallAds ();
				gameManager.PauseClicked ();
				PauseDialogue.SetActive (true);
				gameManager.hideControls ();
				Time.timeScale = 0.00001f;
				StopWatch.PauseStopWatch ();
	}
	public void ResumeClicked()
	{
		gameManager.ResumeClicked ();
		gameManager.ShowControls ();
		PauseDialogue.SetActive (false);
		StopWatch.ResumeStopWatch ();
		Time.timeScale = 1;
	}
	void CallAds()
	{
		if(PlayerPrefs.GetInt("Ads") != 1)
		{
			ConsoliGSSUtills.showAd (3);
		}
	}
}
