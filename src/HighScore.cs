/*
 * Shows and records the best score for each game mode, stored in PlayerPrefs under the mode name
 * followed by "HighScore"; a missing key reads as 0. SaveHighScore writes only a strictly higher
 * score, and for the Arcade and TimeAttack modes also copies it into Statistics and saves them.
 */
using System;
using UnityEngine;


public class HighScore : MonoBehaviour
{
	public TextMesh highScore;

	private void Awake()
	{
		int savedHighScore = PlayerPrefs.GetInt(Global.actualGameMode + "HighScore");
		this.highScore.text = savedHighScore.ToString();
	}

	public void SaveHighScore()
	{
		int savedHighScore = PlayerPrefs.GetInt(Global.actualGameMode + "HighScore");
		if (Global.score > savedHighScore)
		{
			PlayerPrefs.SetInt(Global.actualGameMode + "HighScore", Global.score);
			this.highScore.text = Global.score.ToString();
			if (Global.actualGameMode.Equals("Arcade"))
			{
				Statistics.arcadeHighScore = Global.score;
			}
			else if (Global.actualGameMode.Equals("TimeAttack"))
			{
				Statistics.taHighScore = Global.score;
			}
			Statistics.SaveStats();
		}
	}
}
