/*
 * On any trigger entry, shows the dropped-into-sea fail panel, requests an ad unless the Ads key
 * is 1, and raises the LevelFailedAd counter.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.Advertisements.Platforms;
public class DroppedIntoSea : MonoBehaviour {

	public GameObject LevelFail_DroppedIntoSea;

	void OnTriggerEnter()
	{
		LevelFail_DroppedIntoSea.SetActive (true);
		CallAds ();
		// Both branches add one, so the count grows by one per fail.
		if (PlayerPrefs.GetInt ("LevelFailedAd", 0) % 2 == 0) {
			PlayerPrefs.SetInt ("LevelFailedAd", PlayerPrefs.GetInt ("LevelFailedAd", 0) + 1);
		} else {
			PlayerPrefs.SetInt ("LevelFailedAd", PlayerPrefs.GetInt ("LevelFailedAd", 0) + 1);
		}
	}
	void CallAds()
	{
		if (PlayerPrefs.GetInt ("Ads") != 1) {
			ConsoliGSSUtills.showAd (2);
		}
	}
}
