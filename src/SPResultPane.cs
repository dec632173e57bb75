/*
 * Animates the end-of-match result pane for solo and head-to-head games. Both entry methods reset
 * the bars off-screen and collapse the underlay, then queue the same tween timeline and start
 * AppearCoroutine; they differ only in which scores, labels and buttons they show. The bars slide
 * in from 0.5 to 1.0 s, the bottom bar rises and the underlay grows from 1.1 to 1.6 s, and the
 * labels appear from 1.15 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This class is responsible for showing the result pane in SP game.
/// After moving the top bar and bottom bar in, an animation starts playing, making the text fade in and slightly
/// shake.
/// </summary>
public class SPResultPane : MonoBehaviour
{
	/// <summary>
	/// Both players' goals are set here.
	/// </summary>
	public TextMesh goalsPlayer;
	public TextMesh goalsOpponent;

	/// <summary>
	/// The button that reads "Play Again" in single player, and "Play Again" for multiplayer are set here.
	/// </summary>
	public GameObject nextChallenge;
	public GameObject MPPlayAgain;

	/// <summary>
	/// The play again text. In multiplayer, "Start Game" will be shown, and in single player challenges, "Next Challenge".
	/// </summary>
	public GameObject playAgain;
	public Renderer result;

	public Material resultWinMat;
	public Material resultLoseMat;

	/// <summary>
	/// The goals opponent label.
	/// </summary>
	public GameObject goalsOpponentLabel;

	/// <summary>
	/// The top bar containing the goals, team names and result.
	/// </summary>
	public GameObject topBar;

	/// <summary>
	/// The underlay detailing the goals and team names.
	/// </summary>
	public GameObject underlay;

	/// <summary>
	/// The bottom bar containing the Back, Menu, and Next Challenge buttons.
	/// </summary>
	public GameObject bottomBar;

	/// <summary>
	/// The full away that the top bar needs to travel. Can be set in the inspector.
	/// </summary>
	public float outOfScreenX;

	/// <summary>
	/// The final Y position that the bottom bar should be placed in. Can be set in the inspector.
	/// </summary>
	public float bottomBarY;

	/// <summary>
	/// The final y scale that the underlay should move into. Can be set in the inspector.
	/// </summary>
	public float underlayScaleY;

	/// <summary>
	/// AppearCoroutine hides the renderers of these objects at once and then reveals them one by
	/// one with a shake, so each one needs a renderer.
	/// </summary>
	public GameObject[] labelsToFadeIn;

	public CoinsAward coinsAward;

	private bool isPlayAgainShowing;

	/// <summary>
	/// This function is called by MatchResultState at the beginning of the state.
	/// It will hide certain UI elements (the second text field, and the freeze field)
	/// and start showing the pane
	/// </summary>
	public void ShowResults(MatchInfo matchInfo, int score)
	{
		gameObject.SetActive(true);

		// move things out of the screen and hide other objects
		Vector3 pos = topBar.transform.position;
		pos.x = outOfScreenX;
		// Both bars start from the top bar's position with x pushed to outOfScreenX, so the bottom
		// bar shares that start point before it is moved into place.
		bottomBar.transform.position = topBar.transform.position = pos;

		Vector3 scale = underlay.transform.localScale;
		// A near-zero y scale keeps the underlay invisible until the ScaleTo at 1.1 s grows it to
		// underlayScaleY.
		scale.y = 0.001f;
		underlay.transform.localScale = scale;

		// move top bar into screen, with a buffer of 0.5s of empty field
		iTween.MoveTo(topBar, iTween.Hash("x", 0f, "time", 0.5f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(bottomBar, iTween.Hash("x", 0f, "time", 0.5f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));

		// move bottom bar and underlay up
		iTween.MoveTo(bottomBar, iTween.Hash("y", bottomBarY, "delay", 1.1f, "time", 0.5f, "islocal", true));
		iTween.ScaleTo(underlay, iTween.Hash("y", underlayScaleY, "delay", 1.1f, "time", 0.5f));

		// play the blinking animation on the text
		StartCoroutine("AppearCoroutine");

		// show the player's score here
		goalsPlayer.text = score.ToString();

		// hide the opponent's score and anything related
		goalsOpponent.gameObject.SetActive(false);
		// Solo results show only the player's score and hide the opponent score, its label and the
		// result badge; the solo play-again button replaces the multiplayer one.
		goalsOpponentLabel.SetActive(false);
		result.gameObject.SetActive(false);

		MPPlayAgain.SetActive(false);
		playAgain.SetActive(true);
	}

	public void MultiplayerResult(MatchInfo matchInfo, int score, int opponentScore, bool isHost)
	{
		gameObject.SetActive(true);

		// move things out of the screen and hide other objects
		Vector3 pos = topBar.transform.position;
		pos.x = outOfScreenX;
		bottomBar.transform.position = topBar.transform.position = pos;

		Vector3 scale = underlay.transform.localScale;
		scale.y = 0.001f;
		underlay.transform.localScale = scale;

		// move top bar into screen, with a buffer of 0.5s of empty field
		iTween.MoveTo(topBar, iTween.Hash("x", 0f, "time", 0.5f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(bottomBar, iTween.Hash("x", 0f, "time", 0.5f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));

		// move bottom bar and underlay up
		iTween.MoveTo(bottomBar, iTween.Hash("y", bottomBarY, "delay", 1.1f, "time", 0.5f, "islocal", true));
		iTween.ScaleTo(underlay, iTween.Hash("y", underlayScaleY, "delay", 1.1f, "time", 0.5f));

		// play the blinking animation on the text
		StartCoroutine("AppearCoroutine");

		// show the player's score here
		if (isHost)
		{
			// For the host, its own score goes in goalsPlayer and the other side's in
			// goalsOpponent.
			goalsPlayer.text = score.ToString();
			goalsOpponent.text = opponentScore.ToString();
		
			// play win or lose animation
			if (score >= opponentScore)
				result.material = resultWinMat;
			else
				result.material = resultLoseMat;
		}
		else
		{
			// The non-host branch swaps the numbers, so the host's score always sits on the left.
			// Here score <= opponentScore means left >= right, so in both branches the win
			// material is picked when the left number is at least the right one, and a 2-2 tie
			// shows win.
			goalsPlayer.text = opponentScore.ToString();
			goalsOpponent.text = score.ToString();
			
			// play win or lose animation
			if (score <= opponentScore)
				result.material = resultWinMat;
			else
				result.material = resultLoseMat;
		}

		// show the opponent's label and the result
		goalsOpponentLabel.SetActive(true);
		result.gameObject.SetActive(true);

		// Multiplayer swaps in the MPPlayAgain button and hides the solo one.
		MPPlayAgain.SetActive(true);
		playAgain.SetActive(false);
	}

	private IEnumerator AppearCoroutine()
	{
		// One random direction of length 0.01 is shared by every label's shake.
		Vector3 amount = Random.onUnitSphere * 0.01f;

		foreach (GameObject go in labelsToFadeIn)
		{
			go.renderer.enabled = false;
		}

		// Waiting 1.15 s lets the bars finish sliding in at 1.0 s before the labels appear.
		yield return new WaitForSeconds (1.15f);

		foreach (GameObject go in labelsToFadeIn)
		{
			go.renderer.enabled = true;
			iTween.ShakeScale(go, amount, 0.5f);
			// A 0.01 s gap between labels staggers their appearance slightly.
			yield return new WaitForSeconds(0.01f);
		}

		yield return null;
	}
}
