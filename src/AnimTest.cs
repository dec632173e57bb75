/*
 * Starts keeper_start_possition, then each frame overwrites its time with animTime, scrubbing the
 * pose by hand.
 */
using UnityEngine;

public class AnimTest : MonoBehaviour
{
	private Animation anim;
	public float animTime;
	
	void Awake()
	{
		anim = GetComponent<Animation>();
	}
	
	void Start ()
	{
		anim.Play("keeper_start_possition");
	}
	
	void Update ()
	{
		anim["keeper_start_possition"].time = animTime;
	}
}
