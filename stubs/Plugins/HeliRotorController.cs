// Stand-in for the helicopter plug-in: the rotor controller and the key enum the game's scripts name.

using UnityEngine;

/// <summary>Spins its rotor about its own axis by RotarSpeed degrees a second.</summary>
public class HeliRotorController : MonoBehaviour
{
	public float RotarSpeed;

	void Update()
	{
		transform.localRotation = transform.localRotation * Quaternion.Euler(0, RotarSpeed * Time.deltaTime, 0);
	}
}

public enum PressedKeyCode
{
	SpeedUpPressed,
	SpeedDownPressed,
	ForwardPressed,
	BackPressed,
	LeftPressed,
	RightPressed,
	TurnLeftPressed,
	TurnRightPressed,
}
