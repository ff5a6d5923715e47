// Small replacement, written from its callers, for the camera follow script: each frame it keeps
// its camera distance behind its target.
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	public Transform target;

	public float distance = 10f;

	private void Update()
	{
		if (target != null)
		{
			transform.position = target.position - target.forward * distance;
		}
	}
}
