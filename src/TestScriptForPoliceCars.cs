/*
 * Plays a timed steer, accelerate and brake sequence once on this object's VehicleControl, from a
 * coroutine started in Start.
 */
using UnityEngine;
using System.Collections;

public class TestScriptForPoliceCars : MonoBehaviour {
	public float SteerValue;
	// Use this for initialization
	void Start () {
		StartCoroutine (Wait ());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// The delays add up. With the defaults, steering starts at 3.1 s, braking at 3.4 s and the
	/// acceleration reset at 3.7 s.
	/// </summary>
	public float time1=3.1f;
	public float time2=0.3f;
	public float time3=0.3f;
	IEnumerator Wait() {
		
		yield return new WaitForSeconds (time1);
		gameObject.GetComponent<VehicleControl>().steer=SteerValue;
		gameObject.GetComponent<VehicleControl>().minimumAccel=1f;
		yield return new WaitForSeconds (time2);
		gameObject.GetComponent<VehicleControl>().brake=true;
		yield return new WaitForSeconds (time3);
		gameObject.GetComponent<VehicleControl>().minimumAccel=0f;
	}
}
