/*
 * Acts as a parking zone: staying inside fills a bar, and once the bar is full the route arrow
 * advances past this stop.
 */
using UnityEngine;
using UnityEngine.UI;
public class FloorwiseGuidingArrow : MonoBehaviour {
	public ArrowHandlerScript arrowScript;
	public int current;
	public Image ParkingImage;
	bool isParked;
	void OnTriggerEnter(Collider other)
	{
		ParkingImage.gameObject.SetActive (true);
        ParkingImage.fillAmount = 0;
	}
	void OnTriggerStay(Collider other)
	{
		if (ParkingImage.fillAmount < 1) {
			// Added once per physics step: 200 steps fill the bar, about 4 s at the default 0.02 s
			// fixed timestep.
			ParkingImage.fillAmount += 0.005f;
		} else if (!isParked) {
			arrowScript.UpdateNextTarget (current);
			isParked = true;
			ParkingImage.gameObject.SetActive (false);
		}
	}
	void OnTriggerExit(Collider other)
	{
		isParked = false;
		ParkingImage.gameObject.SetActive (false);
	}
}
