/*
 * Keeps this object 350 units above the active vehicle, chosen once in Start by TransportMode: 0
 * bus, 1 plane, 2 helicopter.
 */
using UnityEngine;

public class followMiniMap : MonoBehaviour {

	public HeliManager heliManager;
	public PlaneManager planeManager;
	public BusManager busManager;
	Transform target;
	int TransportMode;
	void Start () {
		TransportMode = PlayerPrefs.GetInt ("TransportMode", 0);
		if (TransportMode == 0) {
			target = busManager.Bus.transform;
		} else if (TransportMode == 1) {
			target = planeManager.plane.transform;
		} else if (TransportMode == 2) {
			target = heliManager.Heli.transform;
		}
	}
	
	// Update is called once per frame
	void LateUpdate () {
		// LateUpdate runs after every Update, so this uses the vehicle's position for the current
		// frame.
		transform.position = new Vector3 (target.position.x, target.position.y + 350, target.position.z);
	}
}
