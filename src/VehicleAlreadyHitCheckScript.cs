/*
 * A per-car hit flag, plus onfire, which activates the assigned fire object.
 */
using UnityEngine;

public class VehicleAlreadyHitCheckScript : MonoBehaviour
{
	public bool isalreadyhit;

	public GameObject FireObject;

	public void onfire()
	{
		this.FireObject.SetActive(true);
	}
}
