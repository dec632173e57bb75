/*
 * Each LateUpdate, while lookAtEnabled is set, points the ShooterCam at the Goal2 object. The
 * first time the camera has a non-zero rotation, it turns the ball and the ShooterNew player to
 * the camera's heading and detaches the ball-track object. Init runs in Awake, finds these objects
 * by tag and sets the static flag that LateUpdate waits for. Moving the goal object moves the
 * camera's aim.
 */
using System;
using System.Collections;
using UnityEngine;


public class LookAtGate : MonoBehaviour
{
	public static bool lookAtEnabled = true;

	private GameObject goal;

	private GameObject[] cameras;

	private GameObject ball;

	private GameObject player;

	private GameObject shooterCam;

	private static bool initalized;

	public static bool once;

	/// <summary>
	/// The goal anchor's starting position, which ResetAnchor and MoveGoalAnchor return to.
	/// </summary>
	private Vector3 initialAnchorPos = new Vector3(0.055f, 9f, 59.6f);

	private bool movedBack;

	private void Awake()
	{
		this.Init();
	}

	private void Init()
	{
		this.cameras = GameObject.FindGameObjectsWithTag("MainCamera");
		this.ball = GameObject.FindGameObjectWithTag("Ball");
		this.player = GameObject.FindGameObjectWithTag("ShooterNew");
		for (int i = 0; i < this.cameras.Length; i++)
		{
			if (this.cameras[i].name.Equals("ShooterCam"))
			{
				this.shooterCam = this.cameras[i];
			}
		}
		if (this.goal == null)
		{
			this.goal = GameObject.FindGameObjectWithTag("Goal2");
		}
		// Because this flag is static, once any instance sets it, it stays set for the rest of the
		// run.
		LookAtGate.initalized = true;
	}

	private void UnparentBallTrackPos()
	{
		GameObject ballPosTrack = GameObject.FindGameObjectWithTag("BallPosTrack");
		if (ballPosTrack != null)
		{
			ballPosTrack.transform.parent = null;
		}
	}

	private void LateUpdate()
	{
		if (!LookAtGate.initalized || !LookAtGate.lookAtEnabled)
		{
			return;
		}
		if (this.ball == null)
		{
			this.ball = GameObject.FindGameObjectWithTag("Ball");
		}
		this.shooterCam.transform.LookAt(this.goal.transform, Vector3.up);
		// once is static and nothing here clears it, so this alignment happens a single time until
		// other code resets it.
		if (this.shooterCam.transform.rotation.eulerAngles != Vector3.zero && !LookAtGate.once)
		{
			// The ball gets an x rotation of 90 degrees and the camera's yaw.
			this.ball.transform.rotation = Quaternion.Euler(new Vector3(90f, this.shooterCam.transform.rotation.eulerAngles.y, 0f));
			this.UnparentBallTrackPos();
			this.player.transform.rotation = Quaternion.Euler(new Vector3(this.player.transform.eulerAngles.x, this.shooterCam.transform.rotation.eulerAngles.y, this.player.transform.eulerAngles.z));
			LookAtGate.once = true;
		}
		if (this.goal.transform.position.x > 3.3f || this.goal.transform.position.x < -3.3f)
		{
			if (!this.movedBack)
			{
				this.movedBack = true;
			}
		}
	}

	public void ResetAnchor()
	{
		this.goal.transform.position = this.initialAnchorPos;
	}

	public void LookAtSide()
	{
	}

	private IEnumerator MoveGoalAnchor()
	{
		// Pauses LateUpdate's own look-at while this loop moves the goal and turns the camera, and
		// re-enables it after the loop.
		LookAtGate.lookAtEnabled = false;
		if (this.goal == null)
		{
			this.goal = GameObject.FindGameObjectWithTag("Goal2");
		}
		Vector3 fromVec = this.goal.transform.position;
		Vector3 toVec = new Vector3(this.goal.transform.position.x + this.ball.transform.position.x, this.goal.transform.position.y, this.goal.transform.position.z);
		float eTime = 0f;
		float moveTime = 1.5f;
		fromVec = this.goal.transform.position;
		toVec = this.initialAnchorPos;
		eTime = 0f;
		moveTime = 0.5f;
		while (eTime < moveTime)
		{
			// Lerps between a fixed start and end, so the motion is linear; the loop stops just
			// before the fraction reaches 1, with no final snap.
			this.goal.transform.position = Vector3.Lerp(fromVec, toVec, eTime / moveTime);
			this.shooterCam.transform.LookAt(this.goal.transform, Vector3.up);
			eTime += Time.deltaTime;
			yield return null;
		}
		LookAtGate.lookAtEnabled = true;
	}

	private void MoveGoalAnchor2()
	{
		if (this.goal == null)
		{
			this.goal = GameObject.FindGameObjectWithTag("Goal2");
		}
		Vector3 startPos = this.goal.transform.position;
		Vector3 sidePos = new Vector3(this.goal.transform.position.x + 5f, this.goal.transform.position.y, this.goal.transform.position.z);
		float moveTime = 1.5f;
		// Two eased iTween moves: 5 units along x over 1.5 s, then back to the start over 0.5 s
		// after a 1.5 s delay.
		iTween.MoveTo(this.goal, iTween.Hash(new object[]
		{
			"position",
			sidePos,
			"time",
			moveTime,
			"easetype",
			iTween.EaseType.easeInOutCubic
		}));
		iTween.MoveTo(this.goal, iTween.Hash(new object[]
		{
			"position",
			startPos,
			"time",
			0.5f,
			"easetype",
			iTween.EaseType.easeInOutCubic,
			"delay",
			moveTime
		}));
	}
}
