/*
 * Keeps the camera at its starting horizontal offset from target every frame while holding its
 * starting height fixed.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
	public Transform target;

	private Vector3 offset;

	private Transform tf;

	private float posY;

	private void Awake()
	{
		tf = transform;
		offset = tf.position - target.position;
		posY = tf.position.y;
	}

	private void LateUpdate()
	{
		Vector3 position = target.position + offset;
		position.y = posY;
		tf.position = position;
	}
}
