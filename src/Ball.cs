/*
 * Drives a kicked ball and the scene around it. Start caches scene objects, and LateStart, run 0.5
 * s later, sets ready, turns the component off and starts the shadow loop. Fire applies the kick
 * impulse, starts the wind and tweens the shooter camera. Reset waits one frame, then LateReset
 * places the ball at a new random x with z taken from maxZPos and rebuilds the stats, camera,
 * fields and shooter. Trigger entries schedule AddHit, which raises wind and distance at hit
 * milestones. SetNextPos and FixedUpdate move the ball toward externally supplied positions over
 * 0.09 s.
 */
using UnityEngine;
using System.Collections;

public class Ball : MonoBehaviour
{

	/// <summary>
	/// Captured in Start; Reset restores scale and rotation from these, but overwrites the position
	/// with a random placement.
	/// </summary>
	protected Vector3 initialPosition, initialScale;
	protected Quaternion initialRotation;
	protected Transform t;
	public Rigidbody rb;
	public GameObject hider;
	/// <summary>
	/// Time.time of the latest trigger entry, shared with BallTrack; entries within 1.3 s of it are
	/// treated as the same contact.
	/// </summary>
	public static float collTime;
	public GameObject powerBoostPart;
	public GameObject thruster;
	/// <summary>
	/// Snapshots taken by Pause and written back by Resume, since making the body kinematic stops
	/// it.
	/// </summary>
	protected Vector3 velocity = Vector3.zero;
	protected Vector3 angVelocity;
	private TrailRenderer tr;
	private int keeperLayer;
	private bool keeperHit;
	/// <summary>
	/// Counts down from 0.09 in FixedUpdate and drives the interpolation fraction.
	/// </summary>
	private float interpolationTime;
	private Vector3 lastPos;
	private Vector3 newPos;
	private Vector3 lastRot;
	private Vector3 newRot;
	/// <summary>
	/// Only the first StopAnimShooter run waits an extra 0.7 s and adds the 0.1 unit offset.
	/// </summary>
	private bool firstStop = true;
	public bool playerBall;
	public static bool isFired;
	private GameObject wind;
	private WindController windController;
	public int debugX, debugY;
	private GameObject shooter;
	private GameObject shooter2;
	private Transform shooter2tr;
	private GameObject shadow;
	private Transform shadowTr;
	private GameObject ballShadow;
	private Transform ballShadowTr;
	private Animator animator;
	public static Animator animatorShooter;
	private float lastTimeReset;
	private GameObject mainCamera;
	private Transform mainCameraTr;
	private bool ready;
	private int hitNum;
	/// <summary>
	/// z used by every Reset; AddHit lowers it by 5 per milestone, down to -30, so the yardage
	/// shown goes from 20 (z 30) to 80 (z -30).
	/// </summary>
	private int maxZPos = 30;
	private LookAtGate lookAtGate;
	/// <summary>
	/// Last spawn z, read by Fire's horizontal scaling and by SetCamPos.
	/// </summary>
	private float zValGlobal;
	public static bool canExit = true;
	
	void Awake()
	{
		t = transform;
		rb = rigidbody;
		tr = GetComponent<TrailRenderer>();
	}

	void Start()
	{
		mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
		shooter = GameObject.FindGameObjectWithTag("ShooterNew");
		animator = shooter.GetComponent<Animator>();
		hider = GameObject.FindGameObjectWithTag("Hider");
		wind = GameObject.FindGameObjectWithTag("Wind");
		windController = wind.GetComponent<WindController>();
		keeperLayer = LayerMask.NameToLayer("Keeper");
		shooter2 = GameObject.FindGameObjectWithTag("Shooter2");
		shadow = GameObject.Find("Shadow");
		ballShadow = GameObject.Find("ShadowBall");

		animatorShooter = shooter2.GetComponent<Animator>();
		// LateStart needs the references cached below, which this same Start sets before the delay
		// expires.
		Invoke("LateStart",0.5f);
		
		rb.isKinematic = false;
		initialPosition = lastPos = newPos = t.position;
		initialScale = t.localScale;
		initialRotation = t.rotation;
		lastRot = newRot = initialRotation.eulerAngles;
		rb.Sleep();

		shooter2tr = shooter2.transform;
		shadowTr = shadow.transform;
		ballShadowTr = ballShadow.transform;
		mainCameraTr = mainCamera.transform;
	}

