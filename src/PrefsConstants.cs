public class PrefsConstants
{
	// Options
	public const string DATA = "Data";
	
	// Champ Game State Info
	public const string CHAMP_SAVED = "IsChampSaved";
	public const string LAST_PLAYED_NATION = "LastPlayedNation";
	
	// Challenge States
	public const string CHALLENGE_UNLOCKED = "ChallengeUnlocked";
}
