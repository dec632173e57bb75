/*
 * Builds and animates the end-of-match statistics panel. ShowResults snaps the top and bottom bars
 * off-screen and flattens the underlay, then queues iTween slides and a scale-up. It fills the
 * score labels, picks win or lose art and starts AppearCoroutine. The coroutine reveals the labels
 * once the panel has opened, then calls TogglePlayAgain so the end-of-match buttons appear last.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Panel object that ShowResults activates each time a match ends; the flag chosen there is stored
/// in isPlayAgainShowing until the reveal finishes.
/// </summary>
public class ResultsPane : MonoBehaviour {

	public TextMesh rounds;
	public TextMesh goalsPlayer;
	public TextMesh goalsOpponent;
	public TextMesh savesPlayer;
	public TextMesh savesOpponent;
	public TextMesh missesPlayer;
	public TextMesh missesOpponent;

	public GameObject playAgain;
	public GameObject backToMenu;
	public GameObject tryAgain;
	public Renderer result;
	public Material resultWinMat; 
	public Material resultLoseMat; 
	public GameObject topBar;
	public GameObject underlay;
	public GameObject bottomBar;
	public float outOfScreenX;
	public float bottomBarY;
	public float underlayScaleY;
	public GameObject[] labelsToFadeIn;

	private bool isPlayAgainShowing;

	public GameObject shareDialogObject;
	public CoinsAward coinsAward;

	/// <summary>
	/// Timeline: at 0.5s both bars slide to local x 0 over 0.5s. At 1.1s the bottom bar drops to
	/// bottomBarY and the underlay grows to underlayScaleY. At 1.15s the coroutine shows the
	/// labels.
	/// </summary>
	public void ShowResults(MatchInfo matchInfo, bool showPlayAgain) {
		gameObject.SetActive(true);

		Vector3 barPos = topBar.transform.position;
		barPos.x = outOfScreenX;
		topBar.transform.position = bottomBar.transform.position = barPos;

		Vector3 scale = underlay.transform.localScale;
		// The underlay starts at 0.001 rather than 0, so the later ScaleTo has a visible size to
		// grow from.
		scale.y = 0.001f;
		underlay.transform.localScale = scale;

		iTween.MoveTo(topBar, iTween.Hash("x", 0f, "time", 0.5f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(bottomBar, iTween.Hash("x", 0f, "time", 0.5f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));

		iTween.MoveTo(bottomBar, iTween.Hash("y", bottomBarY, "delay", 1.1f, "time", 0.5f, "islocal", true));
		iTween.ScaleTo(underlay, iTween.Hash("y", underlayScaleY, "delay", 1.1f, "time", 0.5f));

		// The coroutine is started by name, so StopCoroutine("AppearCoroutine") can stop it.
		StartCoroutine("AppearCoroutine");

		rounds.text = matchInfo.round.ToString();
		goalsPlayer.text = matchInfo.playerGoals.ToString();
		goalsOpponent.text = matchInfo.opponentGoals.ToString();
		savesPlayer.text = matchInfo.opponentSaves.ToString();
		savesOpponent.text = matchInfo.playerSaves.ToString();
		missesPlayer.text = matchInfo.playerMisses.ToString();
		missesOpponent.text = matchInfo.opponentMisses.ToString();

		// The "Piece of cake" achievement unlocks whenever the opponent scored no goals, win or
		// lose.
		if(matchInfo.opponentGoals == 0)
			AchievementsController.UnlockAchievement(TypeOfAchievement.Penalty, "Piece of cake");

		if(matchInfo.HasPlayerWon()) {
			result.material = resultWinMat;
			tryAgain.SetActive(false);
		} else {
			result.material = resultLoseMat;
			tryAgain.SetActive(true);
		}

		isPlayAgainShowing = showPlayAgain;
		// Both buttons stay hidden until AppearCoroutine calls TogglePlayAgain with the stored
		// flag.
		playAgain.SetActive(false);
		backToMenu.SetActive(false);
	}

	/// <summary>
	/// Shows exactly one of the two buttons: true shows playAgain, false shows backToMenu.
	/// </summary>
	public void TogglePlayAgain(bool e) {
		isPlayAgainShowing = e;
		playAgain.SetActive(e);
		backToMenu.SetActive(!e);
	}

	IEnumerator AppearCoroutine() {
		// One random offset of length 0.01 is shared by every label, so they all shake the same
		// way.
		var amount = Random.onUnitSphere * 0.01f;

		foreach(var go in labelsToFadeIn)
			go.renderer.enabled = false;
		yield return new WaitForSeconds(1.15f);
		// Labels appear 0.01s apart, one shake-scale each.
		foreach(var go in labelsToFadeIn) {
			go.renderer.enabled = true;
			iTween.ShakeScale(go, amount, 0.5f);
			yield return new WaitForSeconds(0.01f);
		}

		TogglePlayAgain(isPlayAgainShowing);
		yield return null;
	}
}
