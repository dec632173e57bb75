/*
 * Drives the goalkeeper. MoveToShotPosition picks a catch clip from a shot offset, and for high
 * side catches also moves the keeper along a three-point iTween path. Reset puts it back in the
 * start pose and place. StateToString packs the clip index, local position and clip time in whole
 * milliseconds into one dot-separated string. StringToState and SetNextTime apply such a string:
 * they freeze the clip and let FixedUpdate blend position and clip time to the target over 0.09 s.
 * The component is disabled in Start and Reset and enabled by SetNextTime, which is what turns on
 * that blending.
 */
using UnityEngine;
using System;

public class Keeper : MonoBehaviour {
	public GameControllerPenalty control;
	/// <summary>
	/// The order must match animNames, because StringToState uses the enum's integer value as an
	/// index into that array.
	/// </summary>
	private enum KeeperAnim
	{
		Start,
		RightHighCatch,
		LeftHighCatch,
		RightLongCatch,
		LeftLongCatch,
		CentralHighCatch,
		CentralLowCatch,
		CentralStraightCatch
	}
	
	private const string START_ANIM = "start_position";
	private const string RIGHT_HIGH_CATCH = "right_high_catch";
	private const string LEFT_HIGH_CATCH = "left_high_catch";
	private const string RIGHT_LONG_CATCH = "right_long_catch";
	private const string LEFT_LONG_CATCH = "left_long_catch";
	private const string CENTRAL_HIGH_CATCH = "central_high_catch";
	private const string CENTRAL_LOW_CATCH = "central_low_catch";
	private const string CENTRAL_STRAIGHT_CATCH = "central_catch";
	private string[] animNames = new string[] { START_ANIM, RIGHT_HIGH_CATCH, LEFT_HIGH_CATCH, RIGHT_LONG_CATCH, LEFT_LONG_CATCH, CENTRAL_HIGH_CATCH, CENTRAL_LOW_CATCH, CENTRAL_STRAIGHT_CATCH};
	private string currentAnimName = START_ANIM;

	public Transform hips;
	
	private Vector3 initialPos;
	private Vector3 shotPos;
	/// <summary>
	/// Three points: the start position, the adjusted shot point and an overshoot point past it.
	/// </summary>
	private Vector3[] path;
	
	public Transform ball;

	private KeeperAnim currAnim;
	
	/// <summary>
	/// Set only by the high side-catch branch; they delay and shorten the path move.
	/// </summary>
	private float animDelay, animCutTime;
	private float averageShotTime;
	
	public bool gotHitByBall;
	public bool moved;
	
	private Transform tf;
	private Animation anim;
	
	/// <summary>
	/// Blend state for applied states: the clip time and position at the start and the target, plus
	/// the seconds left of the 0.09 s window.
	/// </summary>
	private float interpolationTime;
	private float lastTime;
	private float newTime;
	private Vector3 lastPos;
	private Vector3 newPos;
	
	void Awake() {
		tf = transform;
		initialPos = tf.position;

		path = new Vector3[3];
		path[0] = initialPos;

		anim = GetComponent<Animation>();

		// Every clip starts at 1.2x speed; the move and reset code overrides the speed of the clip
		// it plays.
		foreach (AnimationState state in animation) {
			state.speed = 1.2f;
		}
	}
	
	void Start () {
		moved = false;
		enabled = false;
	}
	
