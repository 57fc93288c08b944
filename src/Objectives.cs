/*
 * Shows the current level's objective text at scene start; confirming it starts the level through
 * GameManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class Objectives : MonoBehaviour {

	public GameObject ObjectiveDialogue;
	public Text ObjextiveText;
	public string[] ObjectiveTexts;
	public GameManager gameManager;
	void Start () {
		if (PlayerPrefs.GetInt ("City", 0) == 0) {
			// ObjectiveTexts holds London first, then Paris from index 5, then Egypt from index
			// 10. Paris level 1 gives 1+5-1 = 5, and Egypt level 2 gives 11.
			ObjextiveText.text = ObjectiveTexts [PlayerPrefs.GetInt ("LevelParis",1)+5-1];
			ObjectiveDialogue.SetActive (true);
		}else if (PlayerPrefs.GetInt ("City", 0) == 2) {
			ObjextiveText.text = ObjectiveTexts [PlayerPrefs.GetInt ("LevelLondon",1)-1];
			ObjectiveDialogue.SetActive (true);
		}else if (PlayerPrefs.GetInt ("City", 0) == 1) {
			ObjextiveText.text = ObjectiveTexts [PlayerPrefs.GetInt ("LevelEgypt",1)+10-1];
			ObjectiveDialogue.SetActive (true);
		}
	}
	public void ShowObjectiveDialogue()
	{
		ObjectiveDialogue.SetActive (true);
	}
	public void OkObjectiveClicked()
	{
		gameManager.startGame ();
		ObjectiveDialogue.SetActive (false);
	}
}
