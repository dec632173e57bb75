/*
 * Holds the scene's ball, opponent ball, keeper and shooter under one container. Each Unpack
 * method detaches the objects its mode keeps and destroys the others, then destroys the container
 * along with any children still under it.
 */
using UnityEngine;

public class GameSceneAssets : MonoBehaviour {

	public Ball ball;
	public Ball ballOpponent;
	public Keeper keeper;
	public Shooter shooter;

	public void UnpackForPenalty() {
		ball.transform.parent = null;
		shooter.transform.parent = null;
		
		Destroy(ballOpponent.gameObject);
		Destroy(gameObject);
	}

	public void UnpackForChallenge() {
		ball.transform.parent = null;
		
		Destroy(ballOpponent.gameObject);
		Destroy(shooter.gameObject);
		Destroy(gameObject);
	}

	public void UnpackForChallengeMP() {
		ball.transform.parent = null;
		ballOpponent.transform.parent = null;

		Destroy(shooter.gameObject);
		Destroy(gameObject);
	}
}
