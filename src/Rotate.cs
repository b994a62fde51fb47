/*
 * Spins the object every frame by the rotation vector in degrees per second, scaled by frame time.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{

	public Vector3 rotation;

	void Update ()
	{
		transform.Rotate (rotation * Time.deltaTime);
	}
}
