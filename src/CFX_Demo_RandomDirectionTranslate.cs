/*
 * Picks a direction once at start from a normalized random vector, masked by axis and offset by
 * baseDir, then moves along it each frame; gravity adds Physics.gravity drift.
 */
using UnityEngine;

public class CFX_Demo_RandomDirectionTranslate : MonoBehaviour
{
	public float speed = 30;
	public Vector3 baseDir = Vector3.zero;
	public Vector3 axis = Vector3.forward;
	public bool gravity;
	
	Vector3 dir;
	
	void Start()
	{
		dir = new Vector3(Random.Range(0f, 360f), Random.Range(0f, 360f), Random.Range(0f, 360f)).normalized;
		dir.Scale(axis);
		dir +=  baseDir;
	}
	
	void Update()
	{
		transform.Translate(dir * speed * Time.deltaTime);
		if (gravity)
			transform.Translate(Physics.gravity * Time.deltaTime);
	}
}
