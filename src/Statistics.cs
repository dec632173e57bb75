/*
 * Keeps lifetime, arcade and time-attack statistics in static fields, saves them to PlayerPrefs as
 * one pipe-separated string and runs a play-time clock. One persistent instance survives scene
 * loads. Start reads the stored play time, Update advances it each frame and rebuilds the shared
 * display string, and OnApplicationQuit writes both the time and the statistics back. InitStats
 * must be called to load the statistics: it reads the saved string, parses every value by its
 * fixed position, then rewrites the string at once. SaveStats and InitStats share one field order,
 * so the two must always change together.
 */
using UnityEngine;
using System.Collections;

public class Statistics : MonoBehaviour
{

	//	Main Menu
	public static float  timePlayed = 0;
	public static int totalGamesCompleted;
	public static int totalKicksAttempted;
	public static int totalFieldGoalsMade;
	public static int totalKicksYardage;
	public static int highestWindSpeed;
	public static int secondChanceUsed;
	public static int comboBreakerUsed;
	public static int slowmoUsed;
	public static int powerUsed;
	public static int seekerUsed;

	//	Arcade Mode
	public int TimePassed {
		// Whole seconds of the running clock: the getter truncates, so 59.9 reads as 59, while the
		// setter stores the exact value.
		get {
			return (int)timePassed;
		}
		set {
			timePassed = value;
		}
	}
	public static int arcadeHighScore;
	public static int arcadeGamesCompleted;
	public static int arcadeKicksAttemted;
	public static int arcadeFieldGoalsMade;
	public static int arcadeMissedFieldGoals;
	public static int arcadeKickAccuracy;
	public static int arcadeLongestStreak;
	public static int arcadeKickYardage;
	public static int arcadeLongestFieldGoalMade;
	public static int arcadeNumberOfCenterBands;
	public static int arcadeNumberOfInnerBands;
	public static int arcadeNumberOfOuterBands;
	public static int arcadeNumberOfGoldBands;
	public static int arcadeHighestCombo;

	//	Time Attack Mode
	public static int taHighScore;
	public static int taGamesCompleted;
	public static int taKicksAttemted;
	public static int taFieldGoalsMade;
	public static int taMissedFieldGoals;
	public static int taKickAccuracy;
	public static int taLongestStreak;
	public static int taKickYardage;
	public static int taLongestFieldGoalMade;
	public static int taNumberOfCenterBands;
	public static int taNumberOfInnerBands;
	public static int taNumberOfOuterBands;
	public static int taNumberOfGoldBands;
	public static int taHighestCombo;


	/// <summary>
	/// Static, so it outlives scene loads and lets Awake tell whether a persistent instance already
	/// exists.
	/// </summary>
	public static bool instanceCreated = false;


	/// <summary>
	/// Running play time in seconds, seeded from the "TimePlayed" preference and saved back on
	/// quit.
	/// </summary>
	private float timePassed = 0;
	private int minutes = 0;
	private int seconds = 0;
	private int hours = 0;

	private string minutesStr = "";
	private string secondsStr = "";
	/// <summary>
	/// Stays empty until the clock reaches its first full hour, and from then on holds the last
	/// hour text.
	/// </summary>
	private string hoursStr = "";

	/// <summary>
	/// Formatted play time rebuilt every frame for other code to read, such as "1h 02:05" or
	/// "02:05".
	/// </summary>
	public static string allLevelTimeStr = "";

	private GameObject go;

    /// <summary>
    /// A missing "TimePlayed" key reads as 0, so a first run starts the clock at zero.
    /// </summary>
    void Start()
    {
		timePassed = PlayerPrefs.GetFloat("TimePlayed");
		
    }


	IEnumerator CheckStats()
	{
		while (true)
		{
			yield return new WaitForSeconds(3f);
		}
	}

    /// <summary>
    /// The first instance marks itself and survives later scene loads. Any copy created when its
    /// scene loads again destroys itself, so only one clock keeps counting.
    /// </summary>
    void Awake()
    {
		if(!instanceCreated)
		{
			instanceCreated = true;
			DontDestroyOnLoad(this.gameObject);
			
		}else{
			Destroy(this.gameObject);
		}
    }


