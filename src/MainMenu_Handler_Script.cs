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
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
