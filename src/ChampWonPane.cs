/*
 * Plays the victory scene for the player's nation. The cup drops in, and a white flash covers the
 * reveal of the player, flag ball and texts; Hide then sends those pieces away.
 */
using UnityEngine;
using SoccerBoys.Mobile;

public class ChampWonPane : MMPane
{
	
// ========================================================
/// SERIALIZED FIELDS
// ========================================================
	public GameObject cup;
	public GameObject bg;
	public Transform winnerNationBall;
	public GameObject player;
	public Material winnerUniform;
	public GameObject texts;
	public GameObject back;
	

	
	public override void Show (string nextAction, string previousAction, string cancelAction)
	{
		base.Show (nextAction, previousAction, cancelAction);
		// Requires Global.championship to be set; the winner shown is always the player's nation.
		Nationality winner = Global.championship.playerNation;
		winnerNationBall.renderer.material.mainTexture = winner.GetFlagTexture ();
		winnerNationBall.SetEulerY (winner.displayRotation);
		// winnerUniform is a material asset changed directly, so every renderer using it shows the
		// new uniform.
		winnerUniform.mainTexture = winner.GetUniformTexture ();
		
		iTween.MoveTo (cup, iTween.Hash ("y", -9f, "time", 3f, "easetype", iTween.EaseType.easeOutQuad, "islocal", true));
		
		iTween.ColorTo (bg, iTween.Hash ("color", Color.white, "delay", 2.9f, "time", 0.2f));
		iTween.FadeTo (bg, iTween.Hash ("alpha", 0f, "delay", 3.15f, "time", 0.5f));
		iTween.FadeTo (back,  iTween.Hash ("alpha", 1f, "delay", 3.5f, "time", 0.2f));
		// bg turns white from 2.9 s to 3.1 s, Flashed reveals the scene at 3.1 s and the white
		// fades from 3.15 s; ShowingFinished waits for back to finish fading in at 3.7 s.
		Invoke ("Flashed", 3.1f);
		Invoke ("ShowingFinished", 3.7f);
	}
	
	
	private void Flashed()
	{
		player.SetActive (true);
		winnerNationBall.gameObject.SetActive (true);
		texts.SetActive (true);
	}
	
	public override void Hide ()
	{
		base.Hide ();
		iTween.MoveTo (cup, iTween.Hash ("y", -80f, "time", 1f, "islocal", true));
		iTween.MoveBy (player, iTween.Hash ("x", 100f, "time", 1f, "islocal", true));
		iTween.MoveBy (texts, iTween.Hash ("x", 100f, "time", 1f, "islocal", true));
		iTween.MoveBy (winnerNationBall.gameObject, iTween.Hash ("z", 80f, "time", 1f, "islocal", true));
		
		iTween.FadeTo (back, 0f, 0.5f);
		Invoke ("HidingFinished", 1.1f);
	}
}