	/// <summary>
	/// The x and y offsets are relative to the current position. For example, with the keeper at
	/// the origin, offsets (1.0, 1.2) clamp to (1.0, 1.2). That gives LeftHighCatch, a path point
	/// at (2.0, 1.0) and an overshoot x of 3.2. The move starts after 0.1 s and lasts about 0.87 s.
	/// </summary>
	public void MoveToShotPosition(float x, float y) {
		moved = true;
		
		shotPos = new Vector3(Mathf.Clamp(transform.position.x + x, -2.7f, 2.7f),
		                      Mathf.Clamp(transform.position.y + y, 0.0f, 2.0f),
		                      transform.position.z);
		
		Vector3 thirdPoint = initialPos;

		float moveTime = 0.0f;
		
		// The central choice uses the raw x offset. Because y is clamped to at least 0, the low
		// clip is picked only when y lands at exactly 0.
		if ( Mathf.Abs(x) < 0.15f ) {
			if ( shotPos.y > 0.8f ) {
				currAnim = KeeperAnim.CentralHighCatch;
				currentAnimName = CENTRAL_HIGH_CATCH;
			} else if ( shotPos.y > 0.0f ) {
				currAnim = KeeperAnim.CentralStraightCatch;
				currentAnimName = CENTRAL_STRAIGHT_CATCH;
			} else {
				currAnim = KeeperAnim.CentralLowCatch;
				currentAnimName = CENTRAL_LOW_CATCH;
			}
			
			anim[currentAnimName].speed = 1.2f;
		} else {
			// Low side shots play the long catch at 1.75x speed, and the keeper's position is not
			// tweened.
			if ( shotPos.y < 0.6f ) {
				if ( shotPos.x < 0.0f ) {
					currAnim = KeeperAnim.RightLongCatch;
					currentAnimName = RIGHT_LONG_CATCH;
				} else {
					currAnim = KeeperAnim.LeftLongCatch;
					currentAnimName = LEFT_LONG_CATCH;
				}
				
				anim[currentAnimName].speed = 1.75f;
			} else {
				currAnim = (shotPos.x < 0.0f) ? KeeperAnim.RightHighCatch : KeeperAnim.LeftHighCatch;
				if ( shotPos.x < 0.0f ) {
					currAnim = KeeperAnim.RightHighCatch;
					currentAnimName = RIGHT_HIGH_CATCH;
				} else {
					currAnim = KeeperAnim.LeftHighCatch;
					currentAnimName = LEFT_HIGH_CATCH;
				}

				moveTime = 1.5f;
				animDelay = 0.15f;
				animCutTime = 0.2f;
				
				// Doubling comes after the clamp, so the path point can reach x = ±5.4.
				shotPos.y -= 0.2f;
				shotPos.x *= 2.0f;

				// Scales the keeper's sideways travel by 1.6 past the shot point, keeping the
				// start height and depth.
				thirdPoint.x = (shotPos.x - initialPos.x) * 1.6f + initialPos.x;
				
				path[1] = shotPos;
				path[2] = thirdPoint;
				
				iTween.MoveTo(
					gameObject,
					iTween.Hash("path", path,
					            "delay", animDelay / 1.5f,
					            "time", (moveTime - animCutTime) / 1.5f,
					            "easetype", iTween.EaseType.easeInOutSine
					));

				anim[currentAnimName].speed = 1.2f;
			}
		}

		PlayAnim();
	}
	
	private void PlayAnim() {
		anim.CrossFade(currentAnimName, 0.1f);
	}
	
	/// <summary>
	/// Stops any running tween and any pending Invoke of PlayAnim, then snaps the keeper back to
	/// the start clip and position. The blend targets are set there too, so a later FixedUpdate
	/// does not pull it away.
	/// </summary>
	public void Reset() {
		enabled = false;

		gotHitByBall = false;
		
		iTween.Stop(gameObject);
		CancelInvoke("PlayAnim");
		
		currAnim = KeeperAnim.Start;
		currentAnimName = START_ANIM;
		animation[currentAnimName].speed = 1.2f;
		animation.Play(currentAnimName);
		
		moved = false;
		tf.position = initialPos;

		newPos = lastPos = initialPos;
		shotPos = Vector3.zero;
	}
	
	/// <summary>
	/// For example, RightLongCatch at 0.4163 s gives "3.&lt;position&gt;.417", since the time is
	/// rounded up to whole milliseconds.
	/// </summary>
	public string StateToString() {
		return (int)currAnim + "." + tf.SerializePositionLocal() + "." + Mathf.CeilToInt(anim[currentAnimName].time * 1000.0f);
	}
	
	/// <summary>
	/// Field 1 must hold the whole position string, so the serialized position cannot contain a
	/// dot. A bad number makes int.Parse throw, and an index past animNames throws too.
	/// </summary>
	public void StringToState(string stateString) {
		string[] valStrs = stateString.Split('.');
		int nextAnim = int.Parse(valStrs[0]);
		float nextTime = int.Parse(valStrs[2]) / 1000.0f;

		if (nextAnim != (int)currAnim) {
			currAnim = (KeeperAnim)nextAnim;
			currentAnimName = animNames[nextAnim];
			// Speed 0 stops the clip from advancing by itself; FixedUpdate then sets its time
			// directly.
			anim[currentAnimName].speed = 0.0f;
			anim.Play(currentAnimName);
		}

		SetNextTime(nextTime, valStrs[1]);
	}
	
	/// <summary>
	/// The blend starts from the current position and clip time. The local newPos is only the
	/// parsed target, and it is copied into the field.
	/// </summary>
	public void SetNextTime(float nextTime, string nextPosString) {
		enabled = true;

		interpolationTime = 0.09f;

		lastTime = anim[currentAnimName].time;
		newTime = nextTime;

		Vector3 newPos = tf.DeserializePositionLocal(nextPosString);

		lastPos = tf.position;
		this.newPos = newPos;
	}

	/// <summary>
	/// With a fixed step of 0.02 s, the first step gives t ≈ 0.22. After five steps the time left
	/// clamps to 0, so t stays 1 and the target is held.
	/// </summary>
	public void FixedUpdate() {
		interpolationTime -= Time.fixedDeltaTime;
		if(interpolationTime <= 0) interpolationTime = 0.0f;
		
		float t = 1.0f - interpolationTime / 0.09f;
		
		tf.position = Vector3.Lerp(lastPos, newPos, t);
		anim[currentAnimName].time = Mathf.Lerp(lastTime, newTime, t);
	}
}
