/*
 * Holds goal, miss and defense totals, loading them from PlayerPrefs on construction and writing
 * them back through Save. SendScore only calls Save. currentNation and stats are not stored by
 * this class.
 */
using UnityEngine;

public class Player
{
	public int totalBallsGoal;
	public int totalBallsMissed;
	public int totalBallsDefended;
	public Nationality currentNation;
	public System.Collections.Hashtable stats;

	public Player ()
	{
		Load();
	}
	
	public void Save()
	{
		PlayerPrefs.SetInt("PlayerTotalGoals", totalBallsGoal);
		PlayerPrefs.SetInt("PlayerTotalMisses", totalBallsMissed);
		PlayerPrefs.SetInt("PlayerTotalDefenses", totalBallsDefended);
		
		PlayerPrefs.Save ();
	}
	
	public void Load()
	{
		totalBallsGoal = PlayerPrefs.GetInt("PlayerTotalGoals", 0);
		totalBallsMissed = PlayerPrefs.GetInt("PlayerTotalMisses", 0);
		totalBallsDefended = PlayerPrefs.GetInt("PlayerTotalDefenses", 0);
	}
	
	public void SendScore()
	{
		Save ();
	}
}
