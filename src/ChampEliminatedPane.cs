/*
 * Fades the pane in or out over half a second, then reports the transition finished 0.05 s after
 * the fade ends.
 */
using UnityEngine;

public class ChampEliminatedPane : MMPane
{
    public override void Show(string nextAction, string previousAction, string cancelAction)
    {
        base.Show(nextAction, previousAction, cancelAction);

        iTween.FadeTo(gameObject, 1, 0.5f);

        Invoke("ShowingFinished", 0.55f);
    }

    public override void Hide()
    {
        base.Hide();

        iTween.FadeTo(gameObject, 0, 0.5f);

        Invoke("HidingFinished", 0.55f);
    }
}
