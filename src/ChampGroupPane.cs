/*
 * Animates a championship group table in and out with iTween. On show it fills the team bars from
 * the global championship data, slides in the menu buttons and title bar, expands the background,
 * drops the lower bar and brings in the team rows one after another. On hide it plays roughly the
 * reverse. Every tween is scheduled when Show or Hide is called, with fixed delays, so the delays
 * form one timeline, and ShowingFinished and HidingFinished are invoked at its end.
 */
using UnityEngine;

public class ChampGroupPane : MMPane
{
	public GameObject backGP;
	public GameObject nextGP;

	public GameObject groupBarUp;
	public GameObject groupBG;
    public GameObject groupBarDown;
    public GameObject groupLabels;
    public ChampGroup[] groupBars;
	public GameObject title;

    public override void Init()
    {
        base.Init();
    }

    public override void Show( string nextAction, string previousAction, string cancelAction)
    {
        base.Show(nextAction, previousAction, cancelAction);

		// Teams are filled before any bar starts moving, so the rows appear with their data
		// already set.
		FillTeams();

		//MENU
		iTween.MoveTo(backGP, iTween.Hash("position",new Vector3(-77.71712f, 63.00009f, 379.6532f), "time", 0.5f, "easetype", "easeInOutBack"));
		// Back and next buttons move to z 379.65 from the z of 390.99 that Hide gives them, and
		// fade in over the same 0.5 s.
		iTween.MoveTo(nextGP, iTween.Hash("position",new Vector3(26.98529f, 63.00009f, 379.6532f), "time", 0.5f, "easetype", "easeInOutBack"));
		iTween.FadeTo(backGP, iTween.Hash("alpha",  1, "time", 0.5f));
		iTween.FadeTo(nextGP, iTween.Hash("alpha",  1, "time", 0.5f));

		
		//TITLE
		iTween.MoveTo( groupBarUp, iTween.Hash("position", new Vector3(-25.66887f, 48.87413f, 373.3357f), "time", 0.5f,"easetype", "easeInOutBack"));
		
		//BG
		iTween.ScaleTo(groupBG, iTween.Hash("scale", new Vector3(116.1026f, 29.89896f, 6.149899f), "time", 0.8f, "delay", 0.5f,"easetype", "easeOutBack"));
		//BARDOWN
		iTween.FadeTo(groupBarDown, iTween.Hash("alpha", 1, "time", 0.01f, "delay", 0.5f));
        // The lower bar becomes opaque almost at once at 0.5 s, then drops to its open y of 14.79
        // while the background grows; both end at 1.3 s.
        iTween.MoveTo(groupBarDown, iTween.Hash("position", new Vector3(-24.98648f, 14.79036f, 373.3357f), "time", 0.8f, "delay", 0.5f, "easetype", "easeOutBack"));
        //LABELBARS
        iTween.MoveTo(groupLabels, iTween.Hash("position", new Vector3(-24.98649f, 48.87413f, 373.3357f), "time", 0.5f, "delay", 1.3f, "easetype", "easeInOutBack"));
        // Labels and title fade in from 1.3 s, once the background has finished expanding.
        iTween.FadeTo(groupLabels, iTween.Hash("alpha", 1f, "time", 0.5f, "delay", 1.3f));
        //TITLE
        iTween.FadeTo(title, iTween.Hash("alpha", 1f, "time", 0.5f, "delay", 1.3f));
        
        //Teams
        for (int i = 0; i < groupBars.Length; i++) {
            //BG
            iTween.FadeTo(groupBars[i].gameObject, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 1.3f+(i*0.1f)));
			// Each row sits 5.459 units below the one before, e.g. row 3 at 39.1451 - 16.377 =
			// 22.7681. Fades start 0.1 s apart, but all moves start together at 1.3 s.
			iTween.MoveTo(groupBars[i].gameObject, iTween.Hash("position" , new Vector3(-26.26728f, 39.1451f - (i * 5.459f), 369.2119f), "time", 0.8f, "delay", 1.3f, "easetype", "easeOutBack"));
		}
		
		
		
		// 2.1 s is when the moves end (1.3 + 0.8) and, with four bars, when the last fade ends
		// (1.3 + 0.3 + 0.5).
		Invoke("ShowingFinished", 2.1f);
    }

    public override void Hide()
    {
        base.Hide();

        //MENU
		iTween.MoveTo(backGP, iTween.Hash("position",new Vector3(-77.71712f, 63.00009f, 390.9902f), "time", 0.5f, "easetype", "easeInOutBack"));
		iTween.FadeTo(backGP, iTween.Hash("alpha",  0, "time", 0.5f));
		
		iTween.MoveTo(nextGP, iTween.Hash("position",new Vector3(26.98529f, 63.00009f, 390.9902f), "time", 0.5f, "easetype", "easeInOutBack"));
		iTween.FadeTo(nextGP, iTween.Hash("alpha", 0, "time", 0.5f));

		// j counts up while i counts down, so the last bar fades at delay 0 and each earlier bar
		// 0.1 s later.
		int j = 0;
        for (int i = groupBars.Length - 1 ; i >= 0 ; i--) {
            iTween.FadeTo(groupBars[i].gameObject, iTween.Hash("alpha", 0, "time", 0.1f, "delay",(0f+(j*0.1f))));
            // All rows slide back at once to the first row's position, stacking onto it.
            iTween.MoveTo(groupBars[i].gameObject, iTween.Hash("position", new Vector3(-26.26728f, 39.1451f, 369.2119f), "time", 0.8f, "delay", 0f, "easetype", "easeOutBack"));
			j++;
        }
		
		iTween.MoveTo( groupLabels, iTween.Hash("position", new Vector3(-24.98649f, 54.31594f, 373.3357f), "time", 0.5f, "delay", 0.6f,"easetype", "easeInOutBack"));
		iTween.FadeTo(   groupLabels, iTween.Hash("alpha", 0f, "time", 0.3f, "delay", 0.4f));

		iTween.FadeTo(groupBarDown, iTween.Hash("alpha", 0, "time", 0.1f, "delay", 1.1f));
		// The lower bar rises to the title row while the background's y scale shrinks to zero over
		// the same 0.7 to 1.1 s. It is hidden at 1.1 s, when both finish.
		iTween.MoveTo(groupBarDown, iTween.Hash("position", new Vector3(-24.98648f, 48.87413f, 373.3357f), "time", 0.4f, "delay", 0.7f, "easetype", "easeInBack"));
		
		iTween.ScaleTo(groupBG, iTween.Hash("scale", new Vector3(116.1026f, 0f , 6.149899f), "time", 0.4f, "delay", 0.7f, "easetype", "easeInBack"));
		// The title bar leaves to the left only after everything below it has closed, ending at
		// 1.9 s, just before HidingFinished at 2 s.
		iTween.MoveTo( groupBarUp, iTween.Hash("position", new Vector3(-188.112f, 48.87413f, 373.3357f), "time", 0.5f, "delay", 1.4f));
		iTween.FadeTo(title, iTween.Hash("alpha", 0f, "time", 0.3f, "delay", 0.4f));

        Invoke("HidingFinished", 2f);       
	}

	void FillTeams()
	{
		// Exactly four bars are filled from the first four group teams, so groupBars and
		// groupTeams both need at least four entries or indexing throws.
		ChampGroupTeam[] champTeams = Global.championship.groupTeams;
		for (int i = 0; i < 4; i++) {
			groupBars[i].FillInfo( champTeams[i] );
		}
	}


}
