/*
 * Sets an integer animator parameter and plays a clip; Init must run first. SetAnim cancels any
 * value queued by SetQueuedAnim, so the queued value cannot overwrite it.
 */
using UnityEngine;

public class CoinFlipAnim : MonoBehaviour
{
	public Animation coinFlipAnim;

	private Animator animator;
    private int animID = Animator.StringToHash("AnimNum");
	private int queuedAnimNum;

	public void Init()
	{
		animator = GetComponent<Animator>();
	}
	
	public void SetAnim(int animNum)
	{		
		CancelInvoke("FireQueuedAnim");
		animator.SetInteger(animID, animNum);
		coinFlipAnim.Play();
	}
	
	public void SetQueuedAnim(int animNum)
	{
		queuedAnimNum = animNum;
		this.Reinvoke("FireQueuedAnim", 1.0f);
	}

	public void FireQueuedAnim()
	{
		animator.SetInteger(animID, queuedAnimNum);
	}
}