	public void LateStart()
	{
		// Disabling stops FixedUpdate until SetNextPos re-enables it; ready keeps FixedUpdate from
		// interpolating before setup finishes.
		enabled = false;
		StartCoroutine(ShadowPosition());
		ready = true;
	}

	public void CanExitTrue()
	{
		canExit = true;
	}

	public void CanExitFalse()
	{
		canExit = false;
	}
	
	/// <summary>
	/// Repeats about every 0.01 s for the object's life. It keeps both shadows under their owners
	/// at their own heights and aims the thruster at a point 3 units behind the ball's motion.
	/// </summary>
	IEnumerator ShadowPosition()
	{
		while(true)
		{	shadowTr.position = new Vector3(shooter2tr.position.x, 
			                  shadowTr.position.y, 
			                  shooter2tr.position.z);
			ballShadowTr.position = new Vector3(t.position.x,
			                      ballShadowTr.position.y,
			                      t.position.z);
			if (thruster.activeSelf) {
				thruster.transform.LookAt(t.position - rb.velocity.normalized*3);
			}

			if (Boosts.powerKickEquiped) {
				powerBoostPart.SetActive(true);
				tr.startWidth = 0.6f;
				tr.endWidth = 0.2f;
			}
			yield return new WaitForSeconds(0.01f);
		}
	}

	public void Fire(ShotInfo shotInfo)
	{
		if (Boosts.seekerEquiped) {
			thruster.SetActive (true);
		}

		ballShadow.SetActive(false);

		// Only Arcade and TimeAttack count attempts; Training shots are not recorded.
		if (Global.actualGameMode.Equals("Arcade")) {
			Statistics.arcadeKicksAttemted++;
			Statistics.totalKicksAttempted++;
			PointFieldsController.kicks++;
		} else if (Global.actualGameMode.Equals("TimeAttack")) {
			Statistics.taKicksAttemted++;
			Statistics.totalKicksAttempted++;
			PointFieldsController.kicks++;
		}
		Statistics.SaveStats();

		// Farther spawns widen the kick: zValGlobal 30 gives (0.225 + 0.005 * 5) * 1.5 = 0.375,
		// while -30 gives (0.225 + 0.325) * 1.5 = 0.825.
		float horizontalScale = 0.225f + 0.005f*Mathf.Abs(zValGlobal - 35);
		horizontalScale *= 1.5f;
		// With direction.y 0, the vertical part is 60 * 0.72 = 43.2, applied at 0.2 as an instant
		// 8.64 velocity change.
		Vector3 kickForce = new Vector3(shotInfo.direction.x * horizontalScale, (60f+shotInfo.direction.y*0.44f) * 0.8f * 0.9f, shotInfo.direction.z*horizontalScale);
		rb.AddForce(kickForce*0.2f, ForceMode.VelocityChange);
		// A power kick adds a second, smaller impulse, with vertical scale 0.2 instead of 0.72 and
		// a 0.1 multiplier.
		if (Boosts.powerKickEquiped) {
			kickForce = new Vector3(shotInfo.direction.x * horizontalScale, (60f+shotInfo.direction.y*0.44f) * 0.2f, shotInfo.direction.z*horizontalScale);
			rb.AddForce(kickForce*0.1f, ForceMode.VelocityChange); 
		}
		rb.AddTorque(Vector3.right*700f);

		isFired = true;
		// MoveCamAfterShot assigns lookAtGate, so it must run before the next line dereferences
		// it.
		MoveCamAfterShot ();

		lookAtGate.enabled = true;

		windController.StartWind();
		Global.ballsFired++;
	}

	/// <summary>
	/// Picks the camera named ShooterCam among the MainCamera-tagged objects and tweens it to the
	/// Goal3 position over 5 s with ease-in-out.
	/// </summary>
	private void MoveCamAfterShot() 
	{	
		GameObject[] cameras = GameObject.FindGameObjectsWithTag("MainCamera");

		for (int i = 0; i < cameras.Length; i++) {
			if (cameras[i].name.Equals("ShooterCam")) {
				GameObject goal = GameObject.FindGameObjectWithTag("Goal3");
				lookAtGate = cameras[i].GetComponent<LookAtGate>();
				lookAtGate.enabled = false;

				iTween.MoveTo(cameras[i], iTween.Hash("position",goal.transform, "time",5f, "easetype", iTween.EaseType.easeInOutQuad));
				break;
			}
		}
	}

