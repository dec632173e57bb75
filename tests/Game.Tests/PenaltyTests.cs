// Jobs 23 (penalty match) and 24 (championship), run from the player starting at "Menu", as a person would play them.
// The stadium's views: a swipe of 250 px right and 300 up from (540, 250) puts the ball beside the keeper into the
// goal; a straight one is saved by the keeper; one from (900, 250) to the left is a dive as keeper and a wide miss as
// shooter. With the player's seed (PLAYER_SEED, 1 unless set) the coin flip and the computer's kicks repeat, so a
// script of swipes replays the same match.
using System.Collections.Generic;
using Xunit;

public class PenaltyTests
{
	// A new championship with the fourth team (Orange), its first group match, after the 7 s coin flip.
	private const string NewChampionshipMatch = "wait 1; tap Championship; wait 3; tap Flag3; wait 1; tap Flag3; wait 4; tap GroupNext; wait 9; ";
	private const string ResumedMatch = "wait 1; tap Championship; wait 1; tap ChampContinue; wait 3; tap LadderNext; wait 9; ";
	private const string Score = "swipe 540 250 790 550 0.2; ";
	private const string Dive = "swipe 900 250 300 550 0.2; ";
	private const string Straight = "swipe 640 250 640 550 0.2; ";

	// A round with the player shooting first: the kick, then a dive against the computer's kick.
	private const string Round = Score + "wait 6.5; " + Dive + "wait 4; ";

	// Swipes every 2.5 s: each turn takes the first one that comes while it waits for the player.
	private static string Swipes(string swipe, int count)
	{
		string s = "";
		for (int i = 0; i < count; i++) s += swipe + "wait 2.5; ";
		return s;
	}

	private static string Repeat(string s, int count)
	{
		string r = "";
		for (int i = 0; i < count; i++) r += s;
		return r;
	}

	private static Dictionary<string, string> Seed(int seed)
	{
		return new Dictionary<string, string> { { "PLAYER_SEED", seed.ToString() } };
	}

	// A championship saved in the given phase by the player's team Orange (3), with its ladder of nations.
	private static string Saved(int phase, int ladderPos, string nations, string groupTeams = null)
	{
		return PlayerRun.PrefsWith("IsChampSaved", 1, "CurrentPhase", phase, "PlayerLadderPos", ladderPos, "PlayerNation", 3,
			"RoundsWon", phase == 4 ? 1 : 0, "Eliminated", 0, "CurrentRound", 1, "CurrentNations", nations,
			"SavedGroupTeams", groupTeams);
	}

	[Fact]
	public void PenaltyMatchFromTheCoinFlipToTheResults()
	{
		PlayerRun run = PlayerRun.Start(NewChampionshipMatch + "show; " + Repeat(Round, 2) + "show; " + Repeat(Round, 3)
			+ "wait 3; show; tap BackToMenu; wait 2; show", scene: "Menu");
		string[] s = run.Screens();
		Assert.Contains("[scene] Stadium03", run.Output);
		Assert.Contains("NationLeft: orange", s[1]);
		Assert.Contains("NationRight: chile", s[1]);
		Assert.Contains("Round: 1", s[1]);
		Assert.Contains("Round: 3", s[2]);
		Assert.Contains("ResultRounds: 5", s[3]);
		Assert.Contains("ResultGoalsPlayer: 5", s[3]);
		// The wind carries one of the computer's wide kicks in (it pushes once a physics step).
		Assert.Contains("ResultGoalsOpponent: 1", s[3]);
		Assert.Contains("ResultMissesOpponent: 4", s[3]);
		Assert.Contains("BackToMenu: Menu", s[3]);
		Assert.DoesNotContain("PlayAgain", s[3]);
		Assert.Contains("AchievementName: Did I win?", s[3]);
		Assert.DoesNotContain("AchievementName: Piece of cake", s[3]);
		Assert.StartsWith("Menu", s[4]);
		Assert.DoesNotContain("[exception]", run.Errors);
	}

	[Fact]
	public void DivesJustAfterTheComputersShotsStillLeadToTheResults()
	{
		PlayerRun run = PlayerRun.Start(NewChampionshipMatch + Repeat(Score + "wait 7.5; " + Dive + "wait 4; ", 5) + "wait 3; show",
			scene: "Menu");
		Assert.Contains("ResultRounds: 5", run.Output);
	}

