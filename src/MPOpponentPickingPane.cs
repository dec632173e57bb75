/*
 * Fades the whole pane object in on Show and out on Hide over 0.4 s, each finishing call invoked
 * 0.05 s after its fade.
 */
using UnityEngine;
using SoccerBoys.Mobile;

public class MPOpponentPickingPane : MMPane
{
	
// ========================================================
/// ON SHOW
// ========================================================

	public override void Show (string nextAction, string previousAction, string cancelAction)
	{
		base.Show (nextAction, previousAction, cancelAction);
		iTween.FadeTo (gameObject, 1f, 0.4f);	
		Invoke ("ShowingFinished", 0.45f);
	}

	public override void Hide ()
	{
		base.Hide ();
		iTween.FadeTo (gameObject, 0f, 0.4f);	
		Invoke ("HidingFinished", 0.45f);
	}
	
}
