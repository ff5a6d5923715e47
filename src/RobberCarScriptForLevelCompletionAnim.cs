/*
 * Plays a scripted level-complete scene: three coroutines started together briefly accelerate the
 * car, swing the camera pivot, and after 6 seconds store levelcomplete and load the GameOver
 * scene.
 */
using System.Collections;
using UnityEngine;

public class RobberCarScriptForLevelCompletionAnim : MonoBehaviour
{
	public GameObject CameraFollowPosition;

	private void Start()
	{
		this.CameraFollowPosition.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
		base.StartCoroutine(this.Wait());
		base.StartCoroutine(this.CameraRotation());
		base.StartCoroutine(this.LoadLevelOver());
	}

	private void Update()
	{
	}

	/// <summary>
	/// Acceleration is forced to 1 at 5 seconds, written again at 5.3 and cut to 0 at 5.6, shortly
	/// before the scene change at 6.
	/// </summary>
	private IEnumerator Wait()
	{
		yield return new WaitForSeconds(5f);
		base.gameObject.GetComponent<VehicleControl>().minimumAccel = 1f;
		yield return new WaitForSeconds(0.3f);
		base.gameObject.GetComponent<VehicleControl>().minimumAccel = 1f;
		yield return new WaitForSeconds(0.3f);
		base.gameObject.GetComponent<VehicleControl>().minimumAccel = 0f;
	}

	/// <summary>
	/// The pivot faces backward, turns sideways from 1 second, then faces backward again from 4
	/// seconds.
	/// </summary>
	private IEnumerator CameraRotation()
	{
		yield return new WaitForSeconds(1f);
		this.CameraFollowPosition.transform.localEulerAngles = new Vector3(0f, 90f, 0f);
		yield return new WaitForSeconds(1f);
		this.CameraFollowPosition.transform.localEulerAngles = new Vector3(0f, 90f, 0f);
		yield return new WaitForSeconds(2f);
		this.CameraFollowPosition.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
	}

	private IEnumerator LoadLevelOver()
	{
		yield return new WaitForSeconds(6f);
		PlayerPrefs.SetString("gameover", "levelcomplete");
		Application.LoadLevel("GameOver");
	}
}
