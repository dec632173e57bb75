/*
 * Shows a challenge popup with a title, a one-based number and three counts written into the bias
 * texts, and fades its badges in or out. Releasing a touch on it hands control back to swiping.
 */
using UnityEngine;

public class SPChallengePopup : MonoBehaviour {

	public GameControllerChallenge control;
	public GameObject[] badges;
	public TextMesh[] bias;
	public TextMesh title;
	public TextMesh number;

	public void SetTitle(string t, int n) {
		title.text = t;
		// The number is shown one higher than passed, so n = 0 displays 1.
		number.text = (n+1).ToString();
	}

	public void ShowBadges() {
		foreach (GameObject badge in badges) {
			iTween.FadeTo(badge, iTween.Hash("alpha", 1f, "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.linear));
		}
		
		for (int i = 0; i < bias.Length; i++) {
			bias[i].gameObject.SetActive(true);
		}
	}

	public void HideBadges() {
		foreach (GameObject badge in badges) {
			iTween.FadeTo(badge, iTween.Hash("alpha", 0f, "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.linear));
		}
		
		for (int i = 0; i < bias.Length; i++) {
			bias[i].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Expects at least three bias texts.
	/// </summary>
	public void SetBias(int c, int s, int g) {
		ShowBadges();
		bias[0].text = c.ToString();
		bias[1].text = s.ToString();
		bias[2].text = g.ToString();
	}

	public void SetBias(int c1, int c2, int s1, int s2, int g1, int g2) {
		ShowBadges();
		if (c1 == c2)
			bias[0].text = c1.ToString();
		else
			bias[0].text = c1.ToString() + " - " + c2.ToString();
		
		if (s1 == s2)
			bias[1].text = s1.ToString();
		else
			bias[1].text = s1.ToString() + " - " + s2.ToString();
		
		if (g1 == g2)
			bias[2].text = g1.ToString();
		else
			bias[2].text = g1.ToString() + " - " + g2.ToString();
	}

	private void OnTouchUp() {
		control.isReadyForSwipe = true;
		control.ui.HidePopup();
	}
}
