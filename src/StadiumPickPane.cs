/*
 * Runs the stadium-choice menu pane. Init restores the stadium stored in control.selectedStadium.
 * Show and Hide animate the balls, bars, frame and preview in and out. StadiumPicked turns a first
 * tap into a selection and a second tap on the same ball into NextAction. The choice lives in
 * control.selectedStadium and is shown by giving previewPane the matching entry of previewMats, so
 * stadiums and previewMats share indices.
 */
using UnityEngine;

public class StadiumPickPane : MMPane {

	public StadiumPickBall[] stadiums;
	StadiumPickBall currentlySelectedStadium;
	public GameObject backSS;
	public GameObject nextSS;
	public GameObject stadiumLabel;
	public GameObject stadiumBGFrame;
	public GameObject barsSS;
	public GameObject whiteFrameSS;
	public GameObject previewPane;
	public Material[] previewMats;
	public GameObject poweredBy;
	bool isMP;
	/// <summary>
	/// The loops in Show and Hide use this fixed 4 rather than stadiums.Length, so the array needs
	/// at least four entries.
	/// </summary>
	int stadiumCount = 4;
	
	public override void Init()
	{
		base.Init();
		
		// -1 means no stadium is chosen yet; otherwise the preview and the spinning ball are
		// restored.
		if (control.selectedStadium != -1)
		{
			previewPane.renderer.material = previewMats[control.selectedStadium];
            currentlySelectedStadium = stadiums[control.selectedStadium];
			currentlySelectedStadium.ToggleSelected(true);
		}
	}

	public void Show(string nextAction, string previousAction, string cancelAction, bool multi)
	{
		base.Show(nextAction, previousAction, cancelAction);

		isMP = multi;
		
        if (isMP)
            iTween.FadeTo(poweredBy, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 0.6f));

        // Every preview material starts transparent; StadiumPicked sets the newly chosen one back
        // to alpha 1 at once.
        foreach (Material mat in previewMats)
			mat.SetAlpha(0);

		// transitions
		iTween.ScaleTo(whiteFrameSS, iTween.Hash("scale", new Vector3(48f, 48f, 4f), 
			"time", 0.7f, "delay", 0.2f, "easetype", "easeOutCirc"));
		
        
        // Each ball is depainted, which hides its padlock, and grows in 0.1 s after the previous
        // one. It reruns RefreshLockStatus at 1.5 s, after the last grow has ended (0.3 s delay +
        // 1 s).
        for (int i = 0; i < stadiumCount; i++)
		{
			stadiums[i].Depaint();
			iTween.ScaleTo(stadiums[i].gameObject, iTween.Hash("scale", new Vector3(6.83549f, 6.83549f, 6.83549f), 
				"time", 1f, "delay", 0.1f*i, "easetype", "easeOutBack"));
            stadiums[i].Invoke("RefreshLockStatus", 1.5f);
		}
		
