/*
 * Lets the player choose between loading the stored championship and starting a new one. Show
 * displays the stored player nation's flag and name when Global.championship exists and fades in
 * the prompt and back button; the two actions hand off to control.
 */
using UnityEngine;
using SoccerBoys.Mobile;

public class ChampLoadPane : MMPane
{
	
	
// ========================================================
/// SERIALIZED FIELDS
// ========================================================
	public Renderer nationFlagRenderer;
	public TextMesh nationName;
	public GameObject prompt;
	public GameObject backButton;
	
	
	
// ========================================================
/// ON INIT
// ========================================================
	public override void Init ()
	{
		base.Init ();
	}


// ========================================================
/// ON SHOW
// ========================================================
	public override void Show (string nextAction, string previousAction, string cancelAction)
	{
		base.Show (nextAction, previousAction, cancelAction);
		
		// With no championship, the flag and name keep whatever they last showed.
		if (Global.championship != null) {
			Nationality nat = Global.championship.playerNation;
			nationFlagRenderer.material.mainTexture = nat.GetFlagTexture ();
			nationFlagRenderer.transform.SetEulerY (nat.displayRotation);
			nationName.text = nat.name;		
		}
		
		
		iTween.FadeTo (prompt, 1f, 0.5f);	
		iTween.FadeTo (backButton, 1f, 0.5f);	
		// 0.55 s leaves a small margin after the 0.5 s fades.
		Invoke ("ShowingFinished", 0.55f);
		
	}

	public override void Hide ()
	{
		base.Hide ();
		iTween.FadeTo (prompt, 0f, 0.5f);	
		iTween.FadeTo (backButton, 0f, 0.5f);	
		Invoke ("HidingFinished", 0.55f);
	}



	public void LoadAction ()
	{
		control.LoadChampionship ();
	}



	public void NewAction ()
	{
		control.StartNewChampionship ();
	}
	
}
