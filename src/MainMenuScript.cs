/*
 * Drives the main menu: Start alternates ads between two providers, seeds PlayerPrefs defaults and
 * builds the Android exit dialog, while Update pulses the play button, maps HUD taps to buttons
 * and handles the back key.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;

public class MainMenuScript : MonoBehaviour
{
	public GameObject PlayButton;

	public GameObject MoreappsButton;

	public Camera HUDCamera;

	public AudioClip clickSound;

	private RaycastHit hit;

	private Ray myRay;

	private bool PlayButtonPressed;

	private AndroidJavaClass exitClass;

	private AndroidJavaObject exitClassObject;

	private void Awake()
	{
	}

	private void Start()
	{
		Debug.Log("player pref value is" + PlayerPrefs.GetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED));
		if (!PlayerPrefs.HasKey("showunityAdd"))
		{
			PlayerPrefs.SetInt("showunityAdd", 0);
		}
		// showsplashadd is written as 1 at the end of every Start and reads 0 when missing, so the
		// first menu visit shows no ad; later visits alternate, since showunityAdd flips from 0
		// (StartApp next) to 1 (Unity video next) and back.
		if (PlayerPrefs.GetInt("showsplashadd") == 1)
		{
			if (PlayerPrefs.GetInt("showunityAdd") == 0)
			{
				PlayerPrefs.SetInt("showunityAdd", 1);
				GameObject.Find("StartAppCaller").GetComponent<StartAppShowScript>().ShowStartAppInterstitial();
			}
			else
			{
				PlayerPrefs.SetInt("showunityAdd", 0);
				GameObject.Find("AddCaller").GetComponent<AddCall>().ShowunityVideo();
			}
		}
		PlayerPrefs.SetInt("showsplashadd", 1);
		if (Application.platform == RuntimePlatform.Android)
		{
			this.exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
			this.exitClassObject = this.exitClass.CallStatic<AndroidJavaObject>("instance");
			this.exitClassObject.Call("CreateExitDialog");
		}
		// Scenes that return here can leave the time scale changed, as the pause layer's home
		// button does not restore it, so it is set back to 1.
		Time.timeScale = 1f;
		if (!PlayerPrefs.HasKey(Constants.PLAYER_PREF_RateUS))
		{
			PlayerPrefs.SetInt(Constants.PLAYER_PREF_RateUS, 0);
		}
		if (!PlayerPrefs.HasKey("Level"))
		{
			PlayerPrefs.SetInt("Level", 1);
		}
		if (!PlayerPrefs.HasKey("mode"))
		{
			PlayerPrefs.SetInt("mode", 1);
		}
		if (!PlayerPrefs.HasKey(Constants.PLAYER_PREF_LEVELS_UNLOCKED))
		{
			PlayerPrefs.SetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED, 1);
			PlayerPrefs.Save();
		}
	}

	private void Update()
	{
		iTween.ScaleTo(this.PlayButton, iTween.Hash(
			"scale",
			new Vector3(1.2f, 1.2f, 1.2f),
			"time",
			0.8f,
			"looptype",
			iTween.LoopType.pingPong
		));
		this.myRay = this.HUDCamera.ScreenPointToRay(Input.mousePosition);
		// A button acts only on the frame the press starts, and only if the ray from the HUD
		// camera through the pointer hits a collider.
		if (Physics.Raycast(this.myRay, out this.hit) && Input.GetMouseButtonDown(0))
		{
			this.buttonsFunction(this.hit);
		}
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				// On Android the back key opens the native exit dialog created in Start and also
				// requests a StartApp interstitial.
				this.exitClassObject.Call("ShowExitDialog");
				GameObject.Find("StartAppCaller").GetComponent<StartAppShowScript>().ShowStartAppInterstitial();
			}
			else if (this.exitClassObject != null)
			{
				this.exitClassObject.Call("ShowExitDialog");
			}
		}
	}

	private void buttonsFunction(RaycastHit mhit)
	{
		Debug.Log("ggggggggggg");
		if (mhit.collider.gameObject == this.PlayButton.gameObject)
		{
			base.gameObject.GetComponent<AudioSource>().PlayOneShot(this.clickSound);
			Application.LoadLevel("CarSelection");
		}
		if (mhit.collider.gameObject == this.MoreappsButton.gameObject)
		{
			base.gameObject.GetComponent<AudioSource>().PlayOneShot(this.clickSound);
			Application.OpenURL(AdNetwork.moreAppsLink());
		}
	}

	/// <summary>
	/// Polls once per frame until a Unity ad is ready, then shows it.
	/// </summary>
	private IEnumerator ShowAdWhenReady()
	{
		while (!Advertisement.isReady())
		{
			yield return null;
		}
		Advertisement.Show();
	}
}
