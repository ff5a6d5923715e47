/*
 * Starts the Left clip on this object's Animation component at startup.
 */
using UnityEngine;

public class PlayAnimation : MonoBehaviour
{
	private void Start()
	{
		base.gameObject.GetComponent<Animation>().Play("Left");
	}

	private void Update()
	{
	}
}
