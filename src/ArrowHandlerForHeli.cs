/*
 * Keeps a guide arrow aimed at the next waypoint in a chain. Start picks a waypoint array from the
 * City key and that city's level key, where level 2 selects the first set and any other level the
 * second, and aims at element 0. Each later waypoint comes from UpdateNextTarget, which
 * SetNextHeliTarget calls with its own index when something enters its trigger.
 */
using UnityEngine;

public class ArrowHandlerForHeli : MonoBehaviour
{
	public GameObject arrow;
	public GameObject[] HeliPointsLevel1;
	public GameObject[] HeliPointsLevel2;
	public GameObject[] TouristsPickupsLONDON1;
	public GameObject[] TouristsPickupsLONDON2;
	public GameObject[] TouristsPickupsEGYPT1;
	public GameObject[] TouristsPickupsEGYPT2;
	[HideInInspector]
    public Transform target;
	void Start()
	{
		if (PlayerPrefs.GetInt ("City", 0) == 0) {
			if (PlayerPrefs.GetInt ("LevelParis") == 2) {
				target = HeliPointsLevel1 [0].transform;
			} else {
				target = HeliPointsLevel2 [0].transform;
			}
		} else if (PlayerPrefs.GetInt ("City", 0) == 1) {
			if (PlayerPrefs.GetInt ("LevelEgypt") == 2) { 
				target = TouristsPickupsEGYPT1 [0].transform;
			} else { 
				target = TouristsPickupsEGYPT2 [0].transform;
			}
		} else if (PlayerPrefs.GetInt ("City", 0) == 2) {
			if (PlayerPrefs.GetInt ("LevelLondon") == 2) {
				target = TouristsPickupsLONDON1 [0].transform;
			} else {
				target = TouristsPickupsLONDON2 [0].transform;
			}
		}
	}

	void Update()
	{
		// LookAt with Vector3.up keeps the arrow upright while it turns toward the target each
		// frame.
		arrow.transform.LookAt(target, Vector3.up);
	}
	/// <summary>
	/// Reads the same keys as Start so it picks the same array, then moves the target to current+1,
	/// shows that waypoint and hides current. For example, current 0 aims at element 1; current+1
	/// must still be inside the array.
	/// </summary>
	public void UpdateNextTarget(int current)
	{
		if (PlayerPrefs.GetInt ("City", 0) == 0) {
			if (PlayerPrefs.GetInt ("LevelParis") == 2) {
				target = HeliPointsLevel1 [current+1].transform;
				HeliPointsLevel1 [current+1].SetActive (true);
				HeliPointsLevel1 [current].SetActive (false);
			} else {
				target = HeliPointsLevel2 [current+1].transform;
				HeliPointsLevel2 [current+1].SetActive (true);
				HeliPointsLevel2 [current].SetActive (false);
			}
		} else if (PlayerPrefs.GetInt ("City", 0) == 1) {
			if (PlayerPrefs.GetInt ("LevelEgypt") == 2) { 
				target = TouristsPickupsEGYPT1 [current+1].transform;
				TouristsPickupsEGYPT1 [current+1].SetActive (true);
				TouristsPickupsEGYPT1 [current].SetActive (false);
			} else { 
				target = TouristsPickupsEGYPT2 [current+1].transform;
				TouristsPickupsEGYPT2 [current+1].SetActive (true);
				TouristsPickupsEGYPT2 [current].SetActive (false);
			}
		} else if (PlayerPrefs.GetInt ("City", 0) == 2) {
			if (PlayerPrefs.GetInt ("LevelLondon") == 2) {
				target = TouristsPickupsLONDON1 [current+1].transform;
				TouristsPickupsLONDON1 [current+1].SetActive (true);
				TouristsPickupsLONDON1 [current].SetActive (false);
			} else {
				target = TouristsPickupsLONDON2 [current+1].transform;
				TouristsPickupsLONDON2 [current+1].SetActive (true);
				TouristsPickupsLONDON2 [current].SetActive (false);
			}
		}
	}
}
