/*
 * Mode selection: Show slides the label and the two mode panels to their local positions while
 * back fades in, and Hide moves them away. Picking a mode sets control.mpMode and the next step.
 */
using UnityEngine;
using SoccerBoys.Mobile;

public class MPModePickPane : MMPane
{
	
// ========================================================
/// SERIALIZED FIELDS
// ========================================================
	public GameObject penaltyPane;
	public GameObject timeAttackPane;
	public GameObject label;
	public GameObject back;
	
	public override void Show (string nextAction, string previousAction, string cancelAction)
	{
		base.Show (nextAction, previousAction, cancelAction);
		
		iTween.FadeTo (back, 1f, 0.4f);	
		
		iTween.MoveTo (label, iTween.Hash ("y", 50f, "islocal", true, "time", 0.4f));
		iTween.MoveTo (penaltyPane, iTween.Hash ("x", -60f, "islocal", true, "time", 0.4f));
		iTween.MoveTo (timeAttackPane, iTween.Hash ("x", -20f, "islocal", true, "time", 0.4f));
		Invoke ("ShowingFinished", 0.45f);
	}

	
	public override void Hide ()
	{
		base.Hide ();
		iTween.FadeTo (back, 0f, 0.4f);	
		
		iTween.MoveTo (label, iTween.Hash ("y", 80f, "islocal", true, "time", 0.4f));
		iTween.MoveTo (penaltyPane, iTween.Hash ("x", -150f, "islocal", true, "time", 0.4f));
		iTween.MoveTo (timeAttackPane, iTween.Hash ("x", 70f, "islocal", true, "time", 0.4f));
		Invoke ("HidingFinished", 0.45f);
	}
	
	
	
// ========================================================
/// UI ACTIONS
// ========================================================
	private void PenaltyAction ()
	{
		// Overwrites the nextAction field, replacing whatever was passed to Show; mode 0 goes on
		// to ShowMPStadiums.
		nextAction = "ShowMPStadiums";
		control.mpMode = 0;
		NextAction ();
	}
	private void ChallengeAction ()
	{
		// Mode 1 routes to MPOpenFriendlist instead.
		nextAction = "MPOpenFriendlist";
		control.mpMode = 1;
		NextAction ();
	}
}
