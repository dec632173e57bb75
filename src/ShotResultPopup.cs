/*
 * Plays a short pop-up showing a shot's outcome. Play picks a material for the result and the
 * player's role, then grows the popup from a tiny scale. iTween's completion callbacks chain
 * PoppedUp, which shrinks it, and then Finished, which hides it. A new Play is ignored until that
 * chain clears isPlaying.
 */
using UnityEngine;

public class ShotResultPopup : MonoBehaviour {
	Vector3 initialScale;
	bool isPlaying;

	public Material keeperGoalMat;
	public Material keeperSaveMat;
	public Material keeperMissMat;
	public Material shooterGoalMat;
	public Material shooterSaveMat;
	public Material shooterMissMat;
	public Material tryAgainMat;
	public Material tieBreakerMat;

	Renderer popupRenderer;
	GameObject go;

	void Awake() {
		// The scale is captured once here, because every run ends with the popup shrunk to 0.01.
		initialScale = transform.localScale;
		go = gameObject;
		popupRenderer = renderer;
	}

	public void Play(ShotResult result, bool keeper) {
		// A call that arrives while a popup is still animating is dropped, not queued.
		if(!isPlaying) {
			popupRenderer.enabled = true;
			// This restores the full size before ScaleFrom, which animates from 0.01 back to the
			// current scale.
			transform.localScale = initialScale;

			isPlaying = true;

			switch(result) {
				case ShotResult.Miss: popupRenderer.material = keeper ? keeperMissMat : shooterMissMat; break;
				case ShotResult.Goal: popupRenderer.material = keeper ? keeperGoalMat : shooterGoalMat; break;
				case ShotResult.Save: popupRenderer.material = keeper ? keeperSaveMat : shooterSaveMat; break;
				// TryAgain and TieBreaker use one material whatever the keeper flag is.
				case ShotResult.TryAgain: popupRenderer.material = tryAgainMat; break;
				case ShotResult.TieBreaker: popupRenderer.material = tieBreakerMat; break;
				// Any other result falls back to the miss art.
				default: popupRenderer.material = keeper ? keeperMissMat : shooterMissMat; break;
			}

			iTween.ScaleFrom(go, iTween.Hash(
				"scale", new Vector3(0.01f, 0.01f, 0.01f), 
				"time", 0.9f,
				"easetype", iTween.EaseType.easeOutBack,
				"oncompletetarget", go,
				"oncomplete", "PoppedUp"));

			return;
		}

		return;
	}

	void PoppedUp() {
		// Fast 0.2s linear shrink after the 0.9s easeOutBack pop; Finished then clears isPlaying.
		iTween.ScaleTo(go, iTween.Hash(
			"scale", new Vector3(0.01f, 0.01f, 0.01f), 
			"time", 0.2f,
			"easetype", iTween.EaseType.linear,
			"oncompletetarget", go,
			"oncomplete", "Finished"));
	}

	void Finished() {
		popupRenderer.enabled = false;
		isPlaying = false;
	}
}
