/*
 * Draws the championship bracket. On Show it fills fifteen flag slots from the current
 * ChampionshipInfo, then plays a timed iTween build-up of the bars, background and ladder
 * segments; Hide plays the same pieces back in reverse. FillFlags picks which flags appear from
 * the championship phase and passes each slot to PaintFlagball; it may also hide the next button
 * and redirect previousAction. Both animations are fixed schedules of delays, and ShowingFinished
 * and HidingFinished are invoked by name when the last tween ends, so retiming a tween means
 * moving those calls too.
 */
using UnityEngine;
using SoccerBoys.Mobile;

public class ChampLadderPane : MMPane
{


// ========================================================
/// SERIALIZED FIELDS
// ========================================================
	public GameObject backLD;
	public GameObject nextLD;
	public GameObject ladderBarUp;
	public GameObject ladderFinals;
	public GameObject ladderBG;
	public GameObject ladderBarDown;
	/// <summary>
	/// Ladder segments, indexed 0 to 21 by Show and Hide, so at least 22 entries are needed; they
	/// are grouped into waves that share a delay.
	/// </summary>
	public GameObject[] ladders;
	/// <summary>
	/// Flag slots: 0-7 quarter-finalists, 8-11 semi-finalists, 12-13 finalists and 14 the champion,
	/// so at least 15 entries are needed.
	/// </summary>
	public Renderer[] flags;
	/// <summary>
	/// Marker set on the player's quarter-final flag; it stays disabled and inactive from Init
	/// until FillFlags schedules its Enable.
	/// </summary>
	public NationPickIndicator indicator;
	

// ========================================================
/// ON INIT
// ========================================================
	public override void Init ()
	{
		base.Init ();
		indicator.Init ();
		// The indicator starts hidden as a component and as an object; only the Quarter phase in
		// FillFlags schedules it back on.
		indicator.enabled = false;
		indicator.gameObject.SetActive (false);
	}




// ========================================================
/// ON SHOW
// ========================================================
	public override void Show (string nextAction, string previousAction, string cancelAction)
	{
		
		base.Show (nextAction, previousAction, cancelAction);
		
		// Flags are chosen before any tween starts, so slots disabled here stay invisible even
		// though the loop below still scales them.
		FillFlags ();
		
		// BACK AND NEXT
		iTween.FadeTo (backLD, iTween.Hash ("alpha", 1, "time", 0.5f));
		iTween.FadeTo (nextLD, iTween.Hash ("alpha", 1, "time", 0.5f));
		
		//LADDER
		iTween.MoveTo (ladderBarUp, iTween.Hash ("position", new Vector3 (-23.95049f, 60.90917f, 371.3769f), "time", 0.5f));
		iTween.FadeTo (ladderFinals, iTween.Hash ("alpha", 1, "time", 0.5f, "delay", 0.5f));
		
		
		// Background and lower bar share a 0.3 s delay and a 0.8 s easeOutBack, so both end at 1.1
		// s; the lower bar's alpha jumps to 1 in 0.01 s as it starts to move.
		iTween.ScaleTo (ladderBG, iTween.Hash ("scale", new Vector3 (103.5313f, 50.3925f, 0.07668982f), "time", 0.8f, "delay", 0.3f, "easetype", "easeOutBack"));
		iTween.MoveTo (ladderBarDown, iTween.Hash ("position", new Vector3 (-23.95049f, 6.024204f, 371.3769f), "time", 0.8f, "delay", 0.3f, "easetype", "easeOutBack"));
		iTween.FadeTo (ladderBarDown, iTween.Hash ("alpha", 1, "time", 0.01f, "delay", 0.3f));
	
		
		// Segments grow in 0.2 s waves: [0] at 0.5 s, [1] at 0.6, [2,3] at 0.9, [4,5] at 1.1,
		// [6-9] at 1.3, [10-13] at 1.5 and [14-21] at 1.7, each stretching along its long axis.
		iTween.ScaleTo (ladders [0], iTween.Hash ("scale", new Vector3 (1.198188f, 6.932374f, 0.04279244f), "time", 0.2f, "delay", 0.5f, "easetype", "linear"));
		iTween.ScaleTo (ladders [1], iTween.Hash ("scale", new Vector3 (50.28677f, 1.446489f, 0.04254377f), "time", 0.2f, "delay", 0.6f, "easetype", "linear"));
		
		iTween.ScaleTo (ladders [2], iTween.Hash ("scale", new Vector3 (1.370155f, 7.927321f, 0.04893409f), "time", 0.2f, "delay", 0.9f, "easetype", "linear"));
		iTween.ScaleTo (ladders [3], iTween.Hash ("scale", new Vector3 (1.370155f, 7.927321f, 0.04893409f), "time", 0.2f, "delay", 0.9f, "easetype", "linear"));
		
		iTween.ScaleTo (ladders [4], iTween.Hash ("scale", new Vector3 (25.03954f, 1.367346f, 0.04272957f), "time", 0.2f, "delay", 1.1f, "easetype", "linear"));
		iTween.ScaleTo (ladders [5], iTween.Hash ("scale", new Vector3 (25.03954f, 1.367346f, 0.04272957f), "time", 0.2f, "delay", 1.1f, "easetype", "linear"));
		
		
		iTween.ScaleTo (ladders [6], iTween.Hash ("scale", new Vector3 (1.345528f, 8.157261f, 0.04272957f), "time", 0.2f, "delay", 1.3f, "easetype", "linear"));
		iTween.ScaleTo (ladders [7], iTween.Hash ("scale", new Vector3 (1.182749f, 8.110277f, 0.04272957f), "time", 0.2f, "delay", 1.3f, "easetype", "linear"));
		iTween.ScaleTo (ladders [8], iTween.Hash ("scale", new Vector3 (1.368941f, 8.299197f, 0.04272957f), "time", 0.2f, "delay", 1.3f, "easetype", "linear"));
		iTween.ScaleTo (ladders [9], iTween.Hash ("scale", new Vector3 (1.192893f, 8.179844f, 0.04272957f), "time", 0.2f, "delay", 1.3f, "easetype", "linear"));
		iTween.ScaleTo (ladders [10], iTween.Hash ("scale", new Vector3 (14.50612f, 1.219356f, 0.04272957f), "time", 0.2f, "delay", 1.5f, "easetype", "linear"));
		iTween.ScaleTo (ladders [11], iTween.Hash ("scale", new Vector3 (14.50612f, 1.219356f, 0.04272957f), "time", 0.2f, "delay", 1.5f, "easetype", "linear"));
		iTween.ScaleTo (ladders [12], iTween.Hash ("scale", new Vector3 (14.50612f, 1.219356f, 0.04272957f), "time", 0.2f, "delay", 1.5f, "easetype", "linear"));
		iTween.ScaleTo (ladders [13], iTween.Hash ("scale", new Vector3 (14.50612f, 1.219356f, 0.04272957f), "time", 0.2f, "delay", 1.5f, "easetype", "linear"));
		iTween.ScaleTo (ladders [14], iTween.Hash ("scale", new Vector3 (1.051011f, 7.609324f, 0.04272957f), "time", 0.2f, "delay", 1.7f, "easetype", "linear"));
		iTween.ScaleTo (ladders [15], iTween.Hash ("scale", new Vector3 (1.180939f, 7.5074f, 0.04272957f), "time", 0.2f, "delay", 1.7f, "easetype", "linear"));
		iTween.ScaleTo (ladders [16], iTween.Hash ("scale", new Vector3 (1.051011f, 7.609324f, 0.04272957f), "time", 0.2f, "delay", 1.7f, "easetype", "linear"));
		iTween.ScaleTo (ladders [17], iTween.Hash ("scale", new Vector3 (1.180939f, 7.5074f, 0.04272957f), "time", 0.2f, "delay", 1.7f, "easetype", "linear"));
		iTween.ScaleTo (ladders [18], iTween.Hash ("scale", new Vector3 (1.051011f, 7.609324f, 0.04272957f), "time", 0.2f, "delay", 1.7f, "easetype", "linear"));
		iTween.ScaleTo (ladders [19], iTween.Hash ("scale", new Vector3 (1.180939f, 7.5074f, 0.04272957f), "time", 0.2f, "delay", 1.7f, "easetype", "linear"));
		iTween.ScaleTo (ladders [20], iTween.Hash ("scale", new Vector3 (1.051011f, 7.609324f, 0.04272957f), "time", 0.2f, "delay", 1.7f, "easetype", "linear"));
		iTween.ScaleTo (ladders [21], iTween.Hash ("scale", new Vector3 (1.180939f, 7.5074f, 0.04272957f), "time", 0.2f, "delay", 1.7f, "easetype", "linear"));
	
		// Flags pop in with the last wave, from 1.7 s to 1.9 s.
		Vector3 scale = new Vector3 (3.22f, 3.22f, 3.22f);
		foreach (Renderer r in flags) {
			iTween.ScaleTo (r.gameObject, iTween.Hash ("scale", scale, "time", 0.2f, "delay", 1.7f, "easetype", iTween.EaseType.easeOutBack));
		}		
	
		// 1.9 s is the latest tween end (1.7 s delay plus 0.2 s), so ShowingFinished runs only
		// after the last segment and flag finish.
		Invoke ("ShowingFinished", 1.9f);
	}

