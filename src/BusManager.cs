/*
 * Sets up one bus level and runs the tourist pickup sequence. Start reads the saved city and level
 * from PlayerPrefs, turns on the matching level object, takes that level's start point and spawns
 * the saved vehicle choice there with driving disabled, then hands the bus to the follow camera.
 * StartGame turns driving on. PickTourists freezes the bus, spawns a tourist manager copy at it,
 * hides the bus UI and runs a timed fade, then restores the UI and driving. Bus is null until
 * Start has run, and every public method except the pause pair reads it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BusManager : MonoBehaviour
{


    public Image CameraFadeIn;
    public RCC_Camera BusCamera;
    /// <summary>
    /// One start point per level, indexed the same way as the matching level array: saved level
    /// number minus one.
    /// </summary>
    public Transform[] StartingPositionsParis, StartingPositionsLondon, StartingPositionsEgypt;
    /// <summary>
    /// Indexed directly by the saved SelectedBus value, whose default is 1, so element 0 is used
    /// only when 0 has been saved explicitly.
    /// </summary>
    public RCC_CarControllerV3[] selectableVehicles;
    public TouristManager touristManager;
    public GameObject[] Levels,LevelsParis,LevelsLondon,LevelsEgypt;
    public GameObject BusCanvas;
    private Transform StartingPosition;
    [HideInInspector]
    public GameObject Bus;
    [HideInInspector]
    private GameObject Tourist;
    private int SelectedBus;
    /// <summary>
    /// Saved city code: 0 picks the Paris arrays, 1 Egypt and 2 London; any other value leaves
    /// StartingPosition unassigned, and SpawnBus then fails reading its position.
    /// </summary>
    private int city;
    private Vector3 BusPosition = new Vector3();
    private Quaternion BusRotation = new Quaternion();

    void Start()
    {
        city = PlayerPrefs.GetInt("City", 0);
        if (city == 0)
        {
            // Saved level numbers are 1-based, e.g. a saved 3 activates LevelsParis[2] and uses
            // StartingPositionsParis[2]; a number above the array length throws.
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
            Debug.Log(PlayerPrefs.GetInt("LevelEgypt")-1);
            LevelsEgypt[PlayerPrefs.GetInt("LevelEgypt", 1) - 1].SetActive(true);
            StartingPosition = StartingPositionsEgypt[PlayerPrefs.GetInt("LevelEgypt", 1) - 1];
        }
        // Must come after the branches above, since SpawnBus reads StartingPosition.
        SpawnBus();
    }

    public void PauseGame()
    {
        BusCanvas.SetActive(false);
    }

    public void ResumeGame()
    {
        BusCanvas.SetActive(true);
    }






    void SpawnBus()
    {

        SelectedBus = PlayerPrefs.GetInt("SelectedBus", 1);
        BusPosition = StartingPosition.position;
        BusRotation = StartingPosition.rotation;

        // The copy is placed one world unit above the start point, keeping the start point's
        // rotation.
        Bus = Instantiate(selectableVehicles[SelectedBus].gameObject, BusPosition + Vector3.up, BusRotation);
        // Driving stays off until StartGame or the end of the pickup sequence turns it on.
        Bus.GetComponent<RCC_CarControllerV3>().canControl = false;
        BusCamera.SetPlayerCar(Bus);
    }

    public void StartGame()
    {
        Bus.GetComponent<RCC_CarControllerV3>().canControl = true;
    }

    public void PickTourists()
    {

        // Driving is off for the whole coroutine: 7 s wait, 1.7 s fade ramp, 1 s hold, 9.7 s in
        // total. Calling this again during that time starts a second sequence and spawns another
        // tourist copy.
        Bus.GetComponent<RCC_CarControllerV3>().canControl = false;
        StartCoroutine(StartEnteringBus());
    }

    IEnumerator StartEnteringBus()
    {
        Tourist = Instantiate(touristManager.gameObject, Bus.transform.position + Vector3.up, Bus.transform.rotation);
        BusCanvas.SetActive(false);
        yield return new WaitForSeconds(7f);
        CameraFadeIn.gameObject.SetActive(true);
        // Alpha rises in 0.025 steps every 0.15 s from 0.05 to 0.3, then every 0.05 s up to 0.4.
        CameraFadeIn.GetComponent<CanvasRenderer>().SetAlpha(0.05f);
        yield return new WaitForSeconds(0.15f);
        CameraFadeIn.GetComponent<CanvasRenderer>().SetAlpha(0.075f);
        yield return new WaitForSeconds(0.15f);
        CameraFadeIn.GetComponent<CanvasRenderer>().SetAlpha(0.1f);
        yield return new WaitForSeconds(0.15f);
        CameraFadeIn.GetComponent<CanvasRenderer>().SetAlpha(0.125f);
        yield return new WaitForSeconds(0.15f);
        CameraFadeIn.GetComponent<CanvasRenderer>().SetAlpha(0.15f);
        yield return new WaitForSeconds(0.15f);
        CameraFadeIn.GetComponent<CanvasRenderer>().SetAlpha(0.175f);
        yield return new WaitForSeconds(0.15f);
        CameraFadeIn.GetComponent<CanvasRenderer>().SetAlpha(0.2f);
        yield return new WaitForSeconds(0.15f);
        CameraFadeIn.GetComponent<CanvasRenderer>().SetAlpha(0.225f);
        yield return new WaitForSeconds(0.15f);
        CameraFadeIn.GetComponent<CanvasRenderer>().SetAlpha(0.25f);
        yield return new WaitForSeconds(0.15f);
        CameraFadeIn.GetComponent<CanvasRenderer>().SetAlpha(0.275f);
        yield return new WaitForSeconds(0.15f);
        CameraFadeIn.GetComponent<CanvasRenderer>().SetAlpha(0.3f);
        yield return new WaitForSeconds(0.05f);
        CameraFadeIn.GetComponent<CanvasRenderer>().SetAlpha(0.325f);
        yield return new WaitForSeconds(0.05f);
        CameraFadeIn.GetComponent<CanvasRenderer>().SetAlpha(0.35f);
        yield return new WaitForSeconds(0.05f);
        CameraFadeIn.GetComponent<CanvasRenderer>().SetAlpha(0.375f);
        yield return new WaitForSeconds(0.05f);
        CameraFadeIn.GetComponent<CanvasRenderer>().SetAlpha(0.4f);
        yield return new WaitForSeconds(1f);
        // The image is left at alpha 0.4, but the next run sets 0.05 before showing anything.
        CameraFadeIn.gameObject.SetActive(false);
        BusCanvas.SetActive(true);

        Bus.GetComponent<RCC_CarControllerV3>().canControl = true;
    }


}
