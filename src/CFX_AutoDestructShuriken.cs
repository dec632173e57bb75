/*
 * Polls every half second whether the attached particle system and its children are still alive,
 * then deactivates or destroys the object and stops polling.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
	public bool OnlyDeactivate;
	void OnEnable()
	{
		StartCoroutine("CheckIfAlive");
	}
    
	IEnumerator CheckIfAlive ()
	{
		while(true)
			{
				yield return new WaitForSeconds(0.5f);
				if(!particleSystem.IsAlive(true))
				{
					if(OnlyDeactivate)
						this.gameObject.SetActive(false);
					else
						GameObject.Destroy(this.gameObject);
					break;
				}
			}
    }
}
