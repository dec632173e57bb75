/*
 * Static store for game-wide state: the current championship and match, score counters, bet state
 * and the persisted currency. Init must run before version, currency or unlock values are read,
 * because it loads them from PlayerPrefs once. Save writes version and currency back as one
 * dot-joined string, together with unlockedChallenge. Setting Currency saves at once and raises
 * CurrencyChangedEvent for any listeners.
 */
using UnityEngine;

public class Global
{
	public static ChampionshipInfo championship = null;
	public static MatchInfo matchInfo = null;
    public static Nationality[] nations = Nations.GetNations();
	static int pLastPlayedNationNum = -1;
	public static int version = 0;
	static int currency = 0;
	public static bool flurryInitialized = false;
	public static bool initialized = false;
	public static bool hasAcceptedMultiplayer = false;

	public static string actualGameMode;
	public static int ballsLeft;
	public static int score;
	public static int yards;
	public static Vector3 goldPos;
	public static int unlockedChallenge = 0;
	public static readonly  int challengesInMode = 11;
	public static int unlockedTrophy = 0;
	public static float ballTrackPosX;
	public static Vector3 camPos;

	public static string BundleID = "com.zensazo_entertainment.worldcup2013";

	public delegate void CurrencyChanged();
  	public static event CurrencyChanged CurrencyChangedEvent;  

	#region  Bet

	static bool myBetAccepted = false;
	static bool opponentBetAccepted = false;

	static int myBet = 0;
	static int opponentBet = 0;

	/// <summary>
	/// Any nonzero bet counts as accepted, and setting 0 withdraws it. isBetAccepted needs both
	/// sides accepted.
	/// </summary>
	public static int myBetValue
	{
	  set{myBet = value;
				if(myBet != 0)
				   myBetAccepted = true;
				else
					myBetAccepted = false;}
	  get{return myBet;}
	}

	public static int opponentBetValue
	{
	    set{opponentBet = value;
			   	if(opponentBet != 0)
					opponentBetAccepted = true;
				else
					opponentBetAccepted = false;}
		get{return opponentBet;}
	}
	public static int multiplier = 1;
	public static int ballsFired = 0;
	public static int maxMultiplier = 1;

	public static bool isBetAccepted
	{
		get
		{
		   if(myBetAccepted && opponentBetAccepted)
				return true;
			return false;
		}
	}
	
	#endregion

	public static ChampionshipInfo NewChampionship(int nation)
	{
		championship = ChampionshipInfo.CreateNew(nation);
		
		return championship;
	}
	
	public static ChampionshipInfo LoadChampionship()
	{
		championship = ChampionshipInfo.CreateAndLoad();
		return championship;
	}

	public static int lastPlayedNationNum
	{
		get
		{
			return pLastPlayedNationNum;
		}
		set
		{
			// Writes to PlayerPrefs only when the value changes, so assigning the same nation
			// again costs no disk save.
			if(pLastPlayedNationNum != value)
			{
				pLastPlayedNationNum = value;
				PlayerPrefs.SetInt("LastPlayedNation", pLastPlayedNationNum);
				PlayerPrefs.Save();
			}
		} 
	}

  public static int Currency
  {
    get { return currency; }
    set
    { 
	currency = value;
	Save();
	if( CurrencyChangedEvent != null ) CurrencyChangedEvent();
    }
  }

	public static void Init()
	{
		if(!initialized)
		{
			Options.Init();
			Unlockables.Init();

			// Data is stored as version.currency. The default "1.0" yields version 1 and currency
			// 0, and a stored "2.150" gives version 2 and currency 150.
			string[] all = PlayerPrefs.GetString("Data", "1.0").Split('.');
			
			version = int.Parse(all[0]);
			currency = int.Parse(all[1]);

			pLastPlayedNationNum = PlayerPrefs.GetInt("LastPlayedNation", -1);
			unlockedChallenge = PlayerPrefs.GetInt("unlockedChallenge", 0);
			// The trophy value defaults to -1 here, while unlockedChallenge defaults to 0.
			unlockedTrophy = PlayerPrefs.GetInt("UnlockedTrophy", -1);
			initialized = true;
		}
	}

	public static void Save()
	{
		// Concatenation builds the version.currency form that Init splits on '.'.
		string result = version + ".";
		result += currency;
		
		PlayerPrefs.SetString("Data", result);

		PlayerPrefs.SetInt("unlockedChallenge", unlockedChallenge);
		PlayerPrefs.Save();
	}
}
