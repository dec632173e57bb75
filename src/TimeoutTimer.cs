/*
 * Shows a countdown digit. Each Tick activates the timer, tints the digit from red toward yellow
 * and pops it in from 1.8 times its size. Toggle hides it and stops its animation.
 */
using UnityEngine;

public class TimeoutTimer : MonoBehaviour {
	public TextMesh timerTM;
	public Material timerMat;
	
	Transform timerTransform;
	Vector3 initialScale;
	Color yellow = new Color(1f, 1f, 0f);
	Vector3 fromScale;

	void Awake() {
		timerTransform = timerTM.transform;
		initialScale = timerTransform.localScale;
		// The starting scale is 1.8 times the resting scale, precomputed once for every Tick.
		fromScale = 1.8f * initialScale;
	}

	void Start () {
	}

	public void Toggle(bool enable) {
		gameObject.SetActive(enable);

		if(enable)
			timerTransform.localScale = initialScale;
		else
			iTween.Stop(timerTM.gameObject);
	}

	public void Tick(int count) {
		Toggle(true);

		// Count 1 is pure red; count 6 gives t 0.5, orange. Lerp clamps, so counts of 11 or more
		// are pure yellow.
		timerMat.color = Color.Lerp(Color.red, yellow, (count-1) * 0.1f);
		timerTM.text = count.ToString();
		iTween.ScaleFrom(timerTM.gameObject, fromScale, 0.6f);
	}
}
