/*
 * Pulses this renderer's alpha from transparent to opaque and back forever, each half taking
 * glowTime/2 seconds, with each fade's completion callback starting the other.
 */
using UnityEngine;

public class Glow : MonoBehaviour {

	public float glowTime;

	// Use this for initialization
	void Start () {
		renderer.material.color = new Color(1, 1, 1, 0);
		
		FadeIn();
	}

	private void FadeIn() {
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 1.0f, "time", glowTime / 2, "oncompletetarget", gameObject, "oncomplete", "FadeOut"));
	}

	private void FadeOut() {
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 0.0f, "time", glowTime / 2, "oncompletetarget", gameObject, "oncomplete", "FadeIn"));
	}
}
