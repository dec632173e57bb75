/*
 * Shows or hides the end-of-match results view. Enable activates it and sets the Animator's Won
 * and Lost flags to opposite values, and each notice method shows one notice while hiding the
 * other. Disable hides the view and both notices.
 */
using UnityEngine;

public class ResultsModels : MonoBehaviour {
    public Animator player;
    public GameObject restartNotice;
    public GameObject opponentLeftNotice;

    public void Enable(bool won)
    {
        gameObject.SetActive(true);
        player.SetBool("Won", won);
        player.SetBool("Lost", !won);
    }

    public void Disable ()
    {
        gameObject.SetActive(false);
        restartNotice.SetActive(false);
        opponentLeftNotice.SetActive(false);
    }
    public void ShowRestartNotice()
    {
        restartNotice.SetActive(true);
        opponentLeftNotice.SetActive(false);
    }
    public void ShowOpponentLeftNotice()
    {
        restartNotice.SetActive(false);
        opponentLeftNotice.SetActive(true);
    }
}
