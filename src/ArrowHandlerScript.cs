/*
 * Aims a guide arrow at the next stop of a route and advances the route when a stop is finished.
 * Start chooses one of six stop arrays from the City key and its level key (level 1 takes the
 * first set, any other level the second) and targets element 0. FloorwiseGuidingArrow calls
 * UpdateNextTarget once its parking bar fills; that moves the target along and then tells
 * BusManager to pick up tourists.
 */
using UnityEngine;

public class ArrowHandlerScript : MonoBehaviour
{
	public GameObject arrow;
	public GameObject[] TouristsPickupsLevel1;
	public GameObject[] TouristsPickupsLevel2;
	public GameObject[] TouristsPickupsLONDON1;
	public GameObject[] TouristsPickupsLONDON2;
	public GameObject[] TouristsPickupsEGYPT1;
	public GameObject[] TouristsPickupsEGYPT2;
	[HideInInspector]
    public Transform target;
	public BusManager busManager;
	void Start()
	{
		if (PlayerPrefs.GetInt ("City", 0) == 0) {
			if (PlayerPrefs.GetInt ("LevelParis") == 1) {
				target = TouristsPickupsLevel1 [0].transform;
			} else {
				target = TouristsPickupsLevel2 [0].transform;
			}
		} else if (PlayerPrefs.GetInt ("City", 0) == 1) {
			if (PlayerPrefs.GetInt ("LevelEgypt") == 1) { 
				target = TouristsPickupsEGYPT1 [0].transform;
			} else { 
				target = TouristsPickupsEGYPT2 [0].transform;
			}
		} else if (PlayerPrefs.GetInt ("City", 0) == 2) {
			if (PlayerPrefs.GetInt ("LevelLondon") == 1) {
				target = TouristsPickupsLONDON1 [0].transform;
			} else {
				target = TouristsPickupsLONDON2 [0].transform;
			}
		}
	}

	void Update()
	{
		arrow.transform.LookAt(target, Vector3.up);
	}
	/// <summary>
	/// The array choice has to agree with Start, so the same keys are read again. The stop at
	/// current+1 becomes both target and visible while current is hidden; finishing stop 2 aims at
	/// stop 3. current+1 has to be a valid index.
	/// </summary>
	public void UpdateNextTarget(int current)
	{
		if (PlayerPrefs.GetInt ("City", 0) == 0) {
			if (PlayerPrefs.GetInt ("LevelParis") == 1) {
				target = TouristsPickupsLevel1 [current+1].transform;
				TouristsPickupsLevel1 [current+1].SetActive (true);
				TouristsPickupsLevel1 [current].SetActive (false);
			} else {
				target = TouristsPickupsLevel2 [current+1].transform;
				TouristsPickupsLevel2 [current+1].SetActive (true);
				TouristsPickupsLevel2 [current].SetActive (false);
			}
		} else if (PlayerPrefs.GetInt ("City", 0) == 1) {
			if (PlayerPrefs.GetInt ("LevelEgypt") == 1) { 
				target = TouristsPickupsEGYPT1 [current+1].transform;
				TouristsPickupsEGYPT1 [current+1].SetActive (true);
				TouristsPickupsEGYPT1 [current].SetActive (false);
			} else { 
				target = TouristsPickupsEGYPT2 [current+1].transform;
				TouristsPickupsEGYPT2 [current+1].SetActive (true);
				TouristsPickupsEGYPT2 [current].SetActive (false);
			}
		} else if (PlayerPrefs.GetInt ("City", 0) == 2) {
			if (PlayerPrefs.GetInt ("LevelLondon") == 1) {
				target = TouristsPickupsLONDON1 [current+1].transform;
				TouristsPickupsLONDON1 [current+1].SetActive (true);
				TouristsPickupsLONDON1 [current].SetActive (false);
			} else {
				target = TouristsPickupsLONDON2 [current+1].transform;
				TouristsPickupsLONDON2 [current+1].SetActive (true);
				TouristsPickupsLONDON2 [current].SetActive (false);
			}
		}
		// Runs after the switch, whichever city and level were chosen.
		busManager.PickTourists ();
	}
}
