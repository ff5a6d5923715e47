using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh scene, fresh PlayerPrefs, time scale 1 and fresh Constants.</summary>
public abstract class SceneTest
{
	protected const float Step = 0.125f;

	protected SceneTest()
	{
		Host.NewScene();
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		Application.platform = RuntimePlatform.LinuxPlayer;
		Application.openedURL = null;
		Advertisement.shown = 0;
		AndroidJavaObject.calls.Clear();
		Constants.LevelCount = 1;
		Constants.isGameOver = Constants.IsLevelCompleted = Constants.isdestination = Constants.isGamePaused = false;
		Constants.CarsHitCounter = Constants.SnakeSelection = 0;
	}

	protected static void Run(float seconds)
	{
		for (float t = 0f; t < seconds; t += Step)
		{
			Host.Frame(Step);
		}
	}

	protected static GameObject Child(string name, GameObject parent)
	{
		GameObject child = new GameObject(name);
		child.transform.SetParent(parent.transform);
		return child;
	}

	protected static GameObject Button(string tag, float y)
	{
		GameObject button = new GameObject(tag) { tag = tag };
		button.transform.position = new Vector3(0f, y, 0f);
		button.AddComponent<BoxCollider>().size = new Vector3(100f, 50f, 1f);
		return button;
	}

	/// <summary>A click at (x, y): the button goes down in one frame and up in the next.</summary>
	protected static void Click(float x, float y)
	{
		Input.mousePosition = new Vector3(x, y, 0f);
		Input.PressMouse(0);
		Host.Frame(Step);
		Input.ReleaseMouse(0);
		Host.Frame(Step);
	}
}
