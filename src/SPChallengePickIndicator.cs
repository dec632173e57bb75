/*
 * Drives a looping touch pulse: each cycle fades and grows the marker over one second, pauses half
 * a second while disabled, then repeats until SetPosition restarts it at a new spot.
 */
using UnityEngine;

/// <summary>
/// This script is used for the indicator that shows the user the position on the screen where they just touched.
/// It scales up and fades out over time.
/// </summary>
public class SPChallengePickIndicator : MonoBehaviour {

	private float time = 1;

	private Vector3 initialScale;
	private Vector3 initialPosition;
	private Transform tf;
	private Material mat;

	public bool delayed;

	/// <summary>
	/// Awake this instance.
	/// This function caches a reference to the transform and material for optimal usage,
	/// and caches the initial position and scale.
	/// It also checks to see if it needs to be delayed, and if so it will turn itself off
	/// and schedule itself to be turned back on.
	/// </summary>
	public void Awake () {
		tf = transform;
		mat = renderer.material;

		initialPosition = tf.position;
		initialScale = tf.localScale;

		if (delayed) {
			enabled = false;
			Invoke ("Enable", 0.75f);
		}
	}

	/// <summary>
	/// This function is called to reset this instance back to its original position.
	/// </summary>
	public void Reset () {
		tf.position = initialPosition;
	}

	/// <summary>
	/// Sets the position of the indicator.
	/// </summary>
	/// <param name="newPos">New position.</param>
	public void SetPosition (Vector3 newPos) {
		tf.SetPositionXY(newPos);
		// Resetting time to 1 and cancelling any pending Enable makes a new touch start a fresh,
		// full pulse at once, even during the delayed start or the pause.
		time = 1;

		CancelInvoke("Enable");
		enabled = true;
	}

	/// <summary>
	/// Enable this instance.
	/// </summary>
	private void Enable () {
		enabled = true;
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () {
		time -= Time.deltaTime;

		if (time < 0)
			time = 0;

		mat.SetAlpha(time);
		// Scale runs from 1x to 2x the cached scale as time falls; at time 0.25 it is 1.75x and
		// the alpha is 0.25.
		tf.localScale = initialScale * (2 - time);

		if (time <= 0) {
			time = 1;
			enabled = false;

			Invoke ("Enable", 0.5f);
		}
	}
}
