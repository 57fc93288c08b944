using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts down from the level's time limit while running and shows the time left; at zero it stops
/// and fails the level through GameManager.LevelFailed_TimeOver.
/// </summary>
public class stopWatch : MonoBehaviour {

	public GameManager gameManager;
	public Text TimeText;
	public float TimeLimit = 180;
	float TimeLeft;
	bool isRunning;
	public void StartStopWatch () {
		TimeLeft = TimeLimit;
		isRunning = true;
	}
	public void PauseStopWatch () {
		isRunning = false;
	}
	/// <summary>
	/// Runs again only while time is left, so a watch that never started or ran out stays stopped.
	/// </summary>
	public void ResumeStopWatch () {
		isRunning = TimeLeft > 0;
	}
	void Update () {
		if (!isRunning) {
			return;
		}
		TimeLeft = Mathf.Max (0, TimeLeft - Time.deltaTime);
		TimeText.text = (int)TimeLeft / 60 + ":" + ((int)TimeLeft % 60).ToString ("00");
		if (TimeLeft == 0) {
			isRunning = false;
			gameManager.LevelFailed_TimeOver ();
		}
	}
}