	[Fact]
	public void InMatchMenuRestartsTheMatchOrQuitsToMenu()
	{
		PlayerRun run = PlayerRun.Start(NewChampionshipMatch + Round + "tap MenuButton; show; tap Restart; wait 0.5; show; tap Resume; "
			+ "wait 8; show; tap MenuButton; tap QuitToMain; wait 1; show", scene: "Menu");
		string[] s = run.Screens();
		Assert.Contains("Round: 2", s[1]);
		Assert.Contains("Restart: Restart", s[1]);
		Assert.DoesNotContain("SwapSides", s[1]);
		Assert.Contains("QuitToMain: QuitToMain", s[1]);
		Assert.DoesNotContain("Round:", s[2]);
		Assert.Contains("Round: 1", s[3]);
		Assert.DoesNotContain("Restart", s[3]);
		Assert.StartsWith("Menu", s[4]);
		Assert.Contains("Championship: Championship", s[4]);
		Assert.Equal(1, run.Pref("CurrentRound"));
		Assert.DoesNotContain("[exception]", run.Errors);
	}

	// A restart drops the kick still waiting to be taken, and the one in flight: the new match starts at round 1.
	[Fact]
	public void RestartDuringAKickStartsTheNewMatchAtRoundOne()
	{
		const string restart = "tap MenuButton; tap Restart; tap Resume; wait 8; show; ";
		PlayerRun run = PlayerRun.Start(NewChampionshipMatch + Score + "wait 0.5; " + restart + Score + "wait 1.8; " + restart,
			scene: "Menu");
		string[] s = run.Screens();
		Assert.Contains("Round: 1", s[1]);
		Assert.Contains("Round: 1", s[2]);
	}

	// The coin is fair: with seed 3 it gives the computer the first kick, taken while the player waits, so the
	// player's one kick ends round 1.
	[Fact]
	public void CoinFlipCanGiveTheComputerTheFirstKick()
	{
		PlayerRun run = PlayerRun.Start(NewChampionshipMatch + "wait 6; " + Score + "wait 6; show", scene: "Menu", env: Seed(3));
		Assert.Contains("Round: 2", run.Output);
	}

	[Fact]
	public void DrawAfterFiveRoundsGoesToTieBreakerRounds()
	{
		PlayerRun run = PlayerRun.Start(NewChampionshipMatch + Repeat(Straight + "wait 10.5; ", 5) + "show; " + Score + "wait 12.5; show",
			scene: "Menu", env: Seed(6));
		string[] s = run.Screens();
		Assert.Contains("Round: 6", s[1]);
		Assert.Contains("AchievementName: Tie breaker!", s[1]);
		Assert.Contains("ResultRounds: 6", s[2]);
		Assert.Contains("ResultGoalsPlayer: 1", s[2]);
		Assert.Contains("ResultGoalsOpponent: 0", s[2]);
		Assert.Contains("AchievementName: Piece of cake", s[2]);
		Assert.Contains("AchievementName: Hope smasher", s[2]);
		Assert.DoesNotContain("[exception]", run.Errors);
	}

	[Fact]
	public void NewChampionshipPlaysItsGroupAndLeadsTheWinnerOntoTheLadder()
	{
		string match = "tap GroupNext; wait 9; " + Swipes(Score, 22) + "wait 3; tap BackToMenu; wait 3; ";
		PlayerRun run = PlayerRun.Start("wait 1; tap Championship; wait 3; tap Flag3; wait 1; tap Flag3; wait 4; show; " + match + "show; "
			+ match + match + "show; tap GroupNext; wait 3; show", scene: "Menu");
		string[] s = run.Screens();
		Assert.Contains("GroupTeam1: Orange", s[1]);
		Assert.Contains("GroupPlayed1: 0", s[1]);
		Assert.Contains("GroupPlayed1: 1", s[2]);
		Assert.Contains("GroupWins1: 1", s[2]);
		Assert.Contains("GroupWins1: 3", s[3]);
		Assert.Contains("LadderFinals: Finals", s[4]);
		Assert.Equal(1, run.Pref("CurrentPhase"));
		Assert.Equal(0, (int)run.Pref("PlayerLadderPos") % 2);
		Assert.Equal("1.15", run.Pref("Data"));
		Assert.DoesNotContain("[exception]", run.Errors);

		PlayerRun resumed = PlayerRun.Start("wait 1; tap Championship; wait 1; show; tap ChampContinue; wait 3; show", scene: "Menu",
			prefsFile: run.PrefsFile);
		s = resumed.Screens();
		Assert.Contains("ChampLoadNation: Orange", s[1]);
		Assert.Contains("ChampLoadPrompt: Continue the championship?", s[1]);
		Assert.Contains("LadderNext: Next", s[2]);
	}

