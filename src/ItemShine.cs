/*
 * Loops a shader sweep: the coroutine ramps the material's _Progress from 0 toward 1 over
 * shineTime seconds, resets it to 0, then schedules StartShining after 0.9 s, which restarts the
 * sweep only while parentObj is active.
 */
using UnityEngine;
using System.Collections;

public class ItemShine : MonoBehaviour {

	public float shineTime;
	public bool stop; 
	public GameObject parentObj;

	// Use this for initialization
	void Awake () {
		if( !stop ) {
		StartCoroutine("StartShiningCoroutine");
		}
	}
	
	public void StartShining() {
		if( parentObj.activeSelf ) {
			StartCoroutine("StartShiningCoroutine");
		}
	}
	
	public void StopShining() {
		// Cancels the pending restart so the loop cannot resume after the coroutine is stopped.
		CancelInvoke("StartShining");
		StopAllCoroutines();
	}
	
	IEnumerator StartShiningCoroutine() {
		float timePassed = 0;
		while( timePassed < shineTime ) {
			renderer.material.SetFloat( "_Progress", timePassed / shineTime );
			timePassed += Time.deltaTime;
			yield return null;
		}
		renderer. material.SetFloat( "_Progress", 0 );
		if( !stop ) {
			Invoke ( "StartShining", 0.9f );
		}
	}
}
