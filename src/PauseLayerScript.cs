/*
 * Handles the pause menu buttons, each acting when a tap released over it is hit by a HUD-camera
 * ray.
 */
using UnityEngine;

public class PauseLayerScript : MonoBehaviour
{
	public Camera hudCamera;

	private RaycastHit hit;

	private Ray myRay;

	public GameObject PauseLayer;

	public GameObject HUDLayer;

	private void Start()
	{
	}

	private void Update()
	{
		this.myRay = this.hudCamera.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(this.myRay, out this.hit) && Input.GetMouseButtonUp(0))
		{
			if (this.hit.collider.tag == "homebutton")
			{
				// The time scale is not reset here; the main menu's Start sets it back to 1.
				Application.LoadLevel("MainMenu");
			}
			if (this.hit.collider.tag == "resumebutton")
			{
				Time.timeScale = 1f;
				GameObject.FindWithTag("RobberCar").GetComponent<AudioListener>().enabled = true;
				Constants.isGamePaused = false;
				this.PauseLayer.SetActive(false);
				this.HUDLayer.SetActive(true);
			}
			if (this.hit.collider.tag == "retrybuttonss")
			{
				// Time.timeScale persists across scene loads, so it must be restored before the
				// current scene reloads.
				Time.timeScale = 1f;
				Application.LoadLevel(Application.loadedLevel);
			}
		}
	}
}
