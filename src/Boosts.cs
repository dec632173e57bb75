/*
 * Starts a match scene: Start picks the loading screen for the game mode, then schedules AdShow at
 * 1 s and Init at 1.1 s. Init either starts Training through Play or opens the boosts menu for
 * Arcade and TimeAttack. From that menu, EquipBoost sets the boost flags and charges gold, and
 * Play shows the gameplay UI and the slow-motion button. Each frame, Update follows the fired ball
 * and schedules StartSeek to steer it when the seeker is equipped. The equip flags are static, so
 * they stay set after a scene reload until TurnOffBoosts clears them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Boosts : MonoBehaviour
{
	public GameObject boostsMenu;

    /// <summary>
    /// Static boost flags keep their values across scene loads until TurnOffBoosts resets them.
    /// </summary>
    public static bool secondChanceEquiped = false;

	public static bool seekerEquiped;
	public static bool powerKickEquiped;
	private GameObject ball;
	public GameObject goalAnchor;
	/// <summary>
	/// X position that splits the goal into left and right halves for Update. It is set only
	/// through SetGoldMiddlePos and is 0 until then.
	/// </summary>
	private float goldMiddleX;
	public GameObject swipeControlObj;
	public SwipeController swipeControl;
	/// <summary>
	/// Update writes this each frame while the ball is fired, and StartSeek reads it to steer
	/// toward the other side.
	/// </summary>
	private bool ballRight;

	/// <summary>
	/// Stays false from Start until the loading screen is dismissed, either by a tap in OnMouseDown
	/// or directly in Init for Training and retries.
	/// </summary>
	public static bool canExit;
	private GameObject uiControl;
	
	public MeshRenderer icon;
	public Texture trainingTex;
	public Texture arcadeTex;
	public Texture championshipTex;
	public Texture multiplayerTex;
	public Texture timeAttackTex;

    public GameObject slowMoButton;
    public TextMesh slowMoButtonText;

	public GameObject loadingScreen;
	public GameObject loadingScreenFTArcade;
	public GameObject loadingScreenFTTime;
	public TextMesh tapToPlayArcade;
	public TextMesh tapToPlayTA;

	public BoxCollider bc;

	public float slowMoTimeScale = 0.5f;
	public bool crowd = true;
	public GameObject crowd1;
	public GameObject crowd2;
	public GameObject crowd3;
	public GameObject crowd4;
    
	public static bool stop;

	/// <summary>
	/// True on the first Arcade or TimeAttack visit; the loading screen then waits for a tap
	/// instead of hiding itself after five seconds.
	/// </summary>
	private bool firstScreen;

	void Start()
	{
		// The first-time flag is cleared in PlayerPrefs and in memory, so the tap prompt appears
		// only once. Retries skip this branch and keep the loadingScreen assigned in the
		// inspector.
		if (Global.actualGameMode == "Arcade" && !GlobalController.instantiate.isRetry) {
				if (GlobalController.instantiate.arcadeFirstTime) {
					PlayerPrefs.SetInt ("arcadeFirstTime", 0);
					GlobalController.instantiate.arcadeFirstTime = false;
					firstScreen = true;
				} else {
					tapToPlayArcade.gameObject.SetActive (false);
				}
				loadingScreen = loadingScreenFTArcade;
		} else if (Global.actualGameMode == "TimeAttack" &&!GlobalController.instantiate.isRetry) {
				if (GlobalController.instantiate.timeAttackFirstTime) {
					PlayerPrefs.SetInt ("timeAttackFirstTime", 0);
					GlobalController.instantiate.timeAttackFirstTime = false;
					firstScreen = true;
				} else {
					tapToPlayTA.gameObject.SetActive (false);
				}
				loadingScreen = loadingScreenFTTime;
		}

		loadingScreen.SetActive (true);
		// On later visits the tap handler runs automatically after five seconds.
		if (! firstScreen)
			StartCoroutine(HideLoadingScreen());

		// AdShow at 1 s runs before Init at 1.1 s, so in Training Play turns ads off again right
		// after AdShow turns them on.
		Invoke("AdShow", 1);

		ball = GameObject.FindGameObjectWithTag("Ball");
		uiControl = GameObject.FindGameObjectWithTag("UIControl");

		Invoke("Init", 1.1f);
		canExit = false;
	}

	IEnumerator HideLoadingScreen() {
		yield return new WaitForSeconds(5);
		// Acts only if a tap has not already hidden the screen.
		if (loadingScreen.activeSelf) {
			OnMouseDown();
		}
	}
		
	private void AdShow()
	{
		// Every exception is swallowed, so ad errors do not stop startup.
		try
		{
			AdController.ac.canAddsShow = true;
			AdController.ac.OnReloaded();
		}
		catch{}
	}

	private void Init()
	{
		// Training and retries skip the tap-to-play step: the screen is hidden, pausing is allowed
		// and bc is disabled. The isRetry flag is consumed here.
		if (Global.actualGameMode == "Training" || GlobalController.instantiate.isRetry)
		{
			GlobalController.instantiate.isRetry = false;
			loadingScreen.SetActive(false);
			ButtonPause.instantiate.canPause = true;
			bc.enabled = false;
			canExit = true;
		}
		// The gameplay UI stays hidden until Play runs.
		uiControl.SetActive(false);
		if (Global.actualGameMode == "Training")
		{
			Play();
		}
		if (Global.actualGameMode == "Arcade")
		{
			boostsMenu.SetActive(true);
		}
		if (Global.actualGameMode == "TimeAttack")
		{
			boostsMenu.SetActive(true);
		}
	}

	/// <summary>
	/// Unity calls this when bc is clicked; disabling bc afterwards stops further taps.
	/// </summary>
	void OnMouseDown()
	{
		loadingScreen.SetActive(false);
		ButtonPause.instantiate.canPause = true;
		canExit = true;
		bc.enabled = false;
	}

    /// <summary>
    /// Dispatches to the matching toggle, then charges gold: equipping subtracts boostCost and
    /// unequipping refunds it. For example, equipping with cost 50 calls GoldUpdate(-50).
    /// </summary>
    public void EquipBoost(int boostCost, bool isEquiped, EquipBoost.BoostType boostType)
    {   
        switch (boostType)
        {
            case global::EquipBoost.BoostType.SlowMotion:
                SlowMotion(isEquiped);
                break;
            case global::EquipBoost.BoostType.SecondChance:
                SecondChance(isEquiped);                
                break;
            case global::EquipBoost.BoostType.Combo:
                ComboX12(isEquiped);                
                break;
            case global::EquipBoost.BoostType.PowerKick:
                PowerKick(isEquiped);
                break;
            case global::EquipBoost.BoostType.Seeker:
                Seeker(isEquiped);        
                break;
        }                
		GoldController.gc.GoldUpdate (isEquiped ? - boostCost : boostCost);     
    }

	public void SetGoldMiddlePos(Vector3 goldPos)
	{
        goldMiddleX = goldPos.x;
	}

	public void Play()
	{
		try
		{
			AdController.ac.canAddsShow = false;
		}
		catch{}
		boostsMenu.SetActive(false);
		uiControl.SetActive(true);
		UiBoostsIconsToShow();
		if (Global.actualGameMode == "TimeAttack")
		{
			TimeMeasure.measureEnabled = true;
		}
	}

   public void UiBoostsIconsToShow()
   {                
        // The label shows the uses left, so after 2 uses it reads x4, and the button is not shown
        // once 6 uses are spent.
        if (showSlowMoButton && slowMoUseCnt < 6)
        {
            slowMoButton.SetActive(true);
            SlowMoButtonToggle(true);
            slowMoButtonText.text = "x" + (6 - slowMoUseCnt);
        }
   }
    private void SlowMoButtonToggle(bool enabled)
    {
        if (enabled)
        {
            slowMoButton.SetActive(true);
        }
        else
        {
            slowMoButton.SetActive(false);
        }
        slowMoButton.GetComponent<BoxCollider>().enabled = enabled;
    }

    /// <summary>
    /// Outside Training, each of these toggles adds to its statistic on every call, whether it
    /// equips or unequips.
    /// </summary>
    public void SecondChance(bool isEquiped)
    {
        secondChanceEquiped = isEquiped;        
        if (Global.actualGameMode != "Training")
            Statistics.secondChanceUsed++;
    }

    public void ComboX12(bool isEquiped)
    {
        // The combo boost raises the multiplier cap from 11 to 12; TurnOffBoosts restores 11.
        PointFieldsController.maxMultiplier = isEquiped ? 12 : 11;
        if (Global.actualGameMode != "Training")
            Statistics.comboBreakerUsed++;
    }

    public void PowerKick(bool isEquiped)
    {
        powerKickEquiped = isEquiped;
        if (Global.actualGameMode != "Training")
            Statistics.powerUsed++;
    }

    public void Seeker(bool isEquiped)
    {
        seekerEquiped = isEquiped;
        if (Global.actualGameMode != "Training")
            Statistics.seekerUsed++;
    }
    
    public void SlowMotion(bool isEquiped)
    {
        showSlowMoButton = isEquiped;
        if (Global.actualGameMode != "Training")
            Statistics.slowmoUsed++; 
    }
    int slowMoUseCnt;
    bool showSlowMoButton;
	/// <summary>
	/// Works as a toggle. At normal speed, and only more than 0.7 s after Ball.collTime, it slows
	/// time, records the use and hides the button. Any other call restores time scale 1.
	/// </summary>
	public void ChangeTimeScale()
	{
		if (Time.timeScale == 1 && Time.time - Ball.collTime > .7f)
		{
			Time.timeScale = slowMoTimeScale;
			Statistics.slowmoUsed++;
			Statistics.SaveStats();
            SlowMoButtonToggle(false);
            slowMoUseCnt++;
		}
		else
		{
			Time.timeScale = 1;
		}
	}

	/// <summary>
	/// Lets StartSeek be scheduled only once per flight; Update re-arms it after the ball stops
	/// being fired.
	/// </summary>
	private bool seekerReady = true;

	public void StartSeek()
	{
		GameObject[] targets;

		if(Global.actualGameMode.Equals("TimeAttack"))
		{
			targets = GameObject.FindGameObjectsWithTag("Target");
		}
		else
		{
			targets = GameObject.FindGameObjectsWithTag("GoldField");
		}

		float targetsMiddleX = 0;

		if(targets.Length > 0)
			targetsMiddleX += targets[0].transform.position.x;

		if(targets.Length > 1)
			targetsMiddleX += targets[1].transform.position.x;
		
		targetsMiddleX /= targets.Length;

		// The same 0.005 value is passed to SeekerRun below.
		SwipeController.spinFactor = 0.005f;

		swipeControlObj = GameObject.FindGameObjectWithTag ("SwipeControl");
		if (swipeControlObj != null)
			swipeControl = (SwipeController)swipeControlObj.GetComponent (typeof(SwipeController));

		if (swipeControl != null && GlobalController.instantiate.canPlay)
		{
			// A ball right of goldMiddleX is pushed left, and a ball on or left of it is pushed
			// right.
			if (ballRight){
				swipeControl.SeekerRun (Vector3.left, 0.005f);
			}
			else
			{
				swipeControl.SeekerRun (Vector3.right, 0.005f);
			}
		}
	}
	
	void Update()
	{
		if (GlobalController.instantiate.canPlay)
		{
			if (Ball.isFired)
			{
				if (ball.transform.position.x <= goldMiddleX)
				{
					ballRight = false;
				}
				else
				{
					ballRight = true;
				}

				// Central band between 25% and 75% of Global.goldPos.x. For example, with
				// goldPos.x 8, positions strictly between 2 and 6 stop all spin instead of
				// seeking.
				if (ball.transform.position.x > Global.goldPos.x * 0.25f && ball.transform.position.x < Global.goldPos.x * 0.75f) 
				{
					if (swipeControl != null)
					{
						swipeControl.StopAllSpins ();
						swipeControl.StopSpinAfterDelay ();
					}
				}
				else if (seekerEquiped && seekerReady)
				{
	            	seekerReady = false;
					Invoke("StartSeek", 0.5f);
	         	}

	         }
	        else if (seekerEquiped && !seekerReady)
	        {	
				swipeControl.SeekerStop ();
	         	seekerReady = true;
	        }
	    }
	}

    /// <summary>
    /// Slow motion is an instance field and is not reset here.
    /// </summary>
    public static void TurnOffBoosts()
    {
        secondChanceEquiped = false;
        seekerEquiped = false;
        PointFieldsController.maxMultiplier = 11;
        powerKickEquiped = false;
    }
}
