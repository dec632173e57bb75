/*
 * Touch-down invokes the MMControl method whose name is stored in methodToCall.
 */
using UnityEngine;

public class MMButton : MonoBehaviour {

	public MMControl control;
	public string methodToCall;
	
	void OnTouchDown() {
		control.Invoke( methodToCall, 0.0F );
	}
}
