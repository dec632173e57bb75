/*
 * Passes a touch-down to the named method on the assigned UIControl.
 */
using UnityEngine;

public class MenuButton : MonoBehaviour
{	
	public UIControl control;
	
	public string methodToCall;
	
	void OnTouchDown ()
	{
		control.Invoke(methodToCall, 0);
	}
}
