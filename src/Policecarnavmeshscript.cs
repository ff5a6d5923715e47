/*
 * Drives a police car through a fixed list of waypoints with a NavMesh agent while a second camera
 * swings around and pulls back; after the last waypoint the agent stops and the camera zooms in.
 */
using UnityEngine;

public class Policecarnavmeshscript : MonoBehaviour
{
	public GameObject[] targets;

	public NavMeshAgent mNavMeshAgent;

	private int targetIndex;

	private float dist;

	public GameObject MainCam;

	public Camera SecondCam;

	public GameObject PoliceCars;

	public GameObject FollowPosition;

	private float followpositionrotation;

	private bool iscamerrotationenable;

	private void Start()
	{
		this.mNavMeshAgent = base.GetComponent<NavMeshAgent>();
		this.mNavMeshAgent.destination = this.targets[this.targetIndex].transform.position;
	}

	private void Update()
	{
		// The pivot turns 0.5 degrees per frame until its local yaw reaches 175, then, once the
		// route is over, keeps turning without limit.
		if (this.FollowPosition.transform.localEulerAngles.y < 175f || this.iscamerrotationenable)
		{
			this.FollowPosition.transform.Rotate(0f, 0.5f, 0f);
		}
		if (this.SecondCam.GetComponent<SmoothFollow>().distance < 30f)
		{
			this.SecondCam.GetComponent<SmoothFollow>().distance += 0.15f;
		}
		if (this.mNavMeshAgent.enabled)
		{
			if (this.targetIndex < this.targets.Length)
			{
				this.dist = Vector3.Distance(this.targets[this.targetIndex].transform.position, base.transform.position);
			}
			// Coming within 2 units advances the index; with three targets, arriving at the third
			// makes the index 3, which disables the agent.
			if (this.dist < 2f)
			{
				if (this.targetIndex < this.targets.Length)
				{
					this.targetIndex++;
				}
				if (this.targetIndex < this.targets.Length)
				{
					this.mNavMeshAgent.destination = this.targets[this.targetIndex].transform.position;
				}
				if (this.targetIndex == this.targets.Length)
				{
					Debug.Log("NAVIGATION FINISHED. RESET.");
					this.mNavMeshAgent.enabled = false;
				}
			}
		}
		else
		{
			if (this.SecondCam.camera.fieldOfView > 20f)
			{
				this.SecondCam.camera.fieldOfView -= 0.8f;
			}
			this.iscamerrotationenable = true;
		}
	}
}
