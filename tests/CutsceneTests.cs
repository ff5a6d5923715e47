/*
 * Tests the end-of-level cutscenes and the showroom scripts by building small scenes and running
 * time forward. The cutscene tests check the camera pivot's heading and the VehicleControl inputs
 * at each stage, and that each cutscene ends by asking for GameOver with its outcome stored under
 * the gameover key.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class CutsceneTests : SceneTest
{
	/// <summary>
	/// T needs a public field named CameraFollowPosition; otherwise GetField returns null and
	/// SetValue throws.
	/// </summary>
	private static (VehicleControl, Transform) Car<T>() where T : MonoBehaviour, new()
	{
		VehicleControl control = new GameObject("Car").AddComponent<VehicleControl>();
		GameObject pivot = Child("CameraFollowPosition", control.gameObject);
		typeof(T).GetField("CameraFollowPosition").SetValue(control.gameObject.AddComponent<T>(), pivot);
		return (control, pivot.transform);
	}

	[Fact]
	public void LevelCompleteTurnsTheCameraDrivesAndStoresLevelcompleteAtSixSeconds()
	{
		(VehicleControl control, Transform pivot) = Car<RobberCarScriptForLevelCompletionAnim>();
		Run(1f);
		Assert.Equal(180f, pivot.localEulerAngles.y);
		Run(Step);
		Assert.Equal(90f, pivot.localEulerAngles.y);
		Run(3f);
		Assert.Equal((180f, 0f), (pivot.localEulerAngles.y, control.minimumAccel));
		Run(1.625f);
		// Throttle 1 makes the stub car gain 20 speed per scaled second.
		Assert.Equal(1f, control.minimumAccel);
		Run(Step);
		Assert.Equal((0f, null), (control.minimumAccel, Application.levelAsked));
		Run(0.25f);
		// By now LoadLevel has cleared the scene and recorded GameOver.
		Assert.Equal(("GameOver", "levelcomplete"), (Application.levelAsked, PlayerPrefs.GetString("gameover")));
	}

	[Fact]
	public void LevelFailSteersBrakesTurnsTheCameraAndStoresLevelfailAtSixSeconds()
	{
		(VehicleControl control, Transform pivot) = Car<ScriptForControlVehicleEndAnim>();
		ScriptForControlVehicleEndAnim script = control.GetComponent<ScriptForControlVehicleEndAnim>();
		(script.Steer2, script.Time1, script.Time2, script.Time3) = (-1f, 1.5f, 1f, 0.5f);
		// The asserted states fit these values counted one after another: steer and throttle come
		// on by 1.5 s, steer becomes -1 with the brake 1 s later, and the throttle goes off 0.5 s
		// after that.
		Run(1.125f);
		Assert.Equal((90f, 0f, 0f), (pivot.localEulerAngles.y, control.steer, control.minimumAccel));
		Run(0.5f);
		Assert.Equal((1f, 1f, false), (control.steer, control.minimumAccel, control.brake));
		Run(1f);
		Assert.Equal((0f, -1f, true, 1f), (pivot.localEulerAngles.y, control.steer, control.brake, control.minimumAccel));
		Run(0.5f);
		Assert.Equal((0f, null), (control.minimumAccel, Application.levelAsked));
		Run(3f);
		Assert.Equal(("GameOver", "levelfail"), (Application.levelAsked, PlayerPrefs.GetString("gameover")));
	}
}

public class ShowroomTests : SceneTest
{
	[Fact]
	public void WheelCollidersAreAddedToEveryWheelThenDisabled()
	{
		WheelsGettingScript script = new GameObject("Wheels").AddComponent<WheelsGettingScript>();
		GameObject[] wheels = Enumerable.Range(0, 4).Select(i => Child("Wheel", script.gameObject)).ToArray();
		script.AddWheelColliders();
		Assert.All(wheels, w => Assert.True(w.GetComponent<WheelCollider>().enabled));
		script.RemoveWheelColliders();
		Assert.All(wheels, w => Assert.False(w.GetComponent<WheelCollider>().enabled));
	}

	[Fact]
	public void HeldRightButtonSavesANumberedScreenshotEachFrameFromTwoAndTheCountLasts()
	{
		Directory.GetFiles(".", "Screenshot*.png").ToList().ForEach(File.Delete);
		// Each visit is a fresh scene. The expected names 2 to 5 show that the count carries on
		// across visits instead of restarting.
		for (int visit = 0; visit < 2; visit++)
		{
			Host.NewScene();
			new GameObject("Camera").AddComponent<ScreenShotsScript>();
			Host.Frame(Step);
			Input.PressMouse(1);
			Run(0.25f);
			Input.ReleaseMouse(1);
			Host.Frame(Step);
		}
		Assert.Equal(new[] { 2, 3, 4, 5 }.Select(n => $"Screenshot{n}.png"), Directory.GetFiles(".", "Screenshot*.png").Select(Path.GetFileName).Order());
	}

	[Fact]
	public void ShowroomCarTurnsAboutZAtRotationValueDegreesASecondWhateverTheFrameRate()
	{
		GameObject car = new GameObject("Car");
		// At 40 degrees a second over 2 s (Run's 1 s plus two half-second frames) the car turns 80
		// degrees, so the turn must scale with deltaTime rather than count frames.
		car.AddComponent<RotateCarScript>().RotationValue = 40;
		Run(1f);
		Host.Frame(0.5f);
		Host.Frame(0.5f);
		Assert.Equal(80f, car.transform.localEulerAngles.z, 3);
	}

	[Fact]
	public void AnimationPlaysLeftAtStart()
	{
		Animation animation = new GameObject("Model").AddComponent<Animation>();
		animation.gameObject.AddComponent<PlayAnimation>();
		Host.Frame(Step);
		Assert.True(animation.IsPlaying("Left"));
	}
}
