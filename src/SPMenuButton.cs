/*
 * A touch-down calls the SPUIControl method named by methodToCall, immediately.
 */
using UnityEngine;

public class SPMenuButton : MonoBehaviour {

	public SPUIControl control;
	

	public string methodToCall;
	
	private void OnTouchDown() {
		control.Invoke(methodToCall, 0f);
	}
}
