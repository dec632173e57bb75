/*
 * Counts down effectDuration from each enable. On the frame the counter reaches zero, it stops the
 * particle system and its children and disables any CFX_Demo_Translate. Re-enabling the object
 * restarts the count.
 */
using UnityEngine;

// Only functional with looped effects!
// Stops particle(s) after effectDuration and disables CFX_Demo_Translate, if attached.

[RequireComponent(typeof(ParticleSystem))] // Only add this script with particle emitters!
public class CFX_AutoStopLoopedEffect : MonoBehaviour {

	public float effectDuration = 2.5f; // Effect duration in seconds
	private float d;

	void OnEnable(){
		d = effectDuration;
	}

	void Update () {
		// After firing, d stays at or below zero, so the stop runs only once per enable; an
		// effectDuration of zero or less never stops the effect.
		if(d > 0f){ // Decrease counter for effectDuration
			d -= Time.deltaTime;

			if(d <= 0f){ // Stop effect after effectDuration
				particleSystem.Stop(true);

				// Disable CFX_Demo_Translate, if attached
				CFX_Demo_Translate demoTranslate = this.gameObject.GetComponent<CFX_Demo_Translate>();
				if(demoTranslate != null) demoTranslate.enabled = false;
			}
		}
	}
}
