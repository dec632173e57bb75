/*
 * Supplies empty virtual hooks for swipes, ball hits and multiplayer that subclasses override.
 * InitMatch resets the time scale to 1 and the physics step to 0.01 s. BallHit is subscribed to
 * GameTrigger.TriggerFiredEvent through the register methods, and OnDestroy unsubscribes it.
 */
using UnityEngine;

public class GameControllerBase : MonoBehaviour
{
	public ResultsModels resultsModels;
	public Material resultsMaterial;
	public GameSceneCameras cams;
	public Ball ball;
	public Keeper keeper;
	public AudioControl audioControl;
	protected float baseFixedDeltaTime = 0.01f;

	public bool isReadyForSwipe;
	

	public virtual void InitMatch(MatchInfo matchInfo)
	{
		SetTimescale(1);
		Time.fixedDeltaTime = baseFixedDeltaTime;
	}

	/// <summary>
	/// Returns false, so no swipe is accepted unless a subclass allows it.
	/// </summary>
	public virtual bool SwipeStarted()
	{
		return false;
	}

	public virtual void Swipe(Vector2 swipeVector, float swipeTime)
	{

	}

	public virtual void SwipeCancelled()
	{
		
	}

	private void SetTimescale(float newTimescale)
	{
		Time.timeScale = newTimescale;
	}
    // MP METHODS ++++++++

	public void RegisterForChallengeEvents() {
		GameTrigger.TriggerFiredEvent += BallHit;
	}
   
	public void RegisterForMultiEvents() 
	{
		GameTrigger.TriggerFiredEvent += BallHit;
	}
	public void UnregisterFromMultiEvents() 
	{
		GameTrigger.TriggerFiredEvent -= BallHit;
	}

	public void UnregisterFlurry(string obj)
	{

	}

	private void OnDestroy()
	{
		UnregisterFromMultiEvents();
	}

	protected virtual void MPChallengeTerminated() {

	}

	protected virtual void MPConnectionTerminated() {

	}

	public virtual void BallHit(GameTrigger.Type type)
	{

	}

	// MP METHODS -----------
	public virtual void MPSendStateString() {

	}
	protected virtual void opponentLoadedLevel() {

	}


}