	public override void Hide ()
	{
		base.Hide ();
		
		// Runs the build-up backwards: flags and segments [14-21] shrink at once, then each
		// earlier wave 0.2 s later, ending with [0] at 1.2 s.
		Vector3 scale = Vector3.zero;
		foreach (Renderer r in flags) {
			iTween.ScaleTo (r.gameObject, iTween.Hash ("scale", scale, "time", 0.2f, "easetype", iTween.EaseType.easeInBack));
		}	

		// Each segment keeps its thickness and goes to zero along its long axis: y for upright
		// pieces, x for crossbars.
		iTween.ScaleTo (ladders [21], iTween.Hash ("scale", new Vector3 (1.051011f, 0f, 0.04272957f), "time", 0.2f, "easetype", "linear"));
		iTween.ScaleTo (ladders [20], iTween.Hash ("scale", new Vector3 (1.180939f, 0f, 0.04272957f), "time", 0.2f, "easetype", "linear"));
		iTween.ScaleTo (ladders [19], iTween.Hash ("scale", new Vector3 (1.051011f, 0f, 0.04272957f), "time", 0.2f, "easetype", "linear"));
		iTween.ScaleTo (ladders [18], iTween.Hash ("scale", new Vector3 (1.180939f, 0f, 0.04272957f), "time", 0.2f, "easetype", "linear"));
		iTween.ScaleTo (ladders [17], iTween.Hash ("scale", new Vector3 (1.051011f, 0f, 0.04272957f), "time", 0.2f, "easetype", "linear"));
		iTween.ScaleTo (ladders [16], iTween.Hash ("scale", new Vector3 (1.180939f, 0f, 0.04272957f), "time", 0.2f, "easetype", "linear"));
		iTween.ScaleTo (ladders [15], iTween.Hash ("scale", new Vector3 (1.051011f, 0f, 0.04272957f), "time", 0.2f, "easetype", "linear"));
		iTween.ScaleTo (ladders [14], iTween.Hash ("scale", new Vector3 (1.180939f, 0f, 0.04272957f), "time", 0.2f, "easetype", "linear"));

		iTween.ScaleTo (ladders [13], iTween.Hash ("scale", new Vector3 (0f, 1.219356f, 0.04272957f), "time", 0.2f, "delay", 0.2f, "easetype", "linear"));
		iTween.ScaleTo (ladders [12], iTween.Hash ("scale", new Vector3 (0f, 1.219356f, 0.04272957f), "time", 0.2f, "delay", 0.2f, "easetype", "linear"));
		iTween.ScaleTo (ladders [11], iTween.Hash ("scale", new Vector3 (0f, 1.219356f, 0.04272957f), "time", 0.2f, "delay", 0.2f, "easetype", "linear"));
		iTween.ScaleTo (ladders [10], iTween.Hash ("scale", new Vector3 (0f, 1.219356f, 0.04272957f), "time", 0.2f, "delay", 0.2f, "easetype", "linear"));
		
		iTween.ScaleTo (ladders [9], iTween.Hash ("scale", new Vector3 (1.345528f, 0f, 0.04272957f), "time", 0.2f, "delay", 0.4f, "easetype", "linear"));
		iTween.ScaleTo (ladders [8], iTween.Hash ("scale", new Vector3 (1.182749f, 0f, 0.04272957f), "time", 0.2f, "delay", 0.4f, "easetype", "linear"));
		iTween.ScaleTo (ladders [7], iTween.Hash ("scale", new Vector3 (1.368941f, 0f, 0.04272957f), "time", 0.2f, "delay", 0.4f, "easetype", "linear"));
		iTween.ScaleTo (ladders [6], iTween.Hash ("scale", new Vector3 (1.192893f, 0f, 0.04272957f), "time", 0.2f, "delay", 0.4f, "easetype", "linear"));

		iTween.ScaleTo (ladders [5], iTween.Hash ("scale", new Vector3 (0f, 1.367346f, 0.04272957f), "time", 0.2f, "delay", 0.6f, "easetype", "linear"));
		iTween.ScaleTo (ladders [4], iTween.Hash ("scale", new Vector3 (0f, 1.367346f, 0.04272957f), "time", 0.2f, "delay", 0.6f, "easetype", "linear"));

		iTween.ScaleTo (ladders [3], iTween.Hash ("scale", new Vector3 (1.370155f, 0f, 0.04893409f), "time", 0.2f, "delay", 0.8f, "easetype", "linear"));
		iTween.ScaleTo (ladders [2], iTween.Hash ("scale", new Vector3 (1.370155f, 0f, 0.04893409f), "time", 0.2f, "delay", 0.8f, "easetype", "linear"));

		iTween.ScaleTo (ladders [1], iTween.Hash ("scale", new Vector3 (0f, 1.446489f, 0.04254377f), "time", 0.2f, "delay", 1f, "easetype", "linear"));
		iTween.ScaleTo (ladders [0], iTween.Hash ("scale", new Vector3 (1.198188f, 0f, 0.04279244f), "time", 0.2f, "delay", 1.2f, "easetype", "linear"));
		

		
		// At 1.4 s, when segment [0] is gone, the lower bar returns to the top bar's height and
		// vanishes in 0.01 s, while the background collapses in y over 0.4 s.
		iTween.MoveTo (ladderBarDown, iTween.Hash ("position", new Vector3 (-23.95049f, 60.90917f, 371.3769f), "time", 0.8f, "delay", 1.4f, "easetype", "easeOutBack"));
		iTween.FadeTo (ladderBarDown, iTween.Hash ("alpha", 0, "time", 0.01f, "delay", 1.4f));
		
		iTween.ScaleTo (ladderBG, iTween.Hash ("scale", new Vector3 (103.5313f, 0f, 0.07668982f), "time", 0.4f, "delay", 1.4f, "easetype", "easeInBack"));
		iTween.FadeTo (ladderFinals, iTween.Hash ("alpha", 0, "time", 0.5f, "delay", 1.6f));
		
		
		// Top bar, back and next leave last, from 2.1 s to 2.6 s, which is when HidingFinished is
		// invoked.
		iTween.MoveTo (ladderBarUp, iTween.Hash ("position", new Vector3 (-178.4023f, 60.90917f, 371.3769f), "time", 0.5f, "delay", 2.1f));
		iTween.FadeTo (backLD, iTween.Hash ("alpha", 0, "time", 0.5f, "delay", 2.1f));
		iTween.FadeTo (nextLD, iTween.Hash ("alpha", 0, "time", 0.5f, "delay", 2.1f));
		
		Invoke ("HidingFinished", 2.6f);

	}
	
	


