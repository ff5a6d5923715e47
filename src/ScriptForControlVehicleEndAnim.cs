/*
 * Plays a scripted level-fail scene: in parallel it steers and brakes the car, turns the camera
 * pivot, and after 6 seconds stores levelfail and loads the GameOver scene.
 */
using System.Collections;
using UnityEngine;

public class ScriptForControlVehicleEndAnim : MonoBehaviour
{
	public GameObject CameraFollowPosition;

	public float Steer2;

	public float Time1 = 2.3f;

	public float Time2 = 0.3f;

	public float Time3 = 0.3f;

	public float Steer1 = 1f;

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
	/// With the default timings the car steers by Steer1 with acceleration forced to 1 at 2.3
	/// seconds, switches to Steer2 and brakes at 2.6, and stops accelerating at 2.9; if Time1 +
	/// Time2 + Time3 exceeds 6, the scene changes before this finishes.
	/// </summary>
	private IEnumerator Wait()
	{
		yield return new WaitForSeconds(this.Time1);
		base.gameObject.GetComponent<VehicleControl>().steer = this.Steer1;
		base.gameObject.GetComponent<VehicleControl>().minimumAccel = 1f;
		yield return new WaitForSeconds(this.Time2);
		base.gameObject.GetComponent<VehicleControl>().steer = this.Steer2;
		base.gameObject.GetComponent<VehicleControl>().brake = true;
		base.gameObject.GetComponent<VehicleControl>().minimumAccel = 1f;
		yield return new WaitForSeconds(this.Time3);
		base.gameObject.GetComponent<VehicleControl>().minimumAccel = 0f;
	}

	/// <summary>
	/// The pivot faces backward, turns sideways at 1 second and faces forward at 2.
	/// </summary>
	private IEnumerator CameraRotation()
	{
		yield return new WaitForSeconds(1f);
		this.CameraFollowPosition.transform.localEulerAngles = new Vector3(0f, 90f, 0f);
		yield return new WaitForSeconds(1f);
		this.CameraFollowPosition.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
	}

	private IEnumerator LoadLevelOver()
	{
		yield return new WaitForSeconds(6f);
		PlayerPrefs.SetString("gameover", "levelfail");
		Application.LoadLevel("GameOver");
	}
}
