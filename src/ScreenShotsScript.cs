/*
 * Saves a numbered PNG screenshot every frame the right mouse button is held, keeping the counter
 * in PlayerPrefs so numbering carries on across runs.
 */
using UnityEngine;

public class ScreenShotsScript : MonoBehaviour {
	int imagenumber;
	// Use this for initialization
	void Start () {
		if(!PlayerPrefs.HasKey("capturescreenshot"))
		{
			PlayerPrefs.SetInt("capturescreenshot",1);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButton(1))
		{
			print("Screen Shot");
			// The counter is raised before use, so with the initial value 1 the first file is
			// Screenshot2.png.
			PlayerPrefs.SetInt("capturescreenshot",PlayerPrefs.GetInt("capturescreenshot")+1);
			imagenumber = PlayerPrefs.GetInt("capturescreenshot");
			Application.CaptureScreenshot("Screenshot"+imagenumber+".png",4);
		}
	}
}
