using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Switches skybox and directional light between a day look and a night look, either at once or
/// behind a timed screen dim.
/// </summary>
public class DayNightChanger : MonoBehaviour
{
	public Material NightSkybox;
	public Material DaySkybox;
	public Image CameraFadeIn;
	public Light DirectionalLight;
	public int Night_RGB_R = 129;
	void Start()
	{
	}
	void Update()
	{
	}
	public void QuicklyChangeDAy()
	{
		RenderSettings.skybox = DaySkybox;
		DirectionalLight.color = new Color32(208, 229, 136, 255);
		DirectionalLight.intensity = 1;
	}
	/// <summary>
	/// Night preset, the same values Night() applies after its delay; keep the two in step when
	/// changing either.
	/// </summary>
	public void QuicklyChangeNight()
	{
		RenderSettings.skybox = NightSkybox;
		DirectionalLight.color = new Color32(129, 213, 255, 255);
		DirectionalLight.intensity = 0.6f;
	}
	/// <summary>
	/// Both coroutines start together: the lighting swaps after 1.7 seconds while the fade overlay is
	/// at its darkest, hiding the change.
	/// </summary>
	public void ChangeToDay()
	{
		StartCoroutine(Day());
		StartCoroutine(CameraFadeInFadeOut());
	}
	public void ChangeToNight()
	{
		StartCoroutine(Night());
		StartCoroutine(CameraFadeInFadeOut());

	}
	/// <summary>
	/// The 1.7-second wait lines up with the fade: ten 0.15 s steps (1.5 s) plus four 0.05 s steps
	/// (0.2 s) reach the 0.4 peak at 1.7 s.
	/// </summary>
	IEnumerator Night()
	{
		yield return new WaitForSeconds(1.7f);
		RenderSettings.skybox = NightSkybox;
		DirectionalLight.color = new Color32(129, 213, 255, 255);
		DirectionalLight.intensity = 0.6f;
	}
	IEnumerator Day()
	{
		yield return new WaitForSeconds(1.7f);
		RenderSettings.skybox = DaySkybox;
		DirectionalLight.color = new Color32(208, 229, 136, 255);
		DirectionalLight.intensity = 1;
	}
	/// <summary>
	/// Dims the screen in fixed steps rising from 0.05 to 0.4 alpha, then easing back to 0.1 before
	/// the overlay is hidden. It lasts about 3.15 s in total; a second call while one runs will
	/// interleave alpha writes on the same image.
	/// </summary>
	IEnumerator CameraFadeInFadeOut()
	{
		CameraFadeIn.gameObject.SetActive(true);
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
		yield return new WaitForSeconds(0.05f);
		CameraFadeIn.GetComponent<CanvasRenderer>().SetAlpha(0.35f);
		yield return new WaitForSeconds(0.05f);
		CameraFadeIn.GetComponent<CanvasRenderer>().SetAlpha(0.325f);
		yield return new WaitForSeconds(0.15f);
		CameraFadeIn.GetComponent<CanvasRenderer>().SetAlpha(0.3f);
		yield return new WaitForSeconds(0.15f);
		CameraFadeIn.GetComponent<CanvasRenderer>().SetAlpha(0.275f);
		yield return new WaitForSeconds(0.15f);
		CameraFadeIn.GetComponent<CanvasRenderer>().SetAlpha(0.25f);
		yield return new WaitForSeconds(0.15f);
		CameraFadeIn.GetComponent<CanvasRenderer>().SetAlpha(0.225f);
		yield return new WaitForSeconds(0.15f);
		CameraFadeIn.GetComponent<CanvasRenderer>().SetAlpha(0.2f);
		yield return new WaitForSeconds(0.15f);
		CameraFadeIn.GetComponent<CanvasRenderer>().SetAlpha(0.175f);
		yield return new WaitForSeconds(0.15f);
		CameraFadeIn.GetComponent<CanvasRenderer>().SetAlpha(0.15f);
		yield return new WaitForSeconds(0.15f);
		CameraFadeIn.GetComponent<CanvasRenderer>().SetAlpha(0.125f);
		yield return new WaitForSeconds(0.15f);
		CameraFadeIn.GetComponent<CanvasRenderer>().SetAlpha(0.1f);
		CameraFadeIn.gameObject.SetActive(false);
	}
}