    /// <summary>
    /// The saved string alternates label and value, so splitting on '|' puts every value at an odd
    /// index: "Total Games Completed|3|Total Kicks Attempted|10" gives index 1 = 3 and index 3 =
    /// 10. Each index below must match the place of its field in SaveStats.
    /// </summary>
    public void InitStats()
    {
		string[] savedStats = GetSavedStats();

		totalGamesCompleted = System.Convert.ToInt32(savedStats[1]);	//	number of games completed
		totalKicksAttempted = System.Convert.ToInt32(savedStats[3]);	//	number of kicks attempted
		totalFieldGoalsMade = System.Convert.ToInt32(savedStats[5]);	//	number of field goals made
		totalKicksYardage = System.Convert.ToInt32(savedStats[7]);	//	Kicks yardage
		highestWindSpeed = System.Convert.ToInt32(savedStats[9]);		//	Highest wind speed achieved
		secondChanceUsed = System.Convert.ToInt32(savedStats[11]);		//	Second chance boost used
		comboBreakerUsed = System.Convert.ToInt32(savedStats[13]);		//	Combo Breaker boost used
		slowmoUsed = System.Convert.ToInt32(savedStats[15]);	        //	Slowmo boost used
		powerUsed = System.Convert.ToInt32(savedStats[17]);	        //	Power boost used
		seekerUsed = System.Convert.ToInt32(savedStats[19]);	       //	Seeker boost used
		
		arcadeHighScore = System.Convert.ToInt32(savedStats[21]);
		arcadeGamesCompleted = System.Convert.ToInt32(savedStats[23]);
		arcadeKicksAttemted = System.Convert.ToInt32(savedStats[25]);
		arcadeFieldGoalsMade = System.Convert.ToInt32(savedStats[27]);
		arcadeMissedFieldGoals = System.Convert.ToInt32(savedStats[29]);
		arcadeKickAccuracy = System.Convert.ToInt32(savedStats[31]);
		arcadeLongestStreak = System.Convert.ToInt32(savedStats[33]);
		arcadeKickYardage = System.Convert.ToInt32(savedStats[35]);
		arcadeLongestFieldGoalMade = System.Convert.ToInt32(savedStats[37]);
		arcadeNumberOfCenterBands = System.Convert.ToInt32(savedStats[39]);
		arcadeNumberOfInnerBands = System.Convert.ToInt32(savedStats[41]);
		arcadeNumberOfOuterBands = System.Convert.ToInt32(savedStats[43]);
		arcadeNumberOfGoldBands = System.Convert.ToInt32(savedStats[45]);
		arcadeHighestCombo = System.Convert.ToInt32(savedStats[47]);
		
		taHighScore = System.Convert.ToInt32(savedStats[49]);
		taGamesCompleted = System.Convert.ToInt32(savedStats[51]);
		taKicksAttemted = System.Convert.ToInt32(savedStats[53]);
		taFieldGoalsMade = System.Convert.ToInt32(savedStats[55]);
		taMissedFieldGoals = System.Convert.ToInt32(savedStats[57]);
		taKickAccuracy = System.Convert.ToInt32(savedStats[59]);
		taLongestStreak = System.Convert.ToInt32(savedStats[61]);
		taKickYardage = System.Convert.ToInt32(savedStats[63]);
		taLongestFieldGoalMade = System.Convert.ToInt32(savedStats[65]);
		taNumberOfCenterBands = System.Convert.ToInt32(savedStats[67]);
		taNumberOfInnerBands = System.Convert.ToInt32(savedStats[69]);
		taNumberOfOuterBands = System.Convert.ToInt32(savedStats[71]);
		taNumberOfGoldBands = System.Convert.ToInt32(savedStats[73]);
		taHighestCombo = System.Convert.ToInt32(savedStats[75]);

		// Writes the just-parsed values straight back in the current layout.
		SaveStats();
    }

    /// <summary>
    /// Returns the split saved string. When nothing is stored yet, it first creates the string from
    /// the current static values, which start at zero on a fresh install.
    /// </summary>
    private string[] GetSavedStats()
    {
        string saved = PlayerPrefs.GetString("SavedStats");
        if (string.IsNullOrEmpty(saved))
        {
            SaveStats();	//	if no stats recorded, start with zero
            saved = PlayerPrefs.GetString("SavedStats");
        }
        string[] savedStats = saved.Split(new char[] { '|' });
        return savedStats;
    }

