/*
 * Once Create starts the coroutine, counts simulatedPing seconds down in fixed-update steps and
 * then destroys its own GameObject.
 */
using UnityEngine;
using System.Collections;

public class DelayedMessage : MonoBehaviour
{
	public static float simulatedPing = .3f;
	
	public void Create(byte[] bytes)
	{
		StartCoroutine("Coro");
	}
	
	private IEnumerator Coro()
	{
		float timeLeft = simulatedPing;
		
		while (timeLeft > 0f)
		{
			timeLeft -= Time.fixedDeltaTime;
			yield return new WaitForFixedUpdate();
		}
		
		Pop();
		
		yield return null;
	}
	
	private void Pop()
	{
		Destroy(gameObject);
	}
}
