// Small replacement, written from its callers, for the vehicle controller package the cars use.
// Each frame, while active and enabled: throttle raises speed, brake brings it down to 0, and the
// car moves ahead along its heading by its speed and turns by steer.
using System;
using UnityEngine;

public class VehicleControl : MonoBehaviour
{
	public float speed;

	public float minimumAccel;

	public float steer;

	public bool brake;

	public bool active = true;

	private void Update()
	{
		if (!active)
		{
			return;
		}
		speed = brake ? Math.Max(0f, speed - 60f * Time.deltaTime) : speed + minimumAccel * 20f * Time.deltaTime;
		transform.Rotate(0f, steer * 45f * Time.deltaTime, 0f);
		transform.position = transform.position + transform.forward * (speed * Time.deltaTime);
	}
}