	[Fact]
	public void LosingAMatchEliminatesFromTheChampionship()
	{
		string prefs = Saved(1, 0, "3a10a11a12a3a10a13a14a15a16a17a18", "3.3.3.0.5.1a10.3.2.1.2.0a11.3.1.2.0.0a12.3.0.3.-1.0");
		PlayerRun run = PlayerRun.Start(ResumedMatch + Swipes(Dive, 20) + "wait 3; show; tap TryAgain; wait 9; show; "
			+ "tap BackToMenu; wait 2; show", scene: "Menu", prefsFile: prefs, env: Seed(2));
		string[] s = run.Screens();
		Assert.Contains("ResultGoalsPlayer: 0", s[1]);
		Assert.Contains("ResultGoalsOpponent: 1", s[1]);
		Assert.Contains("TryAgain: Try again", s[1]);
		Assert.Contains("AchievementName: It's judge's fault!", s[1]);
		Assert.DoesNotContain("CoinsAwarded", s[1]);
		Assert.DoesNotContain("Round:", s[2]);
		Assert.Contains("BackToMenu: Menu", s[2]);
		Assert.Contains("ChampEliminatedText: You have been eliminated", s[3]);
		Assert.Equal("0:0:0:0:1:0:0:0:", run.Pref("PenaltyAchievements"));
		Assert.Equal(0, run.Pref("IsChampSaved"));
		Assert.DoesNotContain("[exception]", run.Errors);
	}

	[Fact]
	public void LosingTheSemiFinalSendsTheOpponentToTheFinal()
	{
		PlayerRun run = PlayerRun.Start(ResumedMatch + Swipes(Dive, 20) + "wait 3; tap BackToMenu; wait 3; show", scene: "Menu",
			prefsFile: Saved(2, 0, "3a10a11a12a13a14a15a16a3a11a13a15"), env: Seed(2));
		Assert.Contains("ChampEliminatedText: You have been eliminated", run.Screens()[1]);
		Assert.StartsWith("3a10a11a12a13a14a15a16a3a11a13a15a11a", (string)run.Pref("CurrentNations"));
	}

	[Fact]
	public void WinningTheFinalMakesTheChampionAndRaisesTheTrophy()
	{
		string prefs = Saved(3, 0, "3a10a11a12a13a14a15a16a3a11a13a15a3a13");
		PlayerRun run = PlayerRun.Start(ResumedMatch + Swipes(Score, 22) + "wait 3; show; tap BackToMenu; wait 5; show; "
			+ "tap ChampWonBack; wait 2; tap Trophies; wait 2; tap TrophyNext; wait 3; show", scene: "Menu", prefsFile: prefs);
		string[] s = run.Screens();
		Assert.Contains("CoinsAwarded: 30", s[1]);
		Assert.Contains("AchievementName: I'm number one!", s[1]);
		Assert.Contains("ChampWonText: You are the champion!", s[2]);
		Assert.Contains("ChooseTeam: Choose your team", s[3]);
		Assert.Equal(0, run.Pref("UnlockedTrophy"));
		Assert.Equal("1.30", run.Pref("Data"));
		Assert.Equal(0, run.Pref("IsChampSaved"));
		Assert.DoesNotContain("[exception]", run.Errors);
	}

	[Fact]
	public void ResumedFinishedChampionshipShowsItsWinner()
	{
		PlayerRun run = PlayerRun.Start("wait 1; tap Championship; wait 4; show", scene: "Menu",
			prefsFile: Saved(4, 1, "10a11a12a3a13a14a15a16a11a3a13a15a11a3"));
		Assert.Contains("ChampWonText: You are the champion!", run.Screens()[1]);
	}
}
