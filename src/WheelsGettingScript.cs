using UnityEngine;

public class WheelsGettingScript : MonoBehaviour {

	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void AddWheelColliders()
	{
		// Every direct child gets a collider, and each call adds another.
		for (int i=0; i<transform.childCount; i++) {
			transform.GetChild(i).gameObject.AddComponent<WheelCollider>();
		}
		
		
	}
	/// <summary>
	/// Colliders are only disabled, never destroyed.
	/// </summary>
	public void RemoveWheelColliders()
	{
		for (int i=0; i<transform.childCount; i++) {
			transform.GetChild(i).gameObject.GetComponent<WheelCollider>().enabled=false;
		}
				
	}
}
