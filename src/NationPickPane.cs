/*
 * Runs the nation-choice menu pane. Show resets the bets and the current selection, sets up the
 * single- or multiplayer extras, reselects the nation played last time and starts the staggered
 * entry tweens. Hide plays those tweens out and resets the pages. A tap arrives through
 * NationPicked, which stores the choice in control.selectedNation and Global.lastPlayedNationNum,
 * marks it on nationPages and dresses the model in that nation's uniform; tapping the same nation
 * again advances through the NextAction declared here. Init must run before Show because it caches
 * the pick array and the model's material.
 */
using UnityEngine;

public class NationPickPane : MMPane
{
	/// <summary>
	/// Taken from nationPages in Init; Show and Hide loop over it to animate every pick.
	/// </summary>
	NationPicker[] nationPicks;
	/// <summary>
	/// Set on each Show; Hide reads it to decide whether poweredBy must be faded out.
	/// </summary>
	public bool isMP;
	
	public GameObject whiteFrame;
	public GameObject barUp;
	public GameObject wholeFrameBG;
	public GameObject barDown;
	public GameObject backCS;
	public GameObject nextButton;
	public GameObject chooseCountryLabel;
	public Material readyMat;
	public Material notReadyMat;
	public GameObject pageIndicators;
	public GameObject poweredBy;
    public GameObject model;
    public Renderer uniformRenderer;
    /// <summary>
    /// Cached from uniformRenderer in Init; Show and DisplayNation change only its mainTexture.
    /// </summary>
    Material modelMat;
    public NationPickPages nationPages;
    public GameObject pickingPagesArrowGroup;
    public TextMesh nationName;

    public NationPickUniformVariantPicker uniformVariantPicker;

    public BetsController betsController;

    Nationality.Variant currentlySelectedUniformVariant;

    /// <summary>
    /// Must run before Show, Hide or DisplayNation, which use nationPicks and modelMat without null
    /// checks.
    /// </summary>
    public override void Init()
    {
        base.Init();

        nationPicks = nationPages.nationPicks;

        modelMat = uniformRenderer.material;
    }


