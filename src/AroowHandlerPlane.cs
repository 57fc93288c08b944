/*
 * Points the guide arrow at one marker that Start switches on; only level 5 of the city in the
 * City key (0 reads LevelParis, 1 LevelEgypt, 2 LevelLondon) sets a target.
 */
using UnityEngine;

public class AroowHandlerPlane : MonoBehaviour
{
	public GameObject arrow;
	public GameObject HeliPointsParis1;
	public GameObject TouristsPickupsLONDON1;
	public GameObject TouristsPickupsEGYPT1;
	[HideInInspector]
    public Transform target;
	void Start()
	{
		if (PlayerPrefs.GetInt ("City", 0) == 0) {
			if (PlayerPrefs.GetInt ("LevelParis") == 5) {
				HeliPointsParis1.SetActive (true);
				target = HeliPointsParis1.transform;
			}
		} else if (PlayerPrefs.GetInt ("City", 0) == 1) {
			if (PlayerPrefs.GetInt ("LevelEgypt") == 5) {
				TouristsPickupsEGYPT1.SetActive (true);
				target = TouristsPickupsEGYPT1.transform;
			}
		} else if (PlayerPrefs.GetInt ("City", 0) == 2) {
			if (PlayerPrefs.GetInt ("LevelLondon") == 5) {
				TouristsPickupsLONDON1.SetActive (true);
				target = TouristsPickupsLONDON1.transform;
			}
		}
	}

	void Update()
	{
		// Runs every frame, so the arrow keeps facing the marker as the vehicle moves.
		arrow.transform.LookAt(target, Vector3.up);
	}
}
