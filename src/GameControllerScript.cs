/*
 * Holds an array of car objects, assigned from outside the script.
 */
using UnityEngine;

public class GameControllerScript : MonoBehaviour
{
	public GameObject[] Cars;
}
