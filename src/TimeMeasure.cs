/*
 * Counts down a time limit on a TextMesh and ends the round when it runs out. Update adds frame
 * time to timePassed only while the static measureEnabled is set, then shows the remaining time as
 * MM:SS. Start clears the count but leaves measureEnabled false until StartTimeAgain. At zero it
 * blocks play and notifies the AdController object. It then either spends an equipped second
 * chance or records statistics and shows the end screen 1.5 s later. endActive keeps this handling
 * from repeating every frame while time stays at zero.
 */
using UnityEngine;

public class TimeMeasure : MonoBehaviour
{
	private float timePassed;
	private int minutes;
	private int seconds;
	public TextMesh timeFont;
	private string minutesStr;
	private string secondsStr;
	private string allLevelTimeStr;
	public float timeLimitSeconds;
	public int timeLimitMinutes;

	public HighScore highScore;

	public PointFieldsController pointFieldsController;
	public EndGameScreenController endGameScrController;
	public GameObject secondChanceObj;

	static public bool measureEnabled = false;
	
	private void Awake()
	{
		// Keeps only whole minutes; 150 s gives 2.
		timeLimitMinutes = (int)(timeLimitSeconds/60);
	}
	
	private void Start()
	{
		GlobalController.instantiate.canPlay=true;
		timePassed = 0;
		measureEnabled=false;
		GameObject.Find("AdController").GetComponent<AdManagerClick>().plusGameInt();
	}
	
	public void ResetTimer()
	{
		timePassed = 0;
	}
	
	private void ShowEndGameScreen()
	{
		
		endGameScrController.ShowEndGameScreen();
		
	}

	public float TimePassed
	{
		get{return timePassed;}
		set{timePassed=value;}
	}
	
	private void Update()
	{
		if (measureEnabled)
		{
			timePassed+=Time.deltaTime;
		}

		// Example: with a 60 s limit and timePassed 45.3, 14.7 s remain, giving minutes 0 and
		// seconds 14. With 0.7 s left, seconds is already 0, so the round ends then.
		minutes=(int)((timeLimitSeconds-timePassed)/60);
		seconds=(int)((timeLimitSeconds-timePassed)%60);
		if (seconds<=0 && minutes == 0 && !endActive)
		{
			GlobalController.instantiate.canPlay = false;
			seconds = 0;
			endActive = true;

			GameObject.Find("AdController").GetComponent<AdManagerClick>().EndGame();

			// The second chance sets timePassed to 44 and skips stats and the end screen.
			if(Boosts.secondChanceEquiped)
				SecondChance();
			else
			{
				measureEnabled=false;
				// ResetTimer runs after 3 s with measureEnabled off, so the label shows the full
				// limit again.
				Invoke("ResetTimer",3f);
			
				Statistics.totalGamesCompleted++;
				Statistics.taGamesCompleted++;

				// Accuracy is a whole percent of made over attempted; 7 of 9 gives 77. With no
				// attempts the value is set to 0 instead of dividing.
				if(Statistics.taKicksAttemted != 0)
					Statistics.taKickAccuracy = (int)((float)Statistics.taFieldGoalsMade / Statistics.taKicksAttemted * 100.0f);
				else
					Statistics.taKickAccuracy = 0;

				if(Global.maxMultiplier > Statistics.taHighestCombo)
					Statistics.taHighestCombo = Global.maxMultiplier;

				Global.maxMultiplier = 1;

				Statistics.SaveStats();

				pointFieldsController.ToggleUiControlEnable(false);
				Boosts.TurnOffBoosts();

		        Invoke ("ShowEndGameScreen", 1.5f);
			}
		}
		else if(seconds > 0 || minutes!=0)
			endActive = false;

		// Pads single digits, so 2 minutes 5 seconds shows as 02:05.
		if(minutes<10)
			minutesStr="0"+minutes.ToString();
		else
			minutesStr=minutes.ToString();
		if(seconds<10)
			secondsStr="0"+seconds.ToString();
		else
			secondsStr = seconds.ToString();
		
		allLevelTimeStr=minutesStr+":"+secondsStr;
		
		timeFont.text=allLevelTimeStr;
	}

	public bool endActive;

	private void SecondChance()
	{
		ResetTimer();
		// Remaining time after the second chance is timeLimitSeconds minus 44, for example 16 s
		// with a 60 s limit.
		timePassed = 44;
		GlobalController.instantiate.canPlay = true;
		Boosts.secondChanceEquiped = false;
		float secondChanceTime = 0.7f;
		
		// The first tween pops the indicator to full size over 0.7 s. The second, delayed by the
		// same 0.7 s, shrinks it back to zero.
		iTween.ScaleTo( secondChanceObj, iTween.Hash
		               ( "time",    secondChanceTime, 
		                "scale",    new Vector3( 1, 1, 1),
		                "easetype", iTween.EaseType.easeOutBounce));
		
		iTween.ScaleTo( secondChanceObj, iTween.Hash
		               ( "time",    secondChanceTime, 
		                "scale",    new Vector3( 0, 0, 0),
		                "easetype", iTween.EaseType.easeOutBounce,
		                "delay",    secondChanceTime));		
	}

	/// <summary>
	/// Pauses counting and returns the elapsed seconds without clearing them.
	/// </summary>
	public float StopTimeMeasureAndGetTime()
	{
		measureEnabled=false;
		return timePassed;
	}
	
	public void StartTimeAgain()
	{
		measureEnabled=true;
		ResetTimer();
	}
	
	/// <summary>
	/// Debug button: subtracting from timePassed adds 5 s to the remaining time.
	/// </summary>
	private void OnGUI()
	{
    	if(!DebugScript.onGuiEnabled)
    	    return;

		if(GUI.Button(new Rect(Screen.width/2-50,Screen.height-50,50,50), "+5s"))
		{
			timePassed-=5;
		}
	}
}
