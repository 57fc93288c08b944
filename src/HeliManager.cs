/*
 * Places the helicopter for the chosen city and level. Start enables that level's object and takes
 * the matching start transform, both at index level minus one. SpawnHeli then moves the helicopter
 * there and wires up the follow camera and the altitude slider.
 */
using UnityEngine;
using UnityEngine.UI;
public class HeliManager : MonoBehaviour
{
    public FollowTargetCamera HeliCamera;

    private Transform StartingPosition;
    public Transform[] StartingPositionsParis;
    public Transform[] StartingPositionsLondon;
    public Transform[] StartingPositionsEgypt;

    public Slider UpDownSlider;
    
    public Heli_Handler_Script HeliCopter;
    private Vector3 HeliPosition = new Vector3();
    private Quaternion HeliRotation = new Quaternion();

    [HideInInspector]
    public GameObject Heli;

    int Level;
    public GameObject[] LevelsParis;
    public GameObject[] LevelsLondon;
    public GameObject[] LevelsEgypt;
    int city;
    void Start()
    {
        Level = PlayerPrefs.GetInt("Level", 1);
        city = PlayerPrefs.GetInt("City", 0);
        if (city == 0)
        {
            // LevelParis defaults to 1, so a missing key selects index 0; the level arrays and the
            // start-position arrays must be kept in the same order.
            LevelsParis[PlayerPrefs.GetInt("LevelParis", 1) - 1].SetActive(true);
            StartingPosition = StartingPositionsParis[PlayerPrefs.GetInt("LevelParis", 1) - 1];
        }
        else if (city == 2)
        {
            LevelsLondon[PlayerPrefs.GetInt("LevelLondon", 1) - 1].SetActive(true);
            StartingPosition = StartingPositionsLondon[PlayerPrefs.GetInt("LevelLondon", 1) - 1];
        }
        else if (city == 1)
        {
            LevelsEgypt[PlayerPrefs.GetInt("LevelEgypt", 1) - 1].SetActive(true);
            StartingPosition = StartingPositionsEgypt[PlayerPrefs.GetInt("LevelEgypt", 1) - 1];
        }
        SpawnHeli();
    }
    void SpawnHeli()
    {
        HeliPosition = StartingPosition.position;
        HeliRotation = StartingPosition.rotation;
        // Heli is public for followMiniMap, which reads it in its own Start, so that read needs
        // this Start to have run first.
        Heli = HeliCopter.gameObject;
        HeliCopter.transform.position = HeliPosition;
        HeliCopter.transform.rotation = HeliRotation;
        // The camera follows the helicopter's first child rather than its root transform.
        HeliCamera.Target = Heli.transform.GetChild(0);

        HeliCamera.isStart = true;

        Heli.GetComponent<Heli_Handler_Script>().UpDownSlider = UpDownSlider;
    }
}
