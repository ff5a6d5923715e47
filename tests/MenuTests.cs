/*
 * Tests the main menu and the pause layer on scenes built by hand. Menu wires MainMenuScript to
 * two buttons, a camera on the menu object, an audio source and the ad callers, then runs one
 * frame so Start has run. Because the camera sits at the origin, a screen point becomes the ray
 * origin unchanged.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests : SceneTest
{
	/// <summary>The MainMenu scene: Play at (0, 0), More apps at (0, -100).</summary>
	private static MainMenuScript Menu()
	{
		new GameObject("StartAppCaller").AddComponent<StartAppShowScript>();
		new GameObject("AddCaller").AddComponent<AddCall>();
		GameObject menu = new GameObject("MainMenu");
		menu.AddComponent<AudioSource>();
		MainMenuScript script = menu.AddComponent<MainMenuScript>();
		script.HUDCamera = menu.AddComponent<Camera>();
		script.PlayButton = Button("Play", 0f);
		script.MoreappsButton = Button("MoreApps", -100f);
		script.clickSound = new AudioClip();
		Host.Frame(Step);
		return script;
	}

	/// <summary>
	/// The StartApp count belongs to the current scene's StartAppCaller, so it restarts with each
	/// visit. Advertisement.shown is static and accumulates. Within one test, (1, 0) then (0, 1)
	/// therefore means the second visit showed an interstitial and the third a Unity video.
	/// </summary>
	private static (int, int) Ads() => (GameObject.Find("StartAppCaller").GetComponent<StartAppShowScript>().interstitialsShown, Advertisement.shown);

	[Fact]
	public void FirstVisitWritesDefaultsWithNoAdThenVisitsAlternateAdsAndKeepProgress()
	{
		// The menu must reset a leftover scale such as 0.3 back to 1.
		Time.timeScale = 0.3f;
		Menu();
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal((1, 1, 1, true), (PlayerPrefs.GetInt("Level"), PlayerPrefs.GetInt("mode"), PlayerPrefs.GetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED), PlayerPrefs.HasKey(Constants.PLAYER_PREF_RateUS)));
		Assert.Equal((0, 0), Ads());
		// Level 5 must survive the next visit, so the defaults do not overwrite existing progress.
		PlayerPrefs.SetInt("Level", 5);
		Host.NewScene();
		Menu();
		Assert.Equal((1, 0), Ads());
		Assert.Equal(5, PlayerPrefs.GetInt("Level"));
		Host.NewScene();
		Menu();
		Assert.Equal((0, 1), Ads());
	}

	[Fact]
	public void PlayButtonPulsesAndItsClickPlaysTheSoundAndLoadsCarSelectionWhileAClickBesideDoesNothing()
	{
		MainMenuScript menu = Menu();
		// The stub iTween ping-pongs localScale between its start and target, so these two samples
		// fall at different points of the pulse.
		Run(0.5f);
		Assert.Equal(1.125f, menu.PlayButton.transform.localScale.x, 3);
		Run(1f);
		Assert.Equal(1.025f, menu.PlayButton.transform.localScale.y, 3);
		// The click at (200, -50) must miss every button: nothing loads and no sound plays. The
		// click at (40, 20) must hit Play.
		Click(200f, -50f);
		Assert.Null(Application.levelAsked);
		Assert.Null(menu.GetComponent<AudioSource>().playedClip);
		Click(40f, 20f);
		Assert.Same(menu.clickSound, menu.GetComponent<AudioSource>().playedClip);
		Assert.Equal("CarSelection", Application.levelAsked);
	}

	[Fact]
	public void MoreAppsClickOpensTheAdNetworksAddress()
	{
		Menu();
		Click(0f, -110f);
		Assert.Equal(AdNetwork.moreAppsLink(), Application.openedURL);
	}

	[Fact]
	public void OnAndroidTheExitDialogIsCreatedAtStartAndEscapeShowsItWithAnInterstitial()
	{
		Application.platform = RuntimePlatform.Android;
		Menu();
		// The stub records every CallStatic and Call name in one static list, so Start must make
		// exactly these two calls, in this order.
		Assert.Equal(new[] { "instance", "CreateExitDialog" }, AndroidJavaObject.calls);
		// ReleaseKey marks Escape until EndFrame, so GetKeyUp is true only during the next frame's
		// Updates.
		Input.ReleaseKey(KeyCode.Escape);
		Host.Frame(Step);
		Assert.Equal("ShowExitDialog", AndroidJavaObject.calls[2]);
		Assert.Equal((1, 0), Ads());
	}

	[Fact]
	public void PauseLayerResumesGoesHomeAndRetries()
	{
		// Builds a fresh paused scene each time: time scale 0, pause layer shown, HUD layer
		// hidden, and home, resume and retry buttons at y 0, 100 and 200.
		PauseLayerScript Paused()
		{
			Host.NewScene();
			PauseLayerScript pause = new GameObject("PauseLayer").AddComponent<PauseLayerScript>();
			pause.PauseLayer = pause.gameObject;
			pause.HUDLayer = new GameObject("HUDLayer");
			pause.HUDLayer.SetActive(false);
			pause.hudCamera = new GameObject("HUDCamera").AddComponent<Camera>();
			Button("homebutton", 0f);
			Button("resumebutton", 100f);
			Button("retrybuttonss", 200f);
			Time.timeScale = 0f;
			return pause;
		}
		PauseLayerScript paused = Paused();
		// The robber is tagged RobberCar and its listener starts disabled, so resume must find it
		// and turn it on.
		AudioListener listener = new GameObject("RobberCar") { tag = "RobberCar" }.AddComponent<AudioListener>();
		listener.enabled = false;
		Constants.isGamePaused = true;
		Click(0f, 100f);
		Assert.Equal((1f, true, false, false, true), (Time.timeScale, listener.enabled, Constants.isGamePaused, paused.PauseLayer.activeSelf, paused.HUDLayer.activeSelf));
		Paused();
		Click(0f, 0f);
		Assert.Equal("MainMenu", Application.levelAsked);
		Paused();
		// With loadedLevel at 3, retry must ask for index 3 through the int overload and restore
		// time scale 1.
		Application.loadedLevel = 3;
		Click(0f, 200f);
		Assert.Equal((3, 1f), (Application.levelAsked, Time.timeScale));
	}
}
