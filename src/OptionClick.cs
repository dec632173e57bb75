/*
 * A Music or Sound toggle button. On wake it takes its role from its parent object's name, and it
 * shows the off state by setting _Blend to 1 when that setting is disabled. A click flips the
 * global flag.
 */
using UnityEngine;

public class OptionClick : MonoBehaviour {

	public OptionsElementsController optionsElementsController;
	
	public string btnName; // Music or Sound
	
	void Awake()
	{
		if(gameObject.transform.parent.gameObject.name == "Music")
		{
			btnName = "Music";
		}
		
		if(gameObject.transform.parent.gameObject.name == "Sound")
		{
			btnName = "Sound";
		}
		
		if(GlobalController.instantiate.musicEnabled == false && btnName == "Music")
		{
			gameObject.GetComponent<MeshRenderer>().material.SetFloat("_Blend",1.0f);
		}
		
		if(GlobalController.instantiate.soundEnabled == false && btnName == "Sound")
		{
			gameObject.GetComponent<MeshRenderer>().material.SetFloat("_Blend",1.0f);
		}
	}

	void OnMouseDown()
	{
		// ToggleOption returns false while another toggle animation is running, so the global flag
		// never flips without a matching visible change.
		if(!optionsElementsController.ToggleOption(gameObject.GetComponent<MeshRenderer>().material)) return;
		
		if(btnName == "Music")
		{
			GlobalController.instantiate.ChangeMusicEnabled();
		}
		
		if(btnName == "Sound")
		{
			GlobalController.instantiate.ChangeSoundEnabled();
		}
	}
}
