using UnityEngine;

/// <summary>
/// Marks the object whose children are a car's wheels.
/// </summary>
public class ChildrenofWheels : MonoBehaviour
{
}
