/*
 * Makes a collider clickable. A press can play a short shrink-and-restore pulse and then calls a
 * named method on a chosen script.
 */
using UnityEngine;
using System.Collections;


public class Button : MonoBehaviour {

    public MonoBehaviour control;
    public string methodToCall;
    public bool scale;	


    void OnMouseDown () 
    {
        StartCoroutine(ButtonClickedGame());
    }

    private IEnumerator ButtonClickedGame()
    {

        if (scale)
        {
            float startScale = gameObject.transform.localScale.x;
            iTween.ScaleTo(gameObject, iTween.Hash("x", startScale * 0.8f, "y", startScale * 0.8f, "time", 0.1f));
            yield return new WaitForSeconds(0.1f);
            iTween.ScaleTo(gameObject, iTween.Hash("x", startScale, "y", startScale, "time", 0.1f));
            yield return new WaitForSeconds(0.1f);
        }

        // Calls by name, so methodToCall must match a parameterless method on control. When
        // scaling is on, the call waits for the 0.2-second pulse.
        control.Invoke(methodToCall, 0f);

        yield return null;
    }


}
