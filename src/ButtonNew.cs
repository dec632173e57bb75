/*
 * When the mouse is pressed over this object's collider, calls the method named in methodToCall on
 * the assigned control component.
 */
using UnityEngine;


public class ButtonNew : MonoBehaviour {
    public MonoBehaviour control; // this variable must be declared this way if we want to use objects as scripts as well, otherwise all scripts would fail to be invoked
    public string methodToCall;
    // when this component is attached to any GameObject, there will be able to assign and store the script that we want
    // in the Inspector this variable will look like a field

    void OnMouseDown(){

            // Invoke looks the method up by name, so methodToCall must exactly match a method on
            // control.
            control.Invoke(methodToCall, 0            );
    }
}
