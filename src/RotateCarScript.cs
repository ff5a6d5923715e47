/*
 * Spins this object about its local z axis at RotationValue degrees per second.
 */
using UnityEngine;

public class RotateCarScript : MonoBehaviour
{
	public int RotationValue;

	private void Start()
	{
	}

	private void Update()
	{
		base.transform.Rotate(0f, 0f, this.RotationValue * Time.deltaTime);
	}
}
