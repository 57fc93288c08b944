// Stand-in for the RCC car controller plug-in: only the members the game's scripts use. It drives no car.

using UnityEngine;

/// <summary>The car controller on each selectable bus.</summary>
public class RCC_CarControllerV3 : MonoBehaviour
{
	public bool canControl = true;
}

/// <summary>The bus camera: it follows the car that it is given.</summary>
public class RCC_Camera : MonoBehaviour
{
	public GameObject playerCar;

	public void SetPlayerCar(GameObject player)
	{
		playerCar = player;
	}
}
