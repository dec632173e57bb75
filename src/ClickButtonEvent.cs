/*
 * A component with a pointer-click handler and a private click method, both with empty bodies.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class ClickButtonEvent : MonoBehaviour {

   
    // Use this for initialization
    void Start () {
	
	}
	
	public void OnPointerClick(PointerEventData e)
    {

    }

    private void TaskOnClick()    {

  
    }
}
