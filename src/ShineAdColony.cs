/*
 * Repeatedly sweeps the material's _Progress value from 1.4 down toward 0 over shineTime, parks it
 * at -0.4, then restarts three seconds later unless stop is set.
 */
using UnityEngine;
using System.Collections;

public class ShineAdColony : MonoBehaviour {
	
	public float shineTime;
	public bool stop;
	public bool started;

	private float val;
	
	public void StartShining()
	{
		StartCoroutine("StartShiningCoroutine");
		
		if(!started)
			started = true;
	}
	
	public void StopShining()
	{
		// This cancels a pending restart and a sweep in progress, and parks the shine.
		CancelInvoke("StartShining");
		StopCoroutine("StartShiningCoroutine");
		renderer.material.SetFloat("_Progress", -0.4f);
	}
	
	private IEnumerator StartShiningCoroutine() {
		float timePassed = 0.0f;
		
		while(timePassed < shineTime)
		{
			// With shineTime 2, at 1 second this gives 1.4 - 0.5 × 1.4 = 0.7.
			val = 1.4f - (timePassed / shineTime) * 1.4f;
			renderer.material.SetFloat("_Progress", val);
			
			timePassed += Time.deltaTime;
			
			yield return null;
		}
		
		renderer.material.SetFloat("_Progress", -0.4f);
		
		if(!stop)
			Invoke("StartShining", 3.0f);
	}
}