	/// <summary>
	/// Removing the iTween component halts the camera tween that MoveCamAfterShot started.
	/// </summary>
	private void StopCamAfterShot() 
	{	
		GameObject[] cameras = GameObject.FindGameObjectsWithTag("MainCamera");
		
		for (int i = 0; i < cameras.Length; i++) {
			if (cameras[i].name.Equals("ShooterCam")) {
				Destroy(cameras[i].GetComponent<iTween>());
				break;
			}
		}
	}
	
	private void HideOldShooter(){
		GameObject oldShooter = GameObject.FindGameObjectWithTag("Shooter");
		SkinnedMeshRenderer[] meshes = oldShooter.GetComponentsInChildren<SkinnedMeshRenderer>();
		for (int i=0; i<meshes.Length; i++) {
			meshes[i].enabled = false;
		}
	}

	/// <summary>
	/// Runs at most once per second of game time; extra calls inside that window are ignored.
	/// </summary>
	public void ResetShooter() {
		if (Time.time - lastTimeReset > 1f) {
			animator.SetInteger("animState", 0);
			StartCoroutine(StopAnimShooter());
			lastTimeReset = Time.time;
		}
	}

	public static void AnimShooter() {
		animatorShooter.SetInteger("animState", 1);
	}
	
	/// <summary>
	/// After the delay, it puts shooter2 at the ball's x and z, turns it to the camera's yaw, and
	/// 0.1 s later steps it 2.5 back and 1.2 left in its own frame, then moves its shadow under it.
	/// </summary>
	IEnumerator StopAnimShooter() {
		yield return new WaitForSeconds(0.25f);
		if (firstStop) {
			yield return new WaitForSeconds(0.7f);
		}
		animatorShooter.SetInteger("animState", 0);
		shooter2tr.position = new Vector3(t.position.x, -0.02f, t.position.z);

		Vector3 eulerRotation = new Vector3(shooter2tr.eulerAngles.x,
		                                    mainCameraTr.eulerAngles.y,
		                                    shooter2tr.eulerAngles.z);
		shooter2tr.rotation = Quaternion.Euler(eulerRotation);
		yield return new WaitForSeconds(0.1f);
		shooter2tr.Translate(-Vector3.forward * 2.5f);
		shooter2tr.Translate(Vector3.left * 1.2f);
		if (firstStop) {
			shooter2tr.Translate(-Vector3.left * 0.1f);
			firstStop = false;
		}
		shadowTr.position = new Vector3(shooter2tr.position.x, 
		                                shadowTr.position.y, 
		                                shooter2tr.position.z);
	}

	public void Reset()
	{
		// The actual reset runs one frame later, inside LateReset.
		StartCoroutine(LateReset());
	}
	