    /// <summary>
    /// Splits the clock into hours, minutes and seconds and zero-pads the last two. For 3725.4
    /// seconds, minutes is 62, seconds 5 and hours 1; minutes then wraps to 2, giving "1h 02:05".
    /// </summary>
    void Update()
    {
		timePassed += Time.deltaTime;
		
		minutes = (int)(timePassed / 60.0f);
		seconds = (int)(timePassed % 60.0f);
		hours = minutes/60;
		
		if(minutes >= 60){minutes = (int)(minutes%60.0f);}
		
		if(minutes < 10)
		{
			minutesStr = "0" + minutes.ToString();
		}else{
			minutesStr = minutes.ToString();
		}
		
		
		if(seconds < 10)
		{
			secondsStr = "0" + seconds.ToString();
		}else{
			secondsStr = seconds.ToString();
		}
		
		if(hours != 0){hoursStr = hours.ToString()+"h ";}	
		
		allLevelTimeStr = hoursStr + minutesStr + ":" + secondsStr;
    }

    /// <summary>
    /// Builds the label-value pairs in a fixed order. The trailing numbers mark each value's index
    /// after splitting, which InitStats relies on, so new entries belong at the end of both
    /// methods. Parsing ignores the labels, which is why arcade and time-attack labels can repeat.
    /// </summary>
    public static void SaveStats()
    {
		string statsString = "";
		
        statsString += "Total Games Completed|" + totalGamesCompleted; //1
        statsString += "|Total Kicks Attempted|" + totalKicksAttempted;//3
        statsString += "|Total Field Goals Made|" + totalFieldGoalsMade; //5
        statsString += "|Total Kicks Yardage|" + totalKicksYardage;   //7
        statsString += "|Highest Wind Speed|" + highestWindSpeed; //9
        statsString += "|Second Chance Used|" + secondChanceUsed; //11
        statsString += "|Combo Breaker Used|" + comboBreakerUsed; //13
		statsString += "|Slowmo Used|" + slowmoUsed; //15
		statsString += "|Power Used|" + powerUsed; //17
		statsString += "|Seeker Used|" + seekerUsed;//19
		
		statsString += "|High Score|" + arcadeHighScore;	//21
		statsString += "|Games Completed|" + arcadeGamesCompleted;	//23
		statsString += "|Kicks Attempted|" + arcadeKicksAttemted;	//25
		statsString += "|Field Goals Mode|" + arcadeFieldGoalsMade;	//27
		statsString += "|Missed Field Goals|" + arcadeMissedFieldGoals;//29
		statsString += "|Kick Accuracy|" + arcadeKickAccuracy;//31
		statsString += "|Longest Streak|" + arcadeLongestStreak;//33
		statsString += "|Kick Yardage|" + arcadeKickYardage;//35
		statsString += "|Longest Field Goal Made|" + arcadeLongestFieldGoalMade;//37
		statsString += "|Number Of Center Bands|" + arcadeNumberOfCenterBands;//39
		statsString += "|Number Of Inner Bands|" + arcadeNumberOfInnerBands;//41
		statsString += "|Number Of Outer Bands|" + arcadeNumberOfOuterBands;//43
		statsString += "|Number Of Gold Bands|" + arcadeNumberOfGoldBands;//45
		statsString += "|Highest Combo|" + arcadeHighestCombo;//47
		
		statsString += "|High Score|" + taHighScore;//49
		statsString += "|Games Completed|" + taGamesCompleted;//51
		statsString += "|Kicks Attempted|" + taKicksAttemted;//53
		statsString += "|Field Goals Made|" + taFieldGoalsMade;//55
		statsString += "|Missed Field Goals|" + taMissedFieldGoals;//57
		statsString += "|Kick Accuracy|" + taKickAccuracy;//59
		statsString += "|Longest Streak|" + taLongestStreak;//61
		statsString += "|Kick Yardage|" + taKickYardage;//63
		statsString += "|Longest Field Goal Made|" + taLongestFieldGoalMade;//65
		statsString += "|Number Of Center Bands|" + taNumberOfCenterBands;//67
		statsString += "|Number Of Inner Bands|" + taNumberOfInnerBands;//69
		statsString += "|Number Of Outer Bands|" + taNumberOfOuterBands;//71
		statsString += "|Number Of Gold Bands|" + taNumberOfGoldBands;//73
		statsString += "|Highest Combo|" + taHighestCombo;//75
		
		
        PlayerPrefs.SetString("SavedStats", statsString);
    }

	/// <summary>
	/// Persists the clock and the statistics when the app closes.
	/// </summary>
	void OnApplicationQuit()
	{
		PlayerPrefs.SetFloat("TimePlayed", timePassed);
		SaveStats();
	}


}
