/*
 * Holds three static achievement tables, saves and loads their unlocked flags through PlayerPrefs,
 * and builds the on-screen list of cards. ShowAchievements loads the flags and removes any earlier
 * cards. ShowAchievementsGroup then creates one card per entry under bars, stacked 20 units apart,
 * and HideAchievements shrinks them. UnlockAchievement looks an entry up by type and name. If that
 * entry is still locked, it spawns a pop-up card from Resources, marks the entry unlocked and
 * saves all three tables.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchievementsController : MonoBehaviour 
{
	public GameObject achievementPrefab;
	public Material penaltyIcon;
	public Material challengeIcon;
	public Material otherIcon;
	public GameObject menuModel;

	public Transform bars;
	public Material[] backgrounds;
	public GameObject[] icons;
    public GameObject[] backButtons;
	/// <summary>
	/// Holds the cards now shown, in display order. Its Count sets each new card's slot and the
	/// scroll range that AchievementRoller uses.
	/// </summary>
	private List<GameObject> list = new List<GameObject>();
	/// <summary>
	/// Set while a pop-up card is on screen and cleared when it closes; pop-ups started in the
	/// meantime wait on it.
	/// </summary>
	public static bool isUnlocking = false;
	
	/// <summary>
	/// Entry order matters because the saved string keeps one flag per index. Reordering or
	/// inserting entries shifts which saved flag each achievement receives.
	/// </summary>
	public static Achievement[] penalty = new Achievement[] { 
		new Achievement(TypeOfAchievement.Penalty, "Freshman", "Finish tutorial", 10),
		new Achievement(TypeOfAchievement.Penalty, "Work it out", "Play a training", 10),
		new Achievement(TypeOfAchievement.Penalty, "Did I win?", "Win a single player penalty game", 10),
		new Achievement(TypeOfAchievement.Penalty, "I'm number one!", "Win championship", 10),
		new Achievement(TypeOfAchievement.Penalty, "It's judge's fault!", "Loose a single player penalty game", 10),
		new Achievement(TypeOfAchievement.Penalty, "Piece of cake", "Win a game without loosing any goal", 10),
		new Achievement(TypeOfAchievement.Penalty, "Tie breaker!", "Play extra rounds in tie", 10),
		new Achievement(TypeOfAchievement.Penalty, "Hope smasher", "Win a tie", 10) };
		
	public static Achievement[] challenge = new Achievement[] { 
		new Achievement(TypeOfAchievement.Challenge, "That was easy", "Win single player challenge", 10),
		new Achievement(TypeOfAchievement.Challenge, "So many shields", "Loose single player challenge", 10),
		new Achievement(TypeOfAchievement.Challenge, "Balls of fury", "Complete limited balls mode", 10),
		new Achievement(TypeOfAchievement.Challenge, "Hurry up!", "Complete limited time mode", 10),
		new Achievement(TypeOfAchievement.Challenge, "Great success!", "Complete limited balls and time mode", 10),
		new Achievement(TypeOfAchievement.Challenge, "This is only warmup", "Earn 1000 points in limited time mode", 10),
		new Achievement(TypeOfAchievement.Challenge, "I can do it better", "Earn 2000 points in limited time mode", 10),
		new Achievement(TypeOfAchievement.Challenge, "Impressive skill", "Earn 5000 points in limited time mode", 10),
		new Achievement(TypeOfAchievement.Challenge, "Master level", "Earn 10000 points in limited time mode", 10) };
		
	public static Achievement[] other = new Achievement[] { 
		new Achievement(TypeOfAchievement.Other, "Suit up!", "Unlock new uniform", 0),
		new Achievement(TypeOfAchievement.Other, "New is better", "Unlock new stadium", 0),		
		new Achievement(TypeOfAchievement.Other, "I can win!", "Play multiplayer penalty game", 0),
		new Achievement(TypeOfAchievement.Other, "Try to catch me!", "Play multiplayer time attack game", 0) };
		
	/// <summary>
	/// Gives zero when the list is null.
	/// </summary>
	public int ListCount
	{
		get
		{ 
			if(list != null)
			{ 
				return list.Count;
			} 
			else 
			{
				return 0;
			} 
		}
	}

	public void ShowAchievements()
	{
        // Loading first means cards built afterwards by ShowAchievementsGroup reflect the saved
        // unlocks.
        LoadAchievements();
		backButtons[0].SetActive(true);
		backButtons[1].SetActive(false);
		foreach (GameObject go in icons) go.SetActive(true);
		iTween.FadeTo(menuModel, iTween.Hash("alpha", 1f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.RotateAdd(menuModel, iTween.Hash("amount", new Vector3(0, 360, 0), "time", 10f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		// Resets the scroll to -20, the lower end of the range AchievementRoller clamps to.
		bars.localPosition = new Vector3(bars.localPosition.x, -20, bars.localPosition.z);
		gameObject.SetActive(true);
		if (list.Count > 0)
		{
			foreach(GameObject go in list)
			{
				Destroy(go);
			}
		}
		// Clearing the list also resets slot numbering, so the next group starts at the top slot.
		list.Clear();
		bars.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Cards are added to list without clearing it, so their positions carry on from the current
	/// Count.
	/// </summary>
	public void ShowAchievementsGroup(Achievement[] group, Material mat)
	{
		backButtons[0].SetActive(false);
		backButtons[1].SetActive(true);
		bars.gameObject.SetActive(true);
		foreach (GameObject go in icons) go.SetActive(false);
		foreach (Achievement achievement in group)
		{
			GameObject go = Instantiate(achievementPrefab) as GameObject;
			AchievementPrefab ach = go.GetComponent<AchievementPrefab>();
			// The close button belongs to pop-ups, so list cards hide it.
			ach.closeButton.SetActive(false);
			ach.achievementName.text = achievement.AchievementName;
			ach.description.text = achievement.Description;
			ach.icon.material = mat;
			ach.isUnlocked = achievement.IsUnlocked;
			if (achievement.IsUnlocked)
			{
				ach.background.material = backgrounds[0];
			}
			else
			{
				ach.background.material = backgrounds[1];
				// Locked entries use the second background and are faded to half alpha at once,
				// with zero duration.
				iTween.FadeTo(go, 0.5f, 0f);
			}
			go.transform.parent = bars;
			// The slot y is 50 minus 20 for each card already listed: the first card sits at 50,
			// the second at 30, the third at 10.
			go.transform.localPosition = new Vector3(-45, 50 - 20 * list.Count, 0);
			list.Add(go);
			iTween.ScaleTo(go, iTween.Hash("scale", new Vector3(80, 25, 1), "time", 0.5f, "easetype", iTween.EaseType.linear));
		}
	}
	
	public void HideAchievements()
	{
		foreach (GameObject go in icons) go.SetActive(true);
		iTween.FadeTo(menuModel, iTween.Hash("alpha", 0f, "time", 0.1f, "easetype", iTween.EaseType.linear));
		menuModel.transform.localEulerAngles = new Vector3(0, 180, 0);
		if(list != null)
		{
			foreach (GameObject go in list)
			{
				iTween.ScaleTo(go, iTween.Hash("scale", Vector3.zero, "time", 0.1f, "easetype", iTween.EaseType.linear));
			}
		}
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Each table is written under its own key as one "1:" or "0:" per entry, in array order. For
	/// example, a penalty table with only its first two entries unlocked is stored as
	/// "1:1:0:0:0:0:0:0:".
	/// </summary>
	public static void SaveAchievements()
	{
		string temp = string.Empty;
		foreach (Achievement achievement in penalty)
		{
			if(achievement.IsUnlocked)
			{
				temp += "1:";
			}
			else
			{
				temp += "0:";
			}
		}
		PlayerPrefs.SetString("PenaltyAchievements", temp);
		temp = string.Empty;
		foreach (Achievement achievement in challenge)
		{
			if (achievement.IsUnlocked)
			{
				temp += "1:";
			}
			else
			{
				temp += "0:";
			}
		}
		PlayerPrefs.SetString("ChallengeAchievements", temp);
		temp = string.Empty;
		foreach(Achievement achievement in other)
		{
			if(achievement.IsUnlocked)
			{
				temp += "1:";
			}
			else
			{
				temp += "0:";
			}
		}
		PlayerPrefs.SetString("OtherAchievements", temp);
	}									  
	
	/// <summary>
	/// Each stored string is split on ':'. The trailing colon leaves an empty last element, which
	/// the loop never reaches because it stops at the table length. A missing key returns "-1" and
	/// leaves that table's flags unchanged. A shorter string updates only the leading entries.
	/// </summary>
	public static void LoadAchievements()
	{
		string temp = PlayerPrefs.GetString("PenaltyAchievements", "-1");
		if (temp != "-1")
		{
			// ":"[0] is the ':' character, which Split takes as its separator.
			string[] unlocked = temp.Split(":"[0]);
			for(int i = 0; i < penalty.Length; i++)
			{
				if(i >= unlocked.Length)
				{
					break;
				}
				if (unlocked[i] == "1")
				{
					penalty[i].IsUnlocked = true;
				}
				else
				{
					penalty[i].IsUnlocked = false;
				}
			}
		}
		temp = PlayerPrefs.GetString("ChallengeAchievements", "-1");
		if (temp != "-1")
		{
			string[] unlocked = temp.Split(":"[0]);
			for(int i = 0; i < challenge.Length; i++)
			{
				if(i >= unlocked.Length)
				{
					break;
				}
				if (unlocked[i] == "1")
				{
					challenge[i].IsUnlocked = true;
				}
				else
				{
					challenge[i].IsUnlocked = false;
				}
			}
		}
		temp = PlayerPrefs.GetString("OtherAchievements", "-1");
		if (temp != "-1")
		{
			string[] unlocked = temp.Split(":"[0]);
			for (int i = 0; i < other.Length; i++)
			{
				if(i >= unlocked.Length)
				{
					return;
				}
				if(unlocked[i] == "1")
				{
					other[i].IsUnlocked = true;
				}
				else
				{
					other[i].IsUnlocked = false;
				}
			}
		}
	}
	
	public static void UnlockAchievement(Achievement achievement)
	{
		// The prefab is loaded by resource path on each call because this static method cannot
		// reach the instance field achievementPrefab.
		GameObject achievementPrefab = Resources.Load("Prefabs/Achievement") as GameObject;
		GameObject go = Instantiate(achievementPrefab) as GameObject;
		go.transform.parent = null;
		// The card starts at zero scale so that ShowNotification's ScaleTo grows it into view.
		go.transform.localScale = Vector3.zero;
		AchievementPrefab ach = go.GetComponent<AchievementPrefab>();
		ach.closeButton.SetActive(true);
		ach.achievementName.text = achievement.AchievementName;
		ach.description.text = achievement.Description;
		// This sets both the card's flag and the table entry; SaveAchievements writes the table
		// entry.
		ach.isUnlocked = achievement.IsUnlocked = true;
		ach.StartInScene();
		// Saving right away keeps the unlock even while the pop-up is still waiting in the queue.
		SaveAchievements();
	}
	
	/// <summary>
	/// Searches only the table for the given type, by exact name. It returns true for a found
	/// entry, unlocking it first if needed, and false when no entry has that name. Calling it again
	/// for an entry that is already unlocked returns true and shows no pop-up.
	/// </summary>
	public static bool UnlockAchievement(TypeOfAchievement type, string achievementName)
	{
		switch (type)
		{
			case TypeOfAchievement.Penalty:
				foreach(Achievement achievement in penalty)
				{
					if (achievement.AchievementName == achievementName)
					{
						if (!achievement.IsUnlocked) UnlockAchievement(achievement);
						return achievement.IsUnlocked;
					}
				}
				break;
			case TypeOfAchievement.Challenge:
				foreach(Achievement achievement in challenge)
				{
					if(achievement.AchievementName == achievementName)
					{
						if(!achievement.IsUnlocked) UnlockAchievement(achievement);
						return achievement.IsUnlocked;
					}
				}
				break;
			case TypeOfAchievement.Other:
				foreach (Achievement achievement in other)
				{
					if(achievement.AchievementName == achievementName)
					{
						if (!achievement.IsUnlocked) UnlockAchievement(achievement);
						return achievement.IsUnlocked;
					}
				}
				break;
			default:
				break;					
		}
		return false;
	}
}

/// <summary>
/// Data for one achievement. Only IsUnlocked can change after construction; the first constructor
/// starts it locked.
/// </summary>
public class Achievement
{
	private string achievementName;
	private string description;
	private TypeOfAchievement typeOfAchievement;
	private int award;
	private bool isUnlocked;

	public Achievement(TypeOfAchievement type, string achievementName, string description, int award)
	{
		typeOfAchievement = type;
		this.achievementName = achievementName;
		this.description = description;
		isUnlocked = false;
		this.award = award;
	}

	public Achievement(TypeOfAchievement type, string achievementName, string description, int award, bool isUnlocked)
	{
		typeOfAchievement = type;
		this.achievementName = achievementName;
		this.description = description;
		this.isUnlocked = isUnlocked;
		this.award = award;
	}

	public TypeOfAchievement Type
	{
		get { return typeOfAchievement; }
	}

	public int Award
	{
		get { return award; }
	}

	public string Description
	{
		get{ return description; }
	}

	public bool IsUnlocked
	{
		get { return isUnlocked; }
		set { isUnlocked = value; }
	}

	public string AchievementName
	{
		get{ return achievementName; }
	}
}
