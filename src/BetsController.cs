/*
 * Runs the bet-choosing panel. Calling Show, or accepting the challenge prompt, runs ShowBets,
 * which grows the background over one second, sets the maximum to Global.Currency and then fades
 * in the controls. BetChoosen stores the chosen amount in Global.myBetValue, collapses the panel
 * at once and hands control to the NationPickPane's NextAction. ShowBets sets disableChallenge, so
 * ShowChallenge does nothing after the bets have been shown.
 */
using UnityEngine;
using System.Collections;

public class BetsController : MonoBehaviour 
{
	public GameObject background;
	public GameObject button;
	public GameObject betsChallenge;
	public NationPickPane control;
	public TextMesh maxValue;
	public TextMesh currentValue;
	public GameObject[] fadeIn;
	public bool disableChallenge;
	
	public void Show()
	{
		StartCoroutine(ShowBets());
	}
	
	public void Hide()
	{
		// The coroutine is started only while the object is active, because Unity cannot start
		// coroutines on an inactive object.
		if (gameObject.activeSelf)
		{
			StartCoroutine(HideBets());
		}
	}
	
	public void ShowChallenge()
	{
		if (!disableChallenge)
		{
			betsChallenge.transform.localScale = Vector3.zero;
			betsChallenge.SetActive(true);
			iTween.ScaleTo(betsChallenge, iTween.Hash("scale", Vector3.one, "time", 0.5f, "easetype", iTween.EaseType.linear));
		}
	}
	
	private void ChallengeAccepted()
	{
		iTween.ScaleTo(betsChallenge, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.linear));
		StartCoroutine(ShowBets());
	}
	
	private void ChallengeRejected()
	{
		iTween.ScaleTo(betsChallenge, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.linear));		
	}
	
	private void BetChoosen()
	{
		// int.Parse throws if the text is not a whole number; ShowBets resets the text to "0".
		Global.myBetValue = int.Parse(currentValue.text);
		foreach (GameObject go in fadeIn) iTween.FadeTo(go, iTween.Hash("alpha", 0f, "time", 0f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo(background, iTween.Hash("scale", Vector3.zero, "time", 0f, "easetype", iTween.EaseType.linear));
		background.SetActive(false);
		betsChallenge.SetActive(false);
		control.Invoke("NextAction", 0f);
	}
	
	private IEnumerator ShowBets()
	{
		disableChallenge = true;
		maxValue.text = Global.Currency.ToString();
		currentValue.text = "0";
		background.SetActive(true);
		betsChallenge.SetActive(false);
		iTween.ScaleTo(background, iTween.Hash("scale", new Vector3(150, 90, 3), "time", 1f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1);
		foreach (GameObject go in fadeIn) iTween.FadeTo(go, iTween.Hash("alpha", 1f, "time", 0.5f, "easetype", iTween.EaseType.linear));
	}
	
	private IEnumerator HideBets()
	{
		// Fades the controls out first, then shrinks the background. The objects are deactivated
		// only after both steps have run, 0.5 s plus 1 s.
		foreach (GameObject go in fadeIn) iTween.FadeTo(go, iTween.Hash("alpha", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		iTween.ScaleTo(background, iTween.Hash("scale", Vector3.zero, "time", 1f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1);
		background.SetActive(false);
		betsChallenge.SetActive(false);
	}
}
