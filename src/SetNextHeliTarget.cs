/*
 * Any collider entering advances the helicopter arrow from this waypoint's current index.
 */
using UnityEngine;

public class SetNextHeliTarget : MonoBehaviour {
	public ArrowHandlerForHeli HeliArrow;
	public int current;
	void OnTriggerEnter(Collider other)
	{
		Debug.Log ("asdasdasdasd");
		HeliArrow.UpdateNextTarget (current);
	}
}