		iTween.FadeTo(barsSS, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 0.6f));
		iTween.ScaleTo(barsSS, iTween.Hash("scale", new Vector3(45.8531f, 103.1437f, 0.03922422f), 
			"time", 0.8f, "delay", 0.7f, "easetype", "easeOutBack"));
		
		iTween.ScaleTo(stadiumBGFrame, iTween.Hash("scale", new Vector3(39.37669f, 65.58862f, 0.03922422f), 
			"time", 0.8f, "delay", 0.7f, "easetype", "easeOutBack"));
		
		iTween.MoveTo(stadiumLabel, iTween.Hash("position", new Vector3(17.5131f, 55.57212f, 358.0037f), 
			"delay", 0.5f, "time", 0.8f, "easetype", "easeOutBack"));
		
		iTween.FadeTo(stadiumLabel, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 0.5f));
		
		iTween.FadeTo(backSS, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 0.5f));
		iTween.FadeTo(nextSS, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 0.5f));

		previewPane.renderer.material.SetAlpha(0);		
		iTween.FadeTo(previewPane, iTween.Hash("alpha", 1, "time", 0.2f, "delay", 0.7f));
		
		// ShowingFinished is invoked by name at 1.3 s, just as ball 3 finishes growing.
		Invoke("ShowingFinished", 1.3f);
	}

	public override void Hide()
	{
		base.Hide();
		
        if (isMP)
            iTween.FadeTo(poweredBy, iTween.Hash("alpha", 0, "time", 0.5f, "delay", 0.3f));

		iTween.FadeTo(backSS, iTween.Hash("alpha", 0, "time", 0.5f));
		iTween.FadeTo(nextSS, iTween.Hash("alpha", 0, "time", 0.5f));
		
		iTween.MoveTo(stadiumLabel, iTween.Hash("position", new Vector3(-63.52722f, 55.57212f, 358.0037f), 
			"time", 0.8f, "easetype", "easeOutBack"));
		iTween.FadeTo(stadiumLabel, iTween.Hash("alpha", 0, "time", 0.5f));
		
		iTween.ScaleTo(stadiumBGFrame, iTween.Hash("scale", new Vector3(39.37669f, 0f, 0.03922422f), 
			"time", 0.8f, "delay", 0.5f, "easetype", "easeOutBack"));

		
		iTween.FadeTo(barsSS, iTween.Hash("alpha", 0, "time", 0.3f, "delay", 0.5f));
		iTween.ScaleTo(barsSS, iTween.Hash("scale", new Vector3(45.8531f, 0f, 0.03922422f), 
			"time", 0.8f, "delay", 0.6f, "easetype", "easeOutBack"));
		
		// k rises as i falls, so ball 3 shrinks first at 0.5 s and ball 0 shrinks last at 0.65 s.
		int k = 0;
		for (int i = stadiumCount-1; i >= 0; i--)
		{
			iTween.ScaleTo(stadiums[i].gameObject, iTween.Hash("scale", new Vector3(0, 0, 0), 
				"time", 0.5f, "delay", 0.5f + 0.05f*k++, "easetype", "easeInBack"));
			stadiums[i].Depaint();

		}
		
		
		iTween.ScaleTo(whiteFrameSS, iTween.Hash("scale", new Vector3(0f, 0f, 0f), 
			"time", 0.7f, "delay", 1.5f, "easetype", "easeOutCirc"));
		
		iTween.FadeTo(previewPane, iTween.Hash("alpha", 0, "time", 0.2f, "delay", 0.5f));
		
		// HidingFinished fires at 2 s, while the white frame's shrink (1.5 s delay + 0.7 s) runs
		// on to 2.2 s.
		Invoke("HidingFinished", 2f);
	}


	/// <summary>
	/// Called by a ball when it is tapped. A different ball becomes the selection: its number goes
	/// to control.selectedStadium, its preview material is shown opaque, and spinning moves from
	/// the old ball to the new one. Tapping the current ball again calls NextAction.
	/// </summary>
	public void StadiumPicked(StadiumPickBall stadiumPick)
	{
		if (stadiumPick != currentlySelectedStadium)
		{
			control.selectedStadium = stadiumPick.stadiumNum;
			previewPane.renderer.material = previewMats[stadiumPick.stadiumNum];
			previewPane.renderer.material.SetAlpha(1);
			
			if (currentlySelectedStadium != null)
				currentlySelectedStadium.ToggleSelected(false);
			currentlySelectedStadium = stadiumPick;
			currentlySelectedStadium.ToggleSelected(true);
		}
		else
			NextAction();
		
	}

    /// <summary>
    /// Cancel is ignored until isReadyForAction is true and cancelAction is set. The named method
    /// then runs on control through Invoke with no delay.
    /// </summary>
    public override void CancelAction()
    {
        if (isReadyForAction)
        {
            if (cancelAction != null)
                control.Invoke(cancelAction, 0f);
        }
    }
}
