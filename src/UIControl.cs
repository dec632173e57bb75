/*
 * Connects the penalty game controller to the in-match interface. It forwards turn results, the
 * extra round, timeout ticks, the results panel and overlays to the matching child components.
 * Toggle switches the HUD, meaning status, menu button and swipe area, on and off together. The
 * Action methods hand menu choices back to GameControllerPenalty, for example to leave, restart or
 * swap roles.
 */
using UnityEngine;
using System.Collections;

public class UIControl : MonoBehaviour {
	public GameControllerPenalty control;

	public GameObject waitingForOpponentOverlay;
	public GameObject opponentForfeitedOverlay;
	public GameObject youForfeitedOverlay;
	public GameObject loadingOverlay;
	public GameObject menu;
	public GameObject menuButton;
	public GameObject swipeCanvas;
	public GameObject trainingSwap;

	public SwipeController swipeControl;
	public OverlaySlider slider;
	public MatchStatus matchStatus;
	public ResultsPane resultsPane;
	public PowerIndicator powerIndicator;
	public ShotResultPopup shotResultPopup;

	public GameObject challengePrompt;
	public TextMesh challengePromptName;

	public TimeoutTimer timeoutTimer;
	public BetsPopup betsPopup;

	private Hashtable shareDialogParams;

	// Use this for initialization
	void Start() {
		// Every child mesh renderer starts hidden; the components turn on their own pieces when
		// they are used.
		MeshRenderer[] mrs = GetComponentsInChildren<MeshRenderer>();
		for(int i = 0; i < mrs.Length; ++i)
			mrs[i].enabled = false;
	}

	public void Init(MatchInfo matchInfo) {
		matchStatus.SetNations(matchInfo.player, matchInfo.opponent);

		powerIndicator.Init();

		// In training the match status bar is also hidden.
		if(matchInfo.IsTraining()) {
			trainingSwap.SetActive(false);
			matchStatus.gameObject.SetActive(false);
		} else {
			trainingSwap.SetActive(false);
		}

	}

	public void TurnResult(bool player, int roundNum, bool goal) {
		matchStatus.TurnResult(player, roundNum, goal);
	}

	public void ShowMatchResults(MatchInfo matchInfo, bool showPlayAgain) {
		// The HUD is hidden first, so no swipe can land while the results panel is up.
		Toggle(false);
		resultsPane.ShowResults(matchInfo, showPlayAgain);
	}

	public void StartExtraRound() {
		matchStatus.StartExtraRound();
	}

	public void Toggle(bool e) {
		// The match status shows only while trainingSwap is inactive and the match is not a
		// training, even when the HUD is enabled.
		matchStatus.gameObject.SetActive(e && !trainingSwap.activeSelf && !Global.matchInfo.IsTraining());
		menuButton.SetActive(e);
		swipeCanvas.SetActive(e);
	}

	/// <summary>
	/// Resets the interface: hides the power indicator and results, clears the status and turns the
	/// HUD off.
	/// </summary>
	public void Reset() {
		powerIndicator.Hide();
		resultsPane.gameObject.SetActive(false);
		matchStatus.Reset();
		Toggle(false);
	}

	public void ShowSlider(string text, float time, float delay) {
		slider.Slide(text, time, delay);
	}

	public void ToggleWaitingForOpponent(bool on) {
		waitingForOpponentOverlay.SetActive(on);
	}

	public void ToggleLoading(bool on) {
		loadingOverlay.SetActive(on);
	}

	private void QuitToMainAction() {
        control.LeaveMatch();
	}

	public void ShowYouForfeited() {
		youForfeitedOverlay.SetActive(true);
	}

	public void ShowMenuAction() {
		betsPopup.Hide();
		// After the opponent forfeits, the menu button leaves the match instead of opening the
		// menu.
		if(opponentForfeitedOverlay.activeSelf)
			control.LeaveMatch();
		else
			menu.SetActive(true);
	}

	private void HideMenuAction() {
		menu.SetActive(false);
	}

	private void RestartMatchAction() {
        control.RestartMatch();
	}

	private void LeaveGameAction() {
        control.LeaveMatch();
	}

	private void SwapSidesAction() {
		control.SwapRolesAndRestart();
	}

	public void TimeoutTick(int count) {
		timeoutTimer.Tick(count);
	}

	public void TimeoutHide() {
		timeoutTimer.Toggle(false);
	}

	public void ShowChallengePrompt(string challengerName) {
		challengePromptName.text = challengerName;
		challengePrompt.SetActive(true);
	}

	void OpenShare() {
	}

	void ShareOpened(string message) {
	}

	void ShareClosed(string message) {
	}


}
