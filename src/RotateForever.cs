/*
 * Rotates this object by speed in degrees every frame, so the turn rate depends on the frame rate.
 */
using UnityEngine;

public class RotateForever : MonoBehaviour {


	public Vector3 speed;
	private Transform tf;
	

	// Use this for initialization
	void Awake () {
		tf = transform;
	}

	void Update () {	
		tf.Rotate(speed);
	}
}
