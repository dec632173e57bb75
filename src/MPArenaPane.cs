/*
 * Fades the whole pane object in on Show and out on Hide over 0.5 s, invoking ShowingFinished or
 * HidingFinished 0.1 s after the fade ends.
 */
using UnityEngine;
using SoccerBoys.Mobile;

public class MPArenaPane : MMPane
{
	
// ========================================================
/// ON SHOW
// ========================================================
	public override void Show (string nextAction, string previousAction, string cancelAction)
	{
		base.Show (nextAction, previousAction, cancelAction);		
		iTween.FadeTo (gameObject, 1f, 0.5f);	
		Invoke ("ShowingFinished", 0.6f);
	}

	public override void Hide ()
	{
		base.Hide ();		
		iTween.FadeTo (gameObject, 0f, 0.5f);	
		Invoke ("HidingFinished", 0.6f);
	}
	
	
	private void GetArenaAction()
	{
	}
	
	
}
