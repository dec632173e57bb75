/*
 * On enable, turns off emission on all child particle systems, then one frame later turns it back
 * on and restarts each system with Play.
 */
using UnityEngine;
using System.Collections;

public class CFX_ShurikenThreadFix : MonoBehaviour
{
	private ParticleSystem[] systems;
	
	void OnEnable()
	{
		systems = GetComponentsInChildren<ParticleSystem>();
		foreach (ParticleSystem p in systems)
			p.enableEmission = false;
		
		StartCoroutine("WaitFrame");
	}
	
	IEnumerator WaitFrame()
	{
		yield return null;
		
		foreach (ParticleSystem p in systems)
		{
			p.enableEmission = true;
			p.Play(); //force-restart particle systems in case duration curve is present
		}
	}
}
