/*
 * Grows the object to scaleFactor times its starting scale and shrinks it back, each half taking
 * pulseFreq seconds after a 0.5 s pause. The cycle repeats until stop is set or StopPulsing runs.
 */
using UnityEngine;
using System.Collections;

public class ItemPulse : MonoBehaviour 
{
	public float scaleFactor;
	public float pulseFreq;
	public bool stop;

	public GameObject parentObj;

	private Vector3 originScale;
	private Vector3 pulseScale;

	private void Awake()
	{
		originScale = transform.localScale;
		// With scaleFactor 1.2 and a starting scale of 1, the object pulses up to 1.2.
		pulseScale = originScale * scaleFactor;

		if(!stop)
		{
			StartCoroutine ("StartPulsingCoroutine");
		}
	}

	public void StartPulsing()
	{
		// Restarts only when parentObj is set and active, or when the object is named
		// "GoldIndicator"; && binds tighter than ||.
		if(parentObj != null && parentObj.activeSelf || transform.name.Equals("GoldIndicator"))
		{
			StartCoroutine ("StartPulsingCoroutine");
		}
	}

	public void StopPulsing()
	{
		CancelInvoke("StartPulsing");
		// Cancels both the pending restart and the cycle now running.
		StopAllCoroutines();
	}

	private IEnumerator StartPulsingCoroutine()
	{
		yield return new WaitForSeconds(0.5f);
		
		//When object expands
		float timePassed = 0f;
		while(timePassed < pulseFreq)
		{
			transform.localScale = Vector3.Lerp(originScale, pulseScale, timePassed / pulseFreq);
			timePassed += Time.deltaTime;	
			yield return null;
		}		
		
		//When object contracts to origin scale
		timePassed = 0f;
		while(timePassed < pulseFreq)
		{
			transform.localScale = Vector3.Lerp(pulseScale, originScale, timePassed / pulseFreq);
			timePassed += Time.deltaTime;	
			yield return null;
		}

		//"Infinite loop", starting the coroutine over and over again..
		if(!stop)
		{
			// Each cycle ends by scheduling StartPulsing, which checks the parent condition again
			// before starting a fresh coroutine.
			Invoke("StartPulsing", 0);		
		}
	}
}
