/*
 * Tracks which teams and stadiums are unlocked, as static bool arrays stored in PlayerPrefs as
 * strings of 0 and 1 characters. Init loads them only once. UnlockTeam and UnlockStadium take the
 * cost from Global.Currency, mark the item, save both arrays and raise ItemUnlockedEvent. When
 * coins are short they return false and change nothing.
 */
using System;
using UnityEngine;
using System.Linq;
using System.Text;

public class Unlockables
{
		public delegate void ItemUnlocked();

		private const string PREFS_TEAMS = "UnTData";

		private const string PREFS_STADIUM = "UnSData";

		public const ushort teamCost = 200;

		public const ushort stadiumCost = 1000;

		private static bool initialized;

		public static bool[] teams;

		public static bool[] stadiums;

		public static event Unlockables.ItemUnlocked ItemUnlockedEvent;

		public static void Init()
		{
			if (!Unlockables.initialized)
			{
				Unlockables.Load();
				Unlockables.initialized = true;
			}
		}

		private static void Load()
		{
			Unlockables.LoadTeams();
			Unlockables.LoadStadiums();
		}

		private static void LoadTeams()
		{
			// The default "0" means nothing is saved. A saved string has one character per item,
			// so the loaded array's length equals the saved length rather than Nations.count.
			string saved = PlayerPrefs.GetString(PREFS_TEAMS, "0");
			if (saved == "0")
			{
				Unlockables.teams = new bool[Nations.count];
				// The first five teams start unlocked, which needs Nations.count to be at least 5.
				for (int i = 0; i < 5; i++)
				{
					Unlockables.teams[i] = true;
				}
			}
			else
			{
				Unlockables.teams = Array.ConvertAll<char, bool>(saved.ToCharArray(), (char c) => c == '1');
			}
		}

		private static void LoadStadiums()
		{
			string saved = PlayerPrefs.GetString(PREFS_STADIUM, "0");
			if (saved == "0")
			{
				// There are four stadiums, and only the first is free.
				Unlockables.stadiums = new bool[4];
				Unlockables.stadiums[0] = true;
			}
			else
			{
				Unlockables.stadiums = Array.ConvertAll<char, bool>(saved.ToCharArray(), (char c) => c == '1');
			}
		}

		private static void Save()
		{
			StringBuilder stringBuilder = new StringBuilder(Nations.count);
			for (int i = 0; i < Unlockables.teams.Length; i++)
			{
				// ToBit appends each flag as one digit, which the loaders read back by comparing
				// it with '1'.
				stringBuilder.Append(Unlockables.teams[i].ToBit());
			}
			PlayerPrefs.SetString(PREFS_TEAMS, stringBuilder.ToString());
			stringBuilder = new StringBuilder(4);
			for (int j = 0; j < Unlockables.stadiums.Length; j++)
			{
				stringBuilder.Append(Unlockables.stadiums[j].ToBit());
			}
			PlayerPrefs.SetString(PREFS_STADIUM, stringBuilder.ToString());
		}

		public static bool UnlockTeam(int num)
		{
			if (Global.Currency >= 200)
			{
				// Example: with 350 coins a team unlock leaves 150; with 150 coins it returns
				// false and nothing changes.
				Global.Currency -= 200;
				Unlockables.teams[num] = true;
				Unlockables.Save();
				PlayerPrefs.Save();
				if (Unlockables.ItemUnlockedEvent != null)
				{
					Unlockables.ItemUnlockedEvent();
				}
				return true;
			}
			return false;
		}

		public static bool UnlockStadium(int num)
		{
			if (Global.Currency >= 1000)
			{
				Global.Currency -= 1000;
				Unlockables.stadiums[num] = true;
				Unlockables.Save();
				PlayerPrefs.Save();
				if (Unlockables.ItemUnlockedEvent != null)
				{
					Unlockables.ItemUnlockedEvent();
				}
				return true;
			}
			return false;
		}
}