    /// <summary>
    /// multi selects multiplayer, which shows the bets controller and hides the uniform variant
    /// picker; single-player does the reverse.
    /// </summary>
    public void Show(string nextAction, string previousAction, string cancelAction, bool multi)
    {
        base.Show(nextAction, previousAction, cancelAction);

        // Both bets go back to zero on every opening, whether or not the bets controller is shown.
        Global.myBetValue = 0;
        Global.opponentBetValue = 0;

        // Clearing the selection first makes the reselection below take NationPicked's picking
        // branch. With selectedNation at -1, a last-played number such as 3 differs from it, so
        // the nation is stored and displayed instead of triggering NextAction.
        control.selectedNation = -1;
        nationName.text = string.Empty;

        nationPages.PaintForCurrentPage();

        isMP = multi;

        if (isMP)
        {
             iTween.FadeTo(poweredBy, iTween.Hash("alpha", 1.0f, "time", 0.3f, "delay", 0.5f));
            uniformVariantPicker.Toggle(false);
            betsController.gameObject.SetActive(true);
            // The bets button keeps its y and z and slides to local x -12 from 2 s to 2.8 s, in
            // step with the next button.
            iTween.MoveTo(betsController.button, iTween.Hash("position", new Vector3(-12, betsController.button.transform.localPosition.y, 
                betsController.button.transform.localPosition.z), 
                "time", 0.8f, "delay", 2f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
        }
        else
        {
            uniformVariantPicker.Toggle(true);
            betsController.gameObject.SetActive(false);
        }

        // -1 means no nation has been played yet. Otherwise DisplayNation toggles the variant
        // picker by the nation's own alternate uniforms, which overrides the toggle chosen above
        // in either mode.
        if (Global.lastPlayedNationNum != -1)
            NationPicked(Global.lastPlayedNationNum);
        else
        {
            // With nothing to reselect, the model wears a default texture loaded from Resources
            // and the name label stays empty.
            modelMat.mainTexture =  Resources.Load("Textures/OtherUniforms/jibe_diffuse") as Texture2D;
        }

        //transitions
		iTween.ScaleTo(whiteFrame, iTween.Hash("scale", new Vector3(48f, 48f, 4f), 
			"time", 1f, "delay", 0.2f, "easetype", "easeOutCirc"));

		iTween.FadeTo(pageIndicators, iTween.Hash("alpha", 1f, 
			"time", 0.3f, "delay", 1.2f));
		
		iTween.FadeTo(pickingPagesArrowGroup, iTween.Hash("alpha", 1f, 
			"time", 0.3f, "delay", 1.2f));


        // Picks grow in with a 0.05 s stagger per index, so pick 0 starts at 0 s and pick 4 at 0.2
        // s. Each pick is depainted now and runs RefreshLockStatus by name 1.5 s later.
        for (int i = 0; i < nationPicks.Length; i++)
        {
            nationPicks[i].Depaint();
            iTween.ScaleTo(nationPicks[i].gameObject, iTween.Hash("scale", new Vector3(5.0909f, 5.0909f, 5.0909f),
                 "time", 1f, "delay", 0.05f * i, "easetype", "easeOutBack"));
            nationPicks[i].Invoke("RefreshLockStatus", 1.5f);
        }

        iTween.MoveTo(barUp, iTween.Hash("position", new Vector3(-15.98917f, 63.2833f, 381.4921f),
             "time", 0.6f, "delay", 0.2f));
        iTween.FadeTo(barUp, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 0.7f));
        iTween.ScaleTo(wholeFrameBG, iTween.Hash("scale", new Vector3(41.9f, 59.04487f, 6.536619f), "time", 0.8f, "delay", 1.2f, "easetype", "easeOutBack"));
        iTween.FadeTo(barDown, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 1.2f));
        iTween.MoveTo(barDown, iTween.Hash("y", 2.02f, "time", 0.8f, "delay", 1.2f, "easetype", "easeOutBack"));
        iTween.FadeTo(nationName.gameObject, iTween.Hash("alpha", 1.0f, 
            "time", 0.5f, "delay", 1.2f));
        iTween.FadeTo(model, iTween.Hash("alpha", 1.0f, "time", 0.5f, "delay", 1.2f));
        iTween.FadeTo(chooseCountryLabel, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 1.2f));
        iTween.FadeTo(backCS, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 1.2f));
        iTween.FadeTo(uniformVariantPicker.gameObject, iTween.Hash("alpha", 1.0f, "time", 0.5f, "delay", 1.2f));

        iTween.MoveTo(nextButton, iTween.Hash("position", new Vector3(-12, nextButton.transform.localPosition.y, 
            nextButton.transform.localPosition.z), 
            "time", 0.8f, "delay", 2f, "easetype", "easeOutBack", "islocal", true));

        // ShowingFinished is invoked by name at 1.8 s, before the next and bets buttons finish
        // their slides at 2.8 s.
        Invoke("ShowingFinished", 1.8f);
	}

	/// <summary>
	/// Reverses Show: bars, frames and labels fade or shrink, both buttons slide out to local x 30,
	/// and the bets controller and pages are reset before any tween starts.
	/// </summary>
	public override void Hide()
	{
		base.Hide();
      
        betsController.Hide();

        nationPages.Reset();
		
        // Only multiplayer faded poweredBy in, so only multiplayer fades it out.
        if (isMP)
            iTween.FadeTo(poweredBy, iTween.Hash("alpha", 0.0f, "time", 0.3f));

        // transitions
        iTween.FadeTo(backCS, iTween.Hash("alpha", 0, "time", 0.5f));
        iTween.FadeTo(chooseCountryLabel, iTween.Hash("alpha", 0, "time", 0.5f));
        iTween.FadeTo(model.gameObject, iTween.Hash("alpha", 0.0f, "time", 0.5f));
        iTween.FadeTo(nationName.gameObject, iTween.Hash("alpha", 0.0f, "time", 0.5f));
        iTween.FadeTo(uniformVariantPicker.gameObject, iTween.Hash("alpha", 0.0f, "time", 0.5f));
        iTween.FadeTo(barDown, iTween.Hash("alpha", 0, "time", 0.5f));
        iTween.MoveTo(barDown, iTween.Hash("y", 63.34f, "time", 0.8f, "easetype", iTween.EaseType.easeInBack));
        iTween.ScaleTo(wholeFrameBG, iTween.Hash("scale", new Vector3(41.9f, 0f, 6.536619f), "time", 0.8f, "easetype", iTween.EaseType.easeInBack));

        iTween.MoveTo(betsController.button, iTween.Hash("position", new Vector3(30, betsController.button.transform.localPosition.y, 
            betsController.button.transform.localPosition.z), 
            "time", 0.8f, "easetype", iTween.EaseType.easeInBack, "islocal", true));

		iTween.MoveTo(nextButton, iTween.Hash("position", new Vector3(30, nextButton.transform.localPosition.y, 
			nextButton.transform.localPosition.z), "time", 0.8f, 
			"easetype", "easeInBack", "islocal", true));

        iTween.MoveTo(barUp, iTween.Hash("position", new Vector3(-73.25362f, 63.2833f, 381.4921f),
             "time", 0.6f, "delay", 1f));
        iTween.FadeTo(barUp, iTween.Hash("alpha", 0, "time", 0.5f, "delay", 0.5f));
        // k counts up while i counts down, so the last pick shrinks first at 0.3 s and pick 0
        // shrinks last. With 10 picks, pick 0 starts at 0.3 + 0.05 × 9 = 0.75 s.
        int k = 0;
        for (int i = nationPicks.Length-1; i >= 0; i--)
        {
			iTween.ScaleTo(nationPicks[i].gameObject, iTween.Hash("scale", new Vector3(0, 0, 0), 
                "time", 0.5f, "delay", 0.3f + 0.05f * (k++), "easetype", "easeInBack"));
        }
		
		iTween.FadeTo(pageIndicators, iTween.Hash("alpha", 0.0f, 
			"time", 0.3f, "delay", 1f));
		
		iTween.FadeTo(pickingPagesArrowGroup, iTween.Hash("alpha", 0.0f, 
			"time", 0.3f, "delay", 1f));
		
		iTween.ScaleTo(whiteFrame, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 0.5f, "delay", 1.3f, "easetype", "easeOutCirc"));

		// HidingFinished fires at 1.8 s, just as the white frame's shrink ends (1.3 s delay + 0.5
		// s).
		Invoke("HidingFinished", 1.8f);
	}

    /// <summary>
    /// Handles both a tapped pick and Show's reselection of the last-played nation.
    /// </summary>
    public void NationPicked(int nationNum)
    {
        // A repeat tap on the selected nation goes to the NextAction declared below, which
        // advances only when selectedNation is not -1.
        if (nationNum == control.selectedNation)
        {
            // user re-pressed the button which is currently selected, move on by pressing 'next'
            NextAction();
        }
        else
        {
            // pick the nation
            control.selectedNation = nationNum;
            nationPages.SetPlayerNation(nationNum);
            DisplayNation(nationNum);
            // Remembered so the next Show reselects this nation.
            Global.lastPlayedNationNum = nationNum;
        }
    }

    // Next moves on only once a nation is picked (none is on a first start, when no nation was played before).
    new void NextAction()
    {
        // Because 'new' hides the base method rather than overriding it, only calls made through
        // this class, such as the one in NationPicked, get this check.
        if (control.selectedNation != -1)
            base.NextAction();
    }

    /// <summary>
    /// nationNum must be a valid index into Global.nations. RefreshNationDisplay checks for -1
    /// before calling; NationPickedByNum does not.
    /// </summary>
    public void DisplayNation(int nationNum)
    {

        Nationality selNat = Global.nations[nationNum];
        
        if (selNat.hasAlternateUniforms)
        {
            uniformVariantPicker.Toggle(true);
            // The picker's current variant is written onto the nation before its uniform texture
            // is fetched below.
            selNat.uniformVariant = uniformVariantPicker.currentVariant;
        }
        else
        {
            uniformVariantPicker.Toggle(false);
        }

        nationName.text = selNat.name;

        // set cloth material
        modelMat.mainTexture = selNat.GetUniformTexture();

    }

    /// <summary>
    /// Repaints the model for the current selection, and does nothing while no nation is picked.
    /// </summary>
    public void RefreshNationDisplay()
    {
        if (control.selectedNation != -1)
            DisplayNation(control.selectedNation);
    }

    /// <summary>
    /// Displays a nation without the repeat check. It neither reads nor sets
    /// control.selectedNation, and it never calls NextAction.
    /// </summary>
    public void NationPickedByNum(int nationNum)
    {
        nationPages.SetPlayerNation(nationNum);
        DisplayNation(nationNum);
        Global.lastPlayedNationNum = nationNum;
    }

    /// <summary>
    /// Marks the opponent's nation on the pages only; the model and name label keep showing the
    /// player's nation.
    /// </summary>
    public void OpponentNationPicked(int nationNum)
    {
        nationPages.SetOpponentNation(nationNum);
    }

    /// <summary>
    /// Called when the variant changes, so the model's texture follows the new variant.
    /// </summary>
    public void UniformVariantSwitched()
    {
        RefreshNationDisplay();
    }

    public void PageUp()
    {
        nationPages.PageUp();
    }


    public void PageDown()
    {
        nationPages.PageDown();
    }

    #region iOS Fixes

    void OnApplicationPause(bool paused)
    {
    }

    #endregion

    /// <summary>
    /// Cancel is ignored until isReadyForAction is true and cancelAction is set. The named method
    /// then runs on control through Invoke with zero delay.
    /// </summary>
    public override void CancelAction()
    {
        if (isReadyForAction)
            if (cancelAction != null)
                control.Invoke(cancelAction, 0f);
    }

}
