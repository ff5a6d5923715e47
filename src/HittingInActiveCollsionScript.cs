/*
 * Turns fast impacts on inactive police cars into wreck effects with a brief slow motion, and
 * tracks the distance to the destination and arrival there through static Constants fields that
 * other scripts read.
 */
using System.Collections;
using UnityEngine;

public class HittingInActiveCollsionScript : MonoBehaviour
{
	public float CollisionHitThreshold = 50f;

	private void Start()
	{
	}

	/// <summary>
	/// Only in levels 10 to 12, and only while play continues, the distance to the destination
	/// object is refreshed each frame.
	/// </summary>
	private void Update()
	{
		if (Constants.LevelCount == 10 || Constants.LevelCount == 11 || Constants.LevelCount == 12)
		{
			if (!Constants.isGameOver && !Constants.IsLevelCompleted)
			{
				Constants.DistanceObjectiveValue = Vector3.Distance(base.transform.position, GameObject.FindWithTag("destination").transform.position);
			}
		}
	}

	private void OnCollisionEnter(Collision collision)
	{
		Debug.Log("Collider Name is" + collision.collider.tag);
		// Impacts count only above CollisionHitThreshold, 50 by default, compared with this car's
		// VehicleControl.speed.
		if (base.gameObject.transform.GetComponent<VehicleControl>().speed > this.CollisionHitThreshold)
		{
			// isalreadyhit limits the fire effect, the slow motion and the CarsHitCounter
			// increment to the first fast hit on each police car.
			if (collision.collider.gameObject.tag == "PoliceCarInActive" && !collision.collider.gameObject.transform.GetComponentInParent<VehicleAlreadyHitCheckScript>().isalreadyhit)
			{
				collision.collider.gameObject.transform.GetComponentInParent<VehicleAlreadyHitCheckScript>().onfire();
				Time.timeScale = 0.3f;
				// WaitForSeconds counts scaled time, so at a time scale of 0.3 the 1.5 seconds
				// last about 5 real seconds.
				base.StartCoroutine(this.Wait());
				collision.collider.gameObject.transform.GetComponentInParent<VehicleAlreadyHitCheckScript>().isalreadyhit = true;
				Constants.CarsHitCounter++;
			}
			// Runs on every fast hit, repeats included; once the wheels have been detached, the
			// loop finds no children and adds nothing.
			if (collision.collider.gameObject.tag == "PoliceCarInActive")
			{
				collision.collider.gameObject.transform.GetComponentInParent<VehicleControl>().enabled = false;
				GameObject wheels = collision.collider.gameObject.transform.GetComponentInParent<VehicleControl>().gameObject.GetComponentInChildren<ChildrenofWheels>().gameObject;
				for (int i = wheels.transform.childCount - 1; i >= 0; i--)
				{
					wheels.transform.GetChild(i).gameObject.AddComponent<Rigidbody>().AddForce(base.transform.up * 1000f);
					wheels.transform.GetChild(i).gameObject.GetComponent<Rigidbody>().mass = 10f;
					wheels.transform.GetChild(i).transform.gameObject.AddComponent<BoxCollider>();
					// Each wheel is unparented after it gets its own body, so it flies off on its
					// own. The loop walks from the last child down, so unparenting skips none.
					wheels.transform.GetChild(i).transform.SetParent(null);
				}
				Debug.Log("Coming Inside Police Car Inactive Check................");
				Rigidbody policeCarBody = collision.collider.gameObject.transform.GetComponentInParent<Rigidbody>();
				policeCarBody.mass = 300f;
				policeCarBody.AddForce(base.transform.up * 100000f);
			}
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		Debug.Log("Name Of Collider is" + other.collider.gameObject.tag);
		// Arrival is only recorded before the level is marked completed.
		if (other.collider.gameObject.tag == "destination" && !Constants.IsLevelCompleted)
		{
			Constants.isdestination = true;
		}
	}

	private IEnumerator Wait()
	{
		yield return new WaitForSeconds(1.5f);
		Time.timeScale = 1f;
	}
}