	IEnumerator LateReset()
	{
		yield return null;
		// lookAtGate is only assigned by MoveCamAfterShot, so a reset before any shot looks it up
		// here.
		if (lookAtGate == null) {
			GameObject[] cameras = GameObject.FindGameObjectsWithTag("MainCamera");
			
			for (int i = 0; i < cameras.Length; i++) {
				if (cameras[i].name.Equals("ShooterCam")) {
					lookAtGate = cameras[i].GetComponent<LookAtGate>();
					break;
				}
			}

		}

		lookAtGate.ResetAnchor();
		lookAtGate.LookAtSide();

		Boosts.stop = false;
		LookAtGate.lookAtEnabled = false;
		HideOldShooter();
		LookAtGate.once = false;
		CameraZoom.isZoomed = true;
		PointFieldsController.fieldHit = false;
		windController.StopWind();
		isFired = false;

		// The trail is switched off while the ball teleports and scheduled to come back after 1 s.
		tr.enabled = false;
		this.Reinvoke("ReenableTrailRenderer", 1f);
		enabled = false;
		keeperHit = false;
		
	    t.rotation = Quaternion.identity; 
		t.parent = null;
		t.localScale = initialScale;
		t.position = initialPosition;

		// Leaves debugX at most 30 and debugY within -15 to 20.
		if (debugX > 30) {
			debugX = 30;
		} 
		if (debugY < -15) {
			debugY = -15;
		} 
		if (debugY > 20) {
			debugY = 20;
		} 
		if (debugY < -20) {
			debugY = -20;
		} 

		float zVal = maxZPos;
		float xVal = Random.Range(-20f, 20f);

		if (Global.actualGameMode == "Arcade") {
			// Yardage is 100 - (z + 50); with z at 30, 20 yards are added.
			Statistics.totalKicksYardage += (int)(100 - (zVal+50));
			Statistics.arcadeKickYardage += (int)(100 - (zVal+50));
		} else if (Global.actualGameMode == "TimeAttack") {
			Statistics.totalKicksYardage += (int)(100 - (zVal+50));
			Statistics.taKickYardage += (int)(100 - (zVal+50));
		}
		Statistics.SaveStats();

		zValGlobal = zVal;
		// Only x and z change; y keeps the value restored from initialPosition just above.
		t.position = new Vector3(xVal, t.position.y, zVal);
		
		GameObject yards = GameObject.FindGameObjectWithTag("Yards");
		if (yards != null) {
			TextMesh textMesh = yards.GetComponent<TextMesh>();
			int yardsToShow = 100 - (int)(zVal+50);
			textMesh.text = yardsToShow.ToString();
		}
		Global.yards = 100 - (int)(zVal+50);

		t.rotation = initialRotation;

		// Clears all motion so the ball rests at the spawn, and resets the interpolation
		// endpoints.
		rb.Sleep();
		collider.enabled = true;
		rb.isKinematic = false;
		rb.angularVelocity = rb.velocity = Vector3.zero;
		rb.interpolation = RigidbodyInterpolation.Interpolate;
		newPos = lastPos = initialPosition;
		newRot = lastRot = initialRotation.eulerAngles;

		if (lookAtGate != null) {
			lookAtGate.enabled = true;
		}
		StopCamAfterShot();
		SetCamPos();
		ResetShooter();
		SwipeController.spinNo = 0;
		GameObject pointFieldsObject = GameObject.FindGameObjectWithTag("PointFields");
		// The field count is taken before any regeneration, so TimeAttack only refreshes the
		// fields when none remained from the last shot.
		int meshesLeft = pointFieldsObject.GetComponent<PointFieldsController>().CheckAvailableFieldsCnt();
		if (Global.actualGameMode == "Training" || Global.actualGameMode == "Arcade") {
			pointFieldsObject.GetComponent<PointFieldsController>().AllMeshVisibility(true);
		
			// The first 7 shots in total pass true to GenerateFields, later ones pass false.
			if (Global.ballsFired < 7) {
				pointFieldsObject.GetComponent<PointFieldsController>().GenerateFields(true);
			} else {
				pointFieldsObject.GetComponent<PointFieldsController>().GenerateFields(false);
			}
		}
		if (Global.actualGameMode == "TimeAttack") {
			GameObject timeMeasureObj = GameObject.FindGameObjectWithTag("TimeLeft");
			TimeMeasure timeMeasure = timeMeasureObj.GetComponent<TimeMeasure>();
			if (meshesLeft == 0) {
				if (Global.ballsFired < 7) {
					pointFieldsObject.GetComponent<PointFieldsController>().GenerateFields(true);
				} else {
					pointFieldsObject.GetComponent<PointFieldsController>().GenerateFields(false);
				}
				// Clearing every field lowers TimePassed by 10.
				timeMeasure.TimePassed -= 10f;
			}
		}

		// Rearms the shared per-shot flags for the next kick.
		LookAtGate.lookAtEnabled = true;
		Hit.raycastEnabled = true;
		PointFieldsController.goldOnce = false;
		GameTrigger.turnedOff = false;
		GameTrigger.triggerEntered = false;

		GameObject boostsObj = GameObject.FindGameObjectWithTag("Boosts");
		Boosts boosts = boostsObj.GetComponent<Boosts>();
		boosts.UiBoostsIconsToShow();

		ballShadow.SetActive(true);
		thruster.SetActive(false);

		powerBoostPart.transform.position = t.position;
		powerBoostPart.SetActive(false);
	}

	void UnparentBallPosTrack(){
		GameObject ballPosTrack = GameObject.FindGameObjectWithTag("BallPosTrack");
		ballPosTrack.transform.parent = null;
	}

	/// <summary>
	/// Needs a ShooterCam. A spawn z above 20 moves Goal2 to height 6.5, otherwise to 9. The camera
	/// target goes 7 units behind the ball at height 0.3, stored in Global.camPos and copied to
	/// CamWall.
	/// </summary>
	public void SetCamPos() {
		GameObject[] cameras = GameObject.FindGameObjectsWithTag("MainCamera");
		float zOffset = 7;
		float yOffset = 0.3f;
		GameObject goal = GameObject.FindGameObjectWithTag("Goal2");

		float zPos = 9;

		for (int i = 0; i < cameras.Length; i++) {
			if (cameras[i].name.Equals("ShooterCam")) {
				if (zValGlobal > 20 && zValGlobal < 25) zPos = 6.5f;
				if (zValGlobal >= 25) zPos = 6.5f;
				goal.transform.position = new Vector3(goal.transform.position.x, zPos, goal.transform.position.z);
				Global.camPos = new Vector3(t.position.x, yOffset, t.position.z-zOffset);

				GameObject wall = GameObject.FindGameObjectWithTag("CamWall");
				wall.transform.position = new Vector3(t.position.x, yOffset, t.position.z-zOffset);
				break;
			}
		}
	}

