using UnityEngine;

/// <summary>
/// The tourists who board the bus; BusManager instantiates this prefab at each pickup.
/// </summary>
public class TouristManager : MonoBehaviour {
}
