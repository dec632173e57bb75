/*
 * Fills a statistics screen from the static Statistics values, one TextMesh per value, with
 * matching names. Awake writes every value once with ToString, so those labels show a snapshot
 * taken when the component woke. Only the play-time label is rewritten each frame, from the
 * already formatted Statistics.allLevelTimeStr. The values fall into four blocks: running totals,
 * usage counts, arcade results and a parallel ta set.
 */
using UnityEngine;

public class ShowStats : MonoBehaviour {
	    
    /// <summary>
    /// The only label refreshed every frame; its text arrives already formatted, so no ToString is
    /// needed.
    /// </summary>
    public TextMesh    timePlayed;
	
	/// <summary>
	/// Running totals, copied once in Awake like every field below.
	/// </summary>
	public TextMesh    totalGamesCompleted;
	public TextMesh    totalKicksAttempted;
	public TextMesh    totalFieldGoalsMade;
	public TextMesh    totalKicksYardage;
	
	/// <summary>
	/// Highest wind speed, plus one usage count each for second chance, combo breaker, slowmo,
	/// power and seeker.
	/// </summary>
	public TextMesh    highestWindSpeed;
	public TextMesh    secondChanceUsed;
	public TextMesh    comboBreakerUsed;
	public TextMesh    slowmoUsed;
	public TextMesh    powerUsed;
	public TextMesh    seekerUsed;
	
	/// <summary>
	/// Arcade results. The ta block below holds the same fourteen fields in the same order, and
	/// Awake fills both blocks in that order.
	/// </summary>
	public TextMesh    arcadeHighScore;
	public TextMesh    arcadeGamesCompleted;
	public TextMesh    arcadeKicksAttemted;
	public TextMesh    arcadeFieldGoalsMade;
	public TextMesh    arcadeMissedFieldGoals;
	public TextMesh    arcadeKickAccuracy;
	public TextMesh    arcadeLongestStreak;
	public TextMesh    arcadeKickYardage;
	public TextMesh    arcadeLongestFieldGoalMade;
	public TextMesh    arcadeNumberOfCenterBands;
	public TextMesh    arcadeNumberOfInnerBands;
	public TextMesh    arcadeNumberOfOuterBands;
	public TextMesh    arcadeNumberOfGoldBands;
	public TextMesh    arcadeHighestCombo;

	/// <summary>
	/// Mirrors the arcade block field for field, reading the ta-prefixed members of Statistics.
	/// </summary>
	public TextMesh    taHighScore;
	public TextMesh    taGamesCompleted;
	public TextMesh    taKicksAttemted;
	public TextMesh    taFieldGoalsMade;
	public TextMesh    taMissedFieldGoals;
	public TextMesh    taKickAccuracy;
	public TextMesh    taLongestStreak;
	public TextMesh    taKickYardage;
	public TextMesh    taLongestFieldGoalMade;
	public TextMesh    taNumberOfCenterBands;
	public TextMesh    taNumberOfInnerBands;
	public TextMesh    taNumberOfOuterBands;
	public TextMesh    taNumberOfGoldBands;
	public TextMesh    taHighestCombo;
	

	/// <summary>
	/// Awake runs once per component instance, so reopening the screen without recreating this
	/// object keeps the old numbers. Every label must be assigned in the inspector: an unassigned
	/// one throws, and all labels after it stay unwritten.
	/// </summary>
	void Awake()
	{	
		totalGamesCompleted.text      = Statistics.totalGamesCompleted.ToString();
		totalKicksAttempted.text      = Statistics.totalKicksAttempted.ToString();
		totalFieldGoalsMade.text      = Statistics.totalFieldGoalsMade.ToString();
		totalKicksYardage.text        = Statistics.totalKicksYardage.ToString();
		
		highestWindSpeed.text         = Statistics.highestWindSpeed.ToString();
		secondChanceUsed.text         = Statistics.secondChanceUsed.ToString();
		comboBreakerUsed.text         = Statistics.comboBreakerUsed.ToString();
		slowmoUsed.text               = Statistics.slowmoUsed.ToString();
		powerUsed.text                = Statistics.powerUsed.ToString();
		seekerUsed.text               = Statistics.seekerUsed.ToString();
		
		arcadeHighScore.text          = Statistics.arcadeHighScore.ToString();
		arcadeGamesCompleted.text     = Statistics.arcadeGamesCompleted.ToString();
		arcadeKicksAttemted.text      = Statistics.arcadeKicksAttemted.ToString();
		arcadeFieldGoalsMade.text     = Statistics.arcadeFieldGoalsMade.ToString();
		arcadeMissedFieldGoals.text   = Statistics.arcadeMissedFieldGoals.ToString();
		// Accuracy goes through plain ToString like the counts, so no percent sign or rounding is
		// added here.
		arcadeKickAccuracy.text       = Statistics.arcadeKickAccuracy.ToString();
		arcadeLongestStreak.text      = Statistics.arcadeLongestStreak.ToString();
		arcadeKickYardage.text        = Statistics.arcadeKickYardage.ToString();
		arcadeLongestFieldGoalMade.text  = Statistics.arcadeLongestFieldGoalMade.ToString();
		arcadeNumberOfCenterBands.text   = Statistics.arcadeNumberOfCenterBands.ToString();
		arcadeNumberOfInnerBands.text    = Statistics.arcadeNumberOfInnerBands.ToString();
		arcadeNumberOfOuterBands.text    = Statistics.arcadeNumberOfOuterBands.ToString();
		arcadeNumberOfGoldBands.text     = Statistics.arcadeNumberOfGoldBands.ToString();
		arcadeHighestCombo.text          = Statistics.arcadeHighestCombo.ToString();

		taHighScore.text          = Statistics.taHighScore.ToString();
		taGamesCompleted.text     = Statistics.taGamesCompleted.ToString();
		taKicksAttemted.text      = Statistics.taKicksAttemted.ToString();
		taFieldGoalsMade.text     = Statistics.taFieldGoalsMade.ToString();
		taMissedFieldGoals.text   = Statistics.taMissedFieldGoals.ToString();
		taKickAccuracy.text       = Statistics.taKickAccuracy.ToString();
		taLongestStreak.text      = Statistics.taLongestStreak.ToString();
		taKickYardage.text        = Statistics.taKickYardage.ToString();
		taLongestFieldGoalMade.text  = Statistics.taLongestFieldGoalMade.ToString();
		taNumberOfCenterBands.text   = Statistics.taNumberOfCenterBands.ToString();
		taNumberOfInnerBands.text    = Statistics.taNumberOfInnerBands.ToString();
		taNumberOfOuterBands.text    = Statistics.taNumberOfOuterBands.ToString();
		taNumberOfGoldBands.text     = Statistics.taNumberOfGoldBands.ToString();
		taHighestCombo.text          = Statistics.taHighestCombo.ToString();		
	}
	
	/// <summary>
	/// Rewrites the play-time text every frame, so it keeps counting while the screen is open.
	/// </summary>
	void Update()
	{
        timePlayed.text = Statistics.allLevelTimeStr;
	}
}
