/*
 * Aims the shooter and its camera from this object's position toward the ball. Whenever
 * raycastEnabled is set, the next Update clears it and casts toward the ball, against lm to get
 * hitPoint and against lm2 to place the ShooterNew object. It then glides the ShooterCam to the
 * hit point over 0.2 seconds. Every frame it also puts a track marker on the ball and publishes
 * the marker's local x.
 */
using System;
using System.Collections;
using UnityEngine;


public class Hit : MonoBehaviour
{
	private GameObject ball;

	public static Vector3 hitDir;

	public static Vector3 hitDirNew;

	private int layerMask;

	public LayerMask lm;

	private int layerMask2;

	public LayerMask lm2;

	public static Vector3 hitPoint;

	private RaycastHit hit2;

	public static GameObject cameraBackPosition;

	private GameObject shooterCam;

	public static bool raycastEnabled = true;

	public GameObject ballPosTrack;

	public GameObject ballPosTrackMarker;

	private void Start()
	{
		this.layerMask = this.lm.value;
		this.layerMask2 = this.lm2.value;
		// Created on each Start and kept in a static field; ImproveCamPos copies the camera's
		// position onto it before each move.
		Hit.cameraBackPosition = new GameObject("CameraBackPosition");
		this.ball = GameObject.FindGameObjectWithTag("Ball");
		GameObject[] cameras = GameObject.FindGameObjectsWithTag("MainCamera");
		for (int i = 0; i < cameras.Length; i++)
		{
			if (cameras[i].name.Equals("ShooterCam"))
			{
				this.shooterCam = cameras[i];
				break;
			}
		}
	}

	private void Update()
	{
		if (Hit.raycastEnabled)
		{
			if (this.ballPosTrack == null)
			{
				this.ballPosTrack = GameObject.FindGameObjectWithTag("BallPosTrack");
				this.ballPosTrackMarker = GameObject.FindGameObjectWithTag("BallPosTrackMarker");
			}
			// The flag is cleared first so aiming runs once per request; other code must set it
			// again to re-aim.
			Hit.raycastEnabled = false;
			if (this.ball != null)
			{
				Hit.hitDir = this.ball.transform.position - base.transform.position;
			}
			RaycastHit raycastHit;
			if (Physics.Raycast(base.transform.position, Hit.hitDir, out raycastHit, 1000f, this.layerMask))
			{
				Hit.hitPoint = raycastHit.point;
				// ResetShooter runs only when the lm ray hits something.
				this.ball.GetComponent<Ball>().ResetShooter();
			}
			this.SetHitPlayerPos();
			this.ImproveCamPos();
		}
		if (this.ballPosTrackMarker != null)
		{
			// localPosition is relative to the marker's parent, so ballTrackPosX is the ball's x
			// in that parent's space.
			this.ballPosTrackMarker.transform.position = this.ball.transform.position;
			Global.ballTrackPosX = this.ballPosTrackMarker.transform.localPosition.x;
		}
	}

	public void SetHitPlayerPos()
	{
		if (Physics.Raycast(base.transform.position, Hit.hitDir, out this.hit2, 1000f, this.layerMask2))
		{
			Hit.hitDirNew = this.hit2.point;
			GameObject shooter = GameObject.FindGameObjectWithTag("ShooterNew");
			shooter.transform.position = new Vector3(this.hit2.point.x, shooter.transform.position.y, this.hit2.point.z);
		}
	}

	public void ImproveCamPos()
	{
		if (this.ball != null)
		{
			Hit.hitDir = this.ball.transform.position - base.transform.position;
		}
		RaycastHit raycastHit;
		if (Physics.Raycast(base.transform.position, Hit.hitDir, out raycastHit, 1000f, this.layerMask))
		{
			Hit.hitPoint = raycastHit.point;
		}
		// Only x and z follow the hit point, and the camera keeps the height in Global.camPos.y.
		Global.camPos = new Vector3(Hit.hitPoint.x, Global.camPos.y, Hit.hitPoint.z);
		Hit.cameraBackPosition.transform.position = this.shooterCam.transform.position;
		base.StartCoroutine(this.ImproveSmooth(this.shooterCam, Global.camPos));
	}

	private IEnumerator ImproveSmooth(GameObject camera, Vector3 target)
	{
		float timePassed = 0f;
		float time = 0.2f;
		while (timePassed < time)
		{
			// Each frame lerps from the current position with a growing fraction, so the movement
			// eases out. The assignment after the loop snaps to the exact target when 0.2 seconds
			// have passed.
			camera.transform.position = Vector3.Lerp(camera.transform.position, target, timePassed / time);
			timePassed += Time.deltaTime;
			yield return null;
		}
		camera.transform.position = target;
	}

	private void MoveCamToFront()
	{
		Vector3 camPos = new Vector3(Hit.hitDirNew.x, 0.15f, Hit.hitDirNew.z);
		camPos += Hit.hitDir * 0.005f;
		camPos = new Vector3(camPos.x, 0.15f, camPos.z);
		this.shooterCam.transform.position = camPos;
		this.shooterCam.transform.position = new Vector3(this.shooterCam.transform.position.x, 0.15f, this.ball.transform.position.z - 1.77f);
	}
}
