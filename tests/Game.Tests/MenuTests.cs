// Jobs 19-22, run from the player starting at "Menu" (the soccer menu), as a person would: taps and swipes on the
// screen, what `show` prints, the scenes loaded and the prefs saved. Screen points: the options' music knob sits at
// (1076, 404) at full volume and the sound knob at (1076, 316); the flags' page is swiped from flag 5 (602, 398).
using System.Collections.Generic;
using Xunit;

/// <summary>
/// The runs start the player at the "Menu" scene and read `show` output through `run.Screens()`,
/// where index 0 is everything before the first `show`, so s[1] is the first printed screen.
/// </summary>
public class MenuTests
{
	private const string Menu = "wait 1; ";
	/// <summary>
	/// Opens the nation pick through the Training button; the 2 s wait lets the flags page come in
	/// before a flag is tapped.
	/// </summary>
	private const string NationPick = "tap Training; wait 2; ";

	[Fact]
	public void OptionsCreditsFeedbackAndQuit()
	{
		// The music knob is dragged 196 px left from full volume and the sound knob 376 px, nearly
		// to the end; the two Escapes close the options and then the credits.
		PlayerRun run = PlayerRun.Start(Menu + "tap Options; wait 0.5; swipe 1076 404 880 404 0.3; swipe 1076 316 700 316 0.3; "
			+ "tap VibrationsCheckbox; tap AutoAudioCheckbox; show; key Escape; show; tap Credits; wait 3; show; key Escape; "
			+ "tap Feedback; tap Quit; show; tap QuitNo; show; tap Quit; tap QuitYes; show", scene: "Menu");
		string[] s = run.Screens();
		Assert.Contains("VibrationsTick: on", s[1]);
		Assert.Contains("AutoAudioTick: on", s[1]);
		Assert.DoesNotContain("OptionsTitle", s[2]);
		// InRange, not Equal, because a knob drag lands only near a volume: 880 gives between 0.3
		// and 0.5, and 700 gives at most 0.1.
		Assert.InRange((float)run.Pref("MusicVolume"), 0.3f, 0.5f);
		Assert.InRange((float)run.Pref("SoundVolume"), 0f, 0.1f);
		Assert.Equal(1, run.Pref("VibrationsEnabled"));
		Assert.Equal(1, run.Pref("WantsAudio"));
		Assert.Contains("Credits6: Thank you for playing", s[3]);
		Assert.Contains("[url] mailto:contact@studio.example", run.Output);
		Assert.Contains("QuitText: Do you really want to quit?", s[4]);
		Assert.DoesNotContain("QuitText", s[5]);
		Assert.EndsWith("[quit]", run.Output.TrimEnd());
		Assert.DoesNotContain("[exception]", run.Errors);
	}

	[Fact]
	public void AchievementsWindowAndAnUnlockEarnedInTheMenu()
	{
		// The value after "1." in Data is the coin count, here 1000, enough to pay for Stadium3
		// once UnlockYes confirms it.
		PlayerRun run = PlayerRun.Start(Menu + NationPick + "tap Flag2; tap NationNext; wait 4; tap Stadium3; tap UnlockYes; show; "
			+ "wait 9; tap Achievements; wait 0.6; show; tap OtherAchievements; wait 0.6; show; tap AchievementsGroups; "
			+ "tap PenaltyAchievements; wait 0.6; show; key Escape; show",
			scene: "Menu", prefsFile: PlayerRun.PrefsWith("Data", "1.1000"));
		string[] s = run.Screens();
		Assert.Contains("AchievementName: New is better", s[1]);
		// Unlocking the stadium sets the second of the four "Other" entries, the one shown as "New
		// is better".
		Assert.Equal("0:1:0:0:", run.Pref("OtherAchievements"));
		Assert.Contains("PenaltyAchievements: Penalty", s[2]);
		Assert.Contains("ChallengeAchievements: Challenge", s[2]);
		Assert.Contains("OtherAchievements: Other", s[2]);
		Assert.Contains("AchievementName: New is better", s[3]);
		Assert.Contains("AchievementDescription: Play multiplayer time attack game", s[3]);
		Assert.Contains("AchievementName: Hope smasher", s[4]);
		// Escape closes the achievements window, so the last screen lists no achievement.
		Assert.DoesNotContain("AchievementName", s[5]);
		Assert.DoesNotContain("[exception]", run.Errors);
	}

	[Fact]
	public void AShorterSavedPenaltyListStillLoadsTheOtherGroups()
	{
		// The saved penalty list has one entry; the challenge and other lists are full length and
		// must survive the load.
		PlayerRun run = PlayerRun.Start(Menu + NationPick + "tap Flag5; tap UnlockYes; wait 0.5", scene: "Menu",
			prefsFile: PlayerRun.PrefsWith("Data", "1.250", "PenaltyAchievements", "1:", "ChallengeAchievements", "1:0:0:0:0:0:0:0:0:",
				"OtherAchievements", "0:1:0:0:"));
		// After the save the penalty list is padded with zeros to eight entries; the team unlock
		// sets the first "Other" entry, so "0:1:0:0:" becomes "1:1:0:0:".
		Assert.Equal("1:0:0:0:0:0:0:0:", run.Pref("PenaltyAchievements"));
		Assert.Equal("1:0:0:0:0:0:0:0:0:", run.Pref("ChallengeAchievements"));
		Assert.Equal("1:1:0:0:", run.Pref("OtherAchievements"));
	}

