/*
 * Fades to night when an object named Collider enters this trigger, and back to day when it
 * leaves.
 */
using UnityEngine;

public class EnterExitParis : MonoBehaviour {

	public DayNightChanger dayNightManager;
	void OnTriggerEnter(Collider other)
	{
		if(other.name == "Collider")
		{
			dayNightManager.ChangeToNight();
		}
	}
	void OnTriggerExit(Collider other)
	{
		if(other.name == "Collider")
		{
			dayNightManager.ChangeToDay();
		}
	}
}
