/*
 * Makes a NavMesh agent chase a follow target, and lets the chase be paused for two seconds with
 * gravity on after a hit.
 */
using System.Collections;
using UnityEngine;

public class NavmeshScript : MonoBehaviour
{
	public Transform FollowPosition;

	public NavMeshAgent mNavMeshAgent;

	public bool CollidedWithPoliceCar;

	private void Start()
	{
	}

	private void Update()
	{
		if (this.mNavMeshAgent.enabled)
		{
			Debug.Log("following position");
			base.GetComponent<NavMeshAgent>().destination = this.FollowPosition.transform.position;
		}
	}

	/// <summary>
	/// Wait undoes this after 2 scaled seconds, setting speed and acceleration to 10 rather than to
	/// their earlier values, and turning gravity off again.
	/// </summary>
	public void PoliceCarAgentSuspension()
	{
		Debug.Log("in police car agent suspension");
		base.gameObject.GetComponent<Rigidbody>().useGravity = true;
		this.mNavMeshAgent.enabled = false;
		this.mNavMeshAgent.speed = 0f;
		this.mNavMeshAgent.acceleration = 0f;
		base.StartCoroutine(this.Wait());
	}

	private IEnumerator Wait()
	{
		yield return new WaitForSeconds(2f);
		this.mNavMeshAgent.enabled = true;
		this.mNavMeshAgent.speed = 10f;
		this.mNavMeshAgent.acceleration = 10f;
		base.gameObject.GetComponent<Rigidbody>().useGravity = false;
	}
}
