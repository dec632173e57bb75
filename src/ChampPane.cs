/*
 * Shows the championship view: Show switches its camera on and fades back and next in over 0.3 s,
 * and Hide fades them out and switches the camera off.
 */
using UnityEngine;
using SoccerBoys.Mobile;

public class ChampPane : MMPane
{

// ========================================================
/// SERIALIZED FIELDS
// ========================================================
	public GameObject back;
	public GameObject next;
	public Camera cam;
	
// ========================================================
/// ON INIT
// ========================================================
	public override void Init ()
	{
		base.Init ();
	}
	
	public override void Show (string nextAction, string previousAction, string cancelAction)
	{
		base.Show (nextAction, previousAction, cancelAction);
		cam.gameObject.SetActive (true);
		
		iTween.FadeTo (back, 1f, 0.3f);	
		iTween.FadeTo (next, 1f, 0.3f);	
		
		Invoke ("ShowingFinished", 0.5f);
	}
	
	public override void Hide ()
	{
		base.Hide ();
		
		iTween.FadeTo (back, 0f, 0.3f);	
		iTween.FadeTo (next, 0f, 0.3f);	
		
		// The camera goes off at the start of Hide, while the buttons are still fading.
		cam.gameObject.SetActive (false);
		Invoke ("HidingFinished", 0.5f);
	}
}
