/*
 * Each frame, turns this car's VehicleControl, NavmeshScript and NavMeshAgent on while the
 * selected car from GameControllerScript.Cars is closer than Range, and off otherwise.
 */
using UnityEngine;

public class TurningPoliceCarInAction : MonoBehaviour {
	private GameObject TargetCar;public float Range;
	private float Dist;
	// Use this for initialization
	void Start () {
		TargetCar=GameObject.Find("GameController").GetComponent<GameControllerScript>().Cars[Constants.SnakeSelection];
	}
	
	// Update is called once per frame
	void Update () {
		Dist=Vector3.Distance(gameObject.transform.position,TargetCar.transform.position);
		// The comparison is strict, so a distance exactly equal to Range counts as out of range.
		// The components are set every frame, not only when the state changes.
		if(Dist<Range)
		{
			gameObject.GetComponent<VehicleControl>().minimumAccel=0.01f;
			gameObject.GetComponent<VehicleControl>().active=true;
			gameObject.GetComponent<NavmeshScript>().enabled=true;
			gameObject.GetComponent<NavMeshAgent>().enabled=true;

		}
		else{
			gameObject.GetComponent<VehicleControl>().minimumAccel=0f;
			gameObject.GetComponent<VehicleControl>().active=false;
			gameObject.GetComponent<NavmeshScript>().enabled=false;
			gameObject.GetComponent<NavMeshAgent>().enabled=false;
		}


	}
}
