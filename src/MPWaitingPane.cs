/*
 * Shows the wait for an opponent's reply. Show resets to the waiting group, OpponentAccepted or
 * OpponentRejected swaps it for the matching text, and Hide lingers longer after a rejection.
 */
using UnityEngine;
using SoccerBoys.Mobile;

public class MPWaitingPane : MMPane
{
	
// ========================================================
/// SERIALIZED FIELDS
// ========================================================
	public GameObject waitingGroup;
	public GameObject rejectedText;
	public GameObject acceptedText;
	
	/// <summary>
	/// Set by OpponentRejected and cleared by Show; it stretches Hide's fade from 0.3 s to 1 s so
	/// the rejection text stays visible longer.
	/// </summary>
	private bool hasBeenRejected;
	
// ========================================================
/// ON SHOW
// ========================================================
	public override void Show ()
	{
		base.Show ();
		waitingGroup.SetActive (true);
		rejectedText.SetActive (false);
		acceptedText.SetActive (false);
		hasBeenRejected = false;
		iTween.FadeTo (gameObject, iTween.Hash ("alpha", 1f, "time", 0.3f));	
		Invoke ("ShowingFinished", 0.3f);
	}

	public override void Hide ()
	{
		base.Hide ();
		float time = hasBeenRejected ? 1f : 0.3f;
		iTween.FadeTo (gameObject, iTween.Hash ("alpha", 0f, "time", time));	
		Invoke ("HidingFinished", time);
	}
	
	
	
	public void OpponentAccepted()
	{
		waitingGroup.SetActive (false);
		acceptedText.SetActive (true);
		// Alpha is forced to 1 because an earlier fade of this object can leave the text
		// transparent.
		acceptedText.renderer.material.SetAlpha (1f);
	}
	
	public void OpponentRejected()
	{
		waitingGroup.SetActive (false);
		rejectedText.SetActive (true);
		hasBeenRejected = true;
		rejectedText.renderer.material.SetAlpha (1f);
	}
	
	private void CancelConnectionAction()
	{
		control.ConnectionCancelled ();
	}
	
}
