/*
 * Reports completion to GameManager on the first trigger entry only; isCompleted blocks repeats.
 */
using UnityEngine;

public class GameComplete : MonoBehaviour {

	public GameManager gameManager;
	bool isCompleted;
	void OnTriggerEnter(Collider other)
	{
		if (!isCompleted) {
			isCompleted = true;
			gameManager.LevelCompleted ();
		}
	}
}
