using UnityEngine;

/// <summary>
/// Holds references to the main menu, level selection and loading screen panels.
/// </summary>
public class MainMenu_Handler_Script : MonoBehaviour
{

    public GameObject mainMenu;
    public GameObject levelSelection;
    public GameObject loadingScreen;

    // Use this for initialization
    // Next level stores LevelSelection 1, so the menu then opens at level selection.
    void Start()
    {
        if (PlayerPrefs.GetInt("LevelSelection", 0) == 1)
        {
            mainMenu.SetActive(false);
            levelSelection.SetActive(true);
            PlayerPrefs.SetInt("LevelSelection", 0);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