	[Fact]
	public void LockedTeamOrStadiumUnlocksWithEnoughCoins()
	{
		// With 250 coins Flag5's team costs 200 and leaves 50, too few for Flag6, so its popup
		// shows the not-enough text without a Yes button.
		PlayerRun run = PlayerRun.Start(Menu + NationPick + "tap Flag5; show; tap UnlockYes; wait 0.5; show; tap Flag6; show",
			scene: "Menu", prefsFile: PlayerRun.PrefsWith("Data", "1.250"));
		string[] s = run.Screens();
		Assert.Contains("UnlockType: team", s[1]);
		Assert.Contains("UnlockPrice: 200", s[1]);
		Assert.Contains("UnlockYes: Yes", s[1]);
		Assert.Contains("AchievementName: Suit up!", s[2]);
		Assert.DoesNotContain("Padlock5: locked", s[2]);
		Assert.Contains("Padlock6: locked", s[2]);
		Assert.Contains("NotEnoughText: Not enough coins", s[3]);
		Assert.DoesNotContain("UnlockYes", s[3]);
		Assert.Equal("1.50", run.Pref("Data"));
		// Each character is one team's unlock flag: 1 through flag 5, still 0 at flag 6.
		Assert.StartsWith("1111110", (string)run.Pref("UnTData"));
		Assert.Equal("1:0:0:0:", run.Pref("OtherAchievements"));
	}

	[Fact]
	public void TrainingMatchFromNationAndStadiumPickBackToMenu()
	{
		// Seventy 1s unlock every team, and "1100" unlocks the first two stadiums; the 200 px left
		// swipe from flag 5 turns one page forward.
		PlayerRun run = PlayerRun.Start(Menu + NationPick + "swipe 602 398 402 398 0.3; wait 0.5; tap Flag0; show; tap PageLeft; wait 0.5; "
			+ "tap Flag2; show; tap Flag5; tap KitSwitch; show; tap NationNext; wait 4; tap Stadium2; tap StadiumNext; wait 4; "
			+ "show; swipe 640 150 640 450; wait 4.5; show; tap MenuButton; show; tap QuitToMain; wait 1; show",
			scene: "Menu", prefsFile: PlayerRun.PrefsWith("UnTData", new string('1', 70), "UnSData", "1100"));
		string[] s = run.Screens();
		Assert.Contains("NationName: Sweden", s[1]);
		Assert.Contains("NationName: Telefonica", s[2]);
		Assert.DoesNotContain("KitSwitch", s[2]);
		Assert.Contains("NationName: USA", s[3]);
		Assert.Contains("KitSwitch: Switch kit", s[3]);
		// The nation last picked before Next, flag 5, is the one saved.
		Assert.Equal(5, run.Pref("LastPlayedNation"));
		Assert.Contains("[scene] Stadium02", run.Output);
		// A training kick: the ball flies, the next one is placed and the wind is rolled again.
		Assert.Contains("WindSpeed: 4km/h", s[4]);
		Assert.Contains("WindSpeed: 3km/h", s[5]);
		Assert.Contains("QuitToMain: QuitToMain", s[6]);
		// After QuitToMain the next `show` prints the Menu scene first.
		Assert.StartsWith("Menu", s[7]);
		Assert.Contains("Training: Training", s[7]);
		Assert.DoesNotContain("[exception]", run.Errors);
	}

	[Fact]
	public void DraggingRightBesideTheFlagsPagesAsOnAFlag()
	{
		// A rightward drag on empty ground turns the page back, as a drag on a flag would, so
		// Flag0 becomes Turkey.
		PlayerRun run = PlayerRun.Start(Menu + NationPick + "swipe 640 360 840 360 0.3; wait 0.5; tap Flag0; show", scene: "Menu",
			prefsFile: PlayerRun.PrefsWith("UnTData", new string('1', 70)));
		Assert.Contains("NationName: Turkey", run.Screens()[1]);
	}

	[Fact]
	public void NextBeforeAnyNationIsPickedStaysOnTheNationPick()
	{
		// Championship also opens the nation pick; with no flag tapped, Next leaves the screen
		// where it is.
		PlayerRun run = PlayerRun.Start(Menu + "tap Championship; wait 3; tap NationNext; wait 3; show", scene: "Menu");
		Assert.Contains("NationNext: Next", run.Screens()[1]);
		Assert.DoesNotContain("[exception]", run.Errors);
	}
}
