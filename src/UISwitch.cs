/*
 * Keeps the last started instance in a static field and lets Switch flip the linked UI object on
 * or off.
 */
using UnityEngine;

public class UISwitch : MonoBehaviour {

	public static UISwitch instantiate;
	public GameObject UI;

	// Use this for initialization
	void Start () {
		instantiate = this;
	}

	public void Switch ()
	{
		if(UI.activeSelf){
			UI.SetActive(false);
		}
		else{
			UI.SetActive(true);
		}
	}
}
