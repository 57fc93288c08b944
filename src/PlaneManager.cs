using UnityEngine;

/// <summary>
/// Holds the plane of the plane mode, set in the Inspector.
/// </summary>
public class PlaneManager : MonoBehaviour {

	public GameObject plane;
}
