/*
 * Spins the object about its local forward axis at 2π divided by duration degrees per second.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {
	public float duration = 100;
	void Update ()
	{
		transform.Rotate(Vector3.forward, (2.0f * Mathf.PI)/duration * Time.deltaTime);
	}
}
