/*
 * Holds the right_high_catch clip frozen and poses it each frame at time rawr.
 */
using UnityEngine;

public class AnimSet : MonoBehaviour
{
	public float rawr;
	
	void Awake ()
	{
		animation ["right_high_catch"].speed = 0f;
		
		animation.Play();
	}
	
	void Update()
	{
		animation ["right_high_catch"].time = rawr;
	}
}