	/// <summary>
	/// Paints the bracket from Global.championship, or from Global.NewChampionship(0) when none
	/// exists. Each phase repaints every earlier round as well, then hides the slots of rounds not
	/// yet reached.
	/// </summary>
	void FillFlags ()
	{
		ChampionshipInfo c;
		if (Global.championship == null) {
			c = Global.NewChampionship (0);
		} else {
			c = Global.championship;
		}
		
		// Turned back on at every show because the Finished phase switches it off.
		nextLD.SetActive (true);

		switch (c.phase) {
		case ChampionshipInfo.ChampionshipPhase.Quarter:
			Nationality[] nations = c.quarter;
			//paint Quarter
			for (int i = 0; i < 8; i++) {
				PaintFlagball (i, nations [i]);
				// Only the Quarter phase marks the player's flag; the indicator's Enable runs 2 s
				// later, just after the 1.9 s build-up.
				if (nations [i] == c.playerNation) {
					indicator.SetPosition (flags [i].transform.position);
					indicator.Invoke ("Enable", 2f);	
				}
			}
			//desactivate remainder
			for (int i = 8; i<flags.Length; i++) {
				// A disabled renderer hides a slot whose round has no teams yet; PaintFlagball
				// turns it back on later.
				flags [i].enabled = false;
			}
			break;

		case ChampionshipInfo.ChampionshipPhase.Semi:
			nations = c.quarter;
			//paint Quarter
			for (int i = 0; i < 8; i++) {
				PaintFlagball (i, nations [i]);
			}
			//paint Semi
			nations = c.semi;
			for (int i = 8; i < 12; i++) {
				// Semi slot i takes semi[i - 8], so slot 8 shows semi[0] and slot 11 shows
				// semi[3].
				PaintFlagball (i, nations [i - 8]);
			}
			//desactivate remainder
			for (int i = 12; i<flags.Length; i++) {
				flags [i].enabled = false;
			}
			break;

		case ChampionshipInfo.ChampionshipPhase.Final:
			nations = c.quarter;
			//paint Quarter
			for (int i = 0; i < 8; i++) {
				PaintFlagball (i, nations [i]);
			}
			//paint Semi
			nations = c.semi;
			for (int i = 8; i < 12; i++) {
				PaintFlagball (i, nations [i - 8]);
			}
			//paint Final
			nations = c.final;
			// Final slots 12 and 13 take final[0] and final[1]; only the champion slot 14 stays
			// hidden in this phase.
			for (int i = 12; i < 14; i++) {
				PaintFlagball (i, nations [i - 12]);
			}
			//desactivate remainder
			flags [14].enabled = false;
			break;

		case ChampionshipInfo.ChampionshipPhase.Finished:
			nations = c.quarter;
			//paint Quarter
			for (int i = 0; i < 8; i++) {
				PaintFlagball (i, nations [i]);
			}
			//paint Semi
			nations = c.semi;
			for (int i = 8; i < 12; i++) {
				PaintFlagball (i, nations [i - 8]);
			}
			//paint Final
			nations = c.final;
			for (int i = 12; i < 14; i++) {
				PaintFlagball (i, nations [i - 12]);
			}
			//paint Winner
			PaintFlagball (14, c.champWinner);
			// Once a champion is known, next is hidden, the back route points at
			// EraseChampAndShowMain, and any pending Invoke of NextAction is cancelled. The field
			// is written after base.Show, so it replaces the previousAction value that was passed
			// to Show.
			nextLD.SetActive (false);
			previousAction = "EraseChampAndShowMain";
			CancelInvoke ("NextAction");
			break;
		}
	}



	/// <summary>
	/// Puts the nation's flag texture on slot flagNum, applies its displayRotation through
	/// SetEulerY and re-enables a renderer hidden by an earlier FillFlags. Reading
	/// Renderer.material gives that renderer its own material instance, so one slot's texture does
	/// not spread to others.
	/// </summary>
	private void PaintFlagball (int flagNum, Nationality nation)
	{
		Renderer rend = flags [flagNum];
		rend.material.mainTexture = nation.GetFlagTexture ();
		rend.transform.SetEulerY (nation.displayRotation);
		rend.enabled = true;
	}
}