	/// <summary>
	/// With timeBack at 0 the loop body does not run, and ImproveCamPos is called on the first
	/// step.
	/// </summary>
	IEnumerator SetCamSmooth(GameObject camera, Vector3 target, Hit hit) {
		float timePassed = 0;
		float timeBack = 0;
		while (timePassed < timeBack) {
			camera.transform.position = Vector3.Lerp(camera.transform.position, target, timePassed/timeBack);
			timePassed += Time.deltaTime;
			yield return null;
		}

		hit.ImproveCamPos();
	}

	private void ReenableTrailRenderer() 
	{
		tr.enabled = true;
	}

	/// <summary>
	/// Takes 20 off the z velocity at once; keeperHit limits this to once per shot until Reset
	/// clears it.
	/// </summary>
	public void PushBack()
	{
		rb.AddForce(0,0, -20f, ForceMode.VelocityChange);
		keeperHit = true;
	}

	/// <summary>
	/// Each mode debounces on collTime, which is updated on every entry, so steady contact keeps
	/// extending the 1.3 s window. A new hit sets canExit false at 0.7 s and true at 1.4 s, fades
	/// the hider in over 0.5 s after 0.7 s and out over 1 s after 1.4 s, and calls AddHit at 1 s.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if (Global.actualGameMode.Equals("Arcade")) {
			if (Time.time - collTime > 1.3f) {
				Invoke("CanExitFalse", 0.7f);
				Invoke("CanExitTrue", 1.4f);

				iTween.FadeTo(hider, iTween.Hash("alpha", 1f, "time", 0.5f, "delay", 0.7f));
				iTween.FadeTo(hider, iTween.Hash("alpha", 0f, "time", 1f, "delay", 1.4f));
				Invoke("AddHit", 1f);
			}
			collTime = Time.time;
		} else if (Global.actualGameMode.Equals("TimeAttack")) {
			if (Time.time - collTime > 1.3f) {
				Invoke("CanExitFalse", 0.7f);
				Invoke("CanExitTrue", 1.4f);

				iTween.FadeTo(hider, iTween.Hash("alpha", 1f, "time", 0.5f, "delay", 0.7f));
				iTween.FadeTo(hider, iTween.Hash("alpha", 0f, "time", 1f, "delay", 1.4f));
				// In TimeAttack only coloured fields count, and gold counts as two hits.
				if (col.gameObject.tag == "WhiteField" || col.gameObject.tag == "RedField" || col.gameObject.tag == "BlueField") {
					Invoke("AddHit", 1f);
				} else if (col.gameObject.tag == "GoldField") {
					Invoke("AddHit", 1f);
					Invoke("AddHit", 1f);
				}
			}
			collTime = Time.time;
		} else if (Global.actualGameMode.Equals("Training")) {
			if (Time.time - collTime > 1.3f) {
				Invoke("CanExitFalse", 0.7f);
				Invoke("CanExitTrue", 1.4f);

				iTween.FadeTo(hider, iTween.Hash("alpha", 1f, "time", 0.5f, "delay", 0.7f));
				iTween.FadeTo(hider, iTween.Hash("alpha", 0f, "time", 1f, "delay", 1.4f));
				Invoke("AddHit", 1f);
			}
			collTime = Time.time;
		}

		if(!keeperHit)
			if(col.gameObject.layer == keeperLayer)
				PushBack(); 
	}

	/// <summary>
	/// Every 3rd hit in Arcade or 5th in TimeAttack resets the count, raises currentMaxWindSpeed by
	/// 10 while it is below maxWindSpeed, and lowers maxZPos by 5. Other TimeAttack hits only
	/// change the wind direction.
	/// </summary>
	private void AddHit() {
		hitNum++;
		if ((hitNum >= 3 && Global.actualGameMode.Equals("Arcade")) || (hitNum >= 5 && Global.actualGameMode.Equals("TimeAttack"))) {
			hitNum = 0;
			if (windController.currentMaxWindSpeed < windController.maxWindSpeed) {
				windController.currentMaxWindSpeed += 10;
			}
			if (maxZPos > -30) {
				maxZPos -= 5;
			}
			if (Global.actualGameMode.Equals("TimeAttack")) {
				windController.SetWindSpeed();
			}
		} else if (Global.actualGameMode.Equals("TimeAttack")) {
			windController.UpdateDir();
		}

		if (Global.actualGameMode.Equals("Arcade")) {
			windController.SetWindSpeed();
		} else if (Global.actualGameMode.Equals("Training")) {
			windController.SetWindSpeed();
		}
		SwipeController.spinFactor = 0.003f;

	}
	
	/// <summary>
	/// Example with a fixedDeltaTime of 0.02: the timer goes 0.07, 0.05, 0.03, 0.01, then clamps to
	/// 0, giving fractions of about 0.22, 0.44, 0.67, 0.89 and 1. The step that reaches 0 still
	/// snaps to newPos before the component stops.
	/// </summary>
	public void FixedUpdate()
	{
		if(ready)
		{
			interpolationTime -= Time.fixedDeltaTime;
			if(interpolationTime <= 0f)
			{
				enabled = false;
				interpolationTime = 0f; 
			}
			
			float lerp = 1f - interpolationTime/0.09f;
			t.position = Vector3.Lerp(lastPos, newPos, lerp);
			t.eulerAngles = Helper.RotLerp(lastRot, newRot, lerp);
		}
	}

	/// <summary>
	/// Reads fixed-width text: three 5-digit fields in hundredths (for example "00150" gives 1.5),
	/// then three 4-digit Euler angles starting at index 15. Strings shorter than 27 characters or
	/// with non-digit fields throw.
	/// </summary>
	public void SetNextPos(string data)
	{
		Vector3 nextPosInVel = Vector3.zero;
		nextPosInVel.x = 0.01f*int.Parse(data.Substring(0, 5));
		nextPosInVel.y = 0.01f*int.Parse(data.Substring(5, 5));
		nextPosInVel.z = 0.01f*int.Parse(data.Substring(10, 5));
		
		int start = 15;
		
		Vector3 rotationInVel = Vector3.zero;
		rotationInVel.x = int.Parse(data.Substring(start, 4));
		rotationInVel.y = int.Parse(data.Substring(start + 4, 4));
		rotationInVel.z = int.Parse(data.Substring(start + 8, 4));
		
		SetNextPos(nextPosInVel, rotationInVel);
	}

	/// <summary>
	/// Interpolates from the current transform, so a new call in the middle of a move starts again
	/// from where the ball is.
	/// </summary>
	public void SetNextPos(Vector3 nextPos, Vector3 nextRot)
	{
		enabled = true;
		
		interpolationTime = 0.09f;
		lastPos = t.position;
		newPos = nextPos;
		lastRot = t.eulerAngles;
		newRot = nextRot;
	}
	
	/// <summary>
	/// Call before Resume, or Resume restores stale or zero velocities.
	/// </summary>
	public void Pause()
	{
		rb.isKinematic = true;
		velocity = rb.velocity;
		angVelocity = rb.angularVelocity;
	}
	
	public void Resume()
	{
		rb.isKinematic = false;
		rb.WakeUp();
		rb.velocity = velocity;
		rb.angularVelocity = angVelocity;
	}
	
	/// <summary>
	/// Physics mode lets the rigidbody simulate the ball, while kinematic mode turns off its
	/// collider and gravity so it can be moved directly.
	/// </summary>
	public void SwitchToPhysicsMode()
	{
		collider.enabled = true;
		rb.isKinematic = false;
		rb.useGravity = true;
		rb.interpolation = RigidbodyInterpolation.Interpolate;
	}
	
	public void SwitchToKinematicMode()
	{
		collider.enabled = false;
		rb.isKinematic = true;
		rb.useGravity = false;
		rb.interpolation = RigidbodyInterpolation.None;
	}

	
	// Serialize 
	public string StateToString()
	{
		return transform.SerializeLocal();
	}
	
	public void StringToState(string stateString)
	{
		transform.DeserializeLocal(stateString);
	}
	
	public void Hide()
	{
		// Disabling also stops any running interpolation.
		enabled = false;
		gameObject.SetActive(false);
	}
	
	public void Show()
	{
		enabled = true;
		gameObject.SetActive(true);
	}

}
