/*
 * A touch-down invokes LevelController's NextLevel by name with no delay.
 */
using UnityEngine;

public class SPNextLevel : MonoBehaviour {

	public LevelController control;

	private void OnTouchDown() {
		control.Invoke("NextLevel", 0);
	}
}
