// Job 25 (challenge mode), run from the player starting at "Menu": the challenge button, a nation, the stadium with
// the level's popup, kicks at the obstacles, the result pane, next level, quit; then the rules it rests on. Kicks are
// swipes from (640, 150): the first kick leaves from the goal's middle, so a swipe of (+248, +140) meets the
// medium shield of level 1 (x 2.2, 0.5 above the obstacles' centre), (0, +120) the big shield in the middle,
// (+184, +104) the shield at (2.2, -0.4) and (+132, +72) the can at (2.2, -1); a straight (0, +300) flies over all.
using System.Collections.Generic;
using Xunit;

public class ChallengeTests
{
	private const string ToStadium = "wait 1; tap Challenge; wait 2; tap Flag0; tap NationNext; wait 4; ";
	private const string Miss = "swipe 640 150 640 450; wait 3; ";

	[Fact]
	public void ChallengeFromMenuHitShieldWinNextLevelAndQuit()
	{
		PlayerRun run = PlayerRun.Start(ToStadium + "show; tap ChallengePopup; wait 1; swipe 640 150 888 290; wait 7; show; "
			+ "tap NextChallenge; wait 1; show; tap ChallengePopup; wait 1; tap Main; wait 1; show", scene: "Menu");
		string[] s = run.Screens();
		Assert.Contains("[scene] Stadium01", run.Output);
		Assert.Contains("PopupTitle: balls limit", s[1]);
		Assert.Contains("PopupNumber: 1", s[1]);
		Assert.Contains("Copper: 0\nSilver: 1\nGold: 2", s[1]);
		Assert.Contains("BallsLeft: Balls left: 3", s[1]);
		Assert.Contains("Score: 200", s[2]);
		Assert.Contains("BallsLeft: Balls left: 2", s[2]);
		Assert.Contains("ResultScore: 200", s[2]);
		Assert.Contains("CoinsAwarded: 15", s[2]);
		Assert.Contains("NextChallengeText: Next challenge", s[2]);
		Assert.Contains("AchievementName: That was easy", s[2]);
		Assert.Equal(2, run.Pref("trophy0"));
		Assert.Equal(1, run.Pref("unlockedChallenge"));
		Assert.Equal("1.15", run.Pref("Data"));
		Assert.Contains("PopupNumber: 2", s[3]);
		Assert.Contains("BallsLeft: Balls left: 4", s[3]);
		Assert.DoesNotContain("ResultScore", s[3]);
		Assert.StartsWith("Menu", s[4]);
		Assert.Contains("Challenge: Challenge", s[4]);
		Assert.DoesNotContain("[exception]", run.Errors);
	}

	[Fact]
	public void OutOfBallsOffersABallForHundredCoinsThenTheLevelIsLostAndRestarts()
	{
		PlayerRun run = PlayerRun.Start(ToStadium + "tap ChallengePopup; wait 1; " + Miss + Miss + Miss + "show; tap BuyBall; wait 1; show; "
			+ "swipe 640 150 640 450; wait 6; show; tap Retry; wait 1; show", scene: "Menu", prefsFile: PlayerRun.PrefsWith("Data", "1.150"));
		string[] s = run.Screens();
		Assert.Contains("BallsLeft: Balls left: 0", s[1]);
		Assert.Contains("BallOfferText: 1 more ball for 100 coins", s[1]);
		Assert.DoesNotContain("ResultScore", s[1]);
		Assert.Contains("BallsLeft: Balls left: 1", s[2]);
		Assert.Contains("ResultScore: 0", s[3]);
		Assert.Contains("Retry: Retry", s[3]);
		Assert.DoesNotContain("NextChallengeText", s[3]);
		Assert.Contains("AchievementName: So many shields", s[3]);
		Assert.Equal("1.50", run.Pref("Data"));
		Assert.Null(run.Pref("trophy0"));
		Assert.Equal(0, run.Pref("unlockedChallenge"));
		Assert.Contains("BallsLeft: Balls left: 3", s[4]);
		Assert.DoesNotContain("ResultScore", s[4]);
	}

	// The challenge pane (the nation pick's back) offers the furthest unlocked challenge: 12, the first time-limited one.
	[Fact]
	public void TimeLimitSpentShieldAndFifteenSecondsForHundredCoins()
	{
		PlayerRun run = PlayerRun.Start("wait 1; tap Challenge; wait 2; tap Flag0; wait 1; tap NationBack; wait 2; show; tap ChallengePlay; wait 4; "
			+ "show; tap ChallengePopup; wait 1; swipe 640 150 640 270; wait 1; show; swipe 640 150 1152 262; wait 2; show; wait 60; show; "
			+ "tap BuyTime; wait 1; show; wait 17; show",
			scene: "Menu", prefsFile: PlayerRun.PrefsWith("Data", "1.100", "unlockedChallenge", 11));
		string[] s = run.Screens();
		Assert.Contains("ChallengeName: Challenge 12", s[1]);
		Assert.Contains("PopupTitle: time limit", s[2]);
		Assert.Contains("PopupNumber: 1", s[2]);
		Assert.Contains("Copper: 2455\nSilver: 2806\nGold: 3157", s[2]);
		Assert.Contains("Score: 100", s[3]);
		Assert.Contains("Score: 0", s[4]);
		Assert.Contains("Points(Clone): -100", s[4]);
		Assert.Contains("Time: 0:56", s[4]);
		Assert.Contains("Time: 0:00", s[5]);
		Assert.Contains("TimeOfferText: 15 more seconds for 100 coins", s[5]);
		Assert.DoesNotContain("ResultScore", s[5]);
		Assert.Contains("Time: 0:14", s[6]);
		Assert.Contains("ResultScore: 0", s[7]);
		Assert.Contains("AchievementName: So many shields", s[7]);
		Assert.Equal("1.0", run.Pref("Data"));
		Assert.Null(run.Pref("trophy11"));
		Assert.Equal(11, run.Pref("unlockedChallenge"));
	}

	// The booster of challenge 14 doubles a shield's reward; the can of challenge 15 stands still and scores 1000.
	[Fact]
	public void BoosterDoublesAShieldAndACanScoresItsReward()
	{
		PlayerRun booster = PlayerRun.Start(ToStadium + "tap ChallengePopup; wait 2; swipe 640 150 824 254; wait 1; show",
			scene: "Menu", prefsFile: PlayerRun.PrefsWith("unlockedChallenge", 13));
		Assert.Contains("Score: 400", booster.Output);
		Assert.Contains("Points(Clone): +400", booster.Output);
		PlayerRun can = PlayerRun.Start(ToStadium + "tap ChallengePopup; wait 1; swipe 640 150 772 222; wait 2; show",
			scene: "Menu", prefsFile: PlayerRun.PrefsWith("unlockedChallenge", 14));
		Assert.Contains("Score: 1000", can.Output);
	}

	// Challenge 8, the first with a keeper: the keeper stays in the stadium, so each kick is followed by the next.
	[Fact]
	public void KeeperLevelTakesOneKickAfterAnother()
	{
		PlayerRun run = PlayerRun.Start(ToStadium + "tap ChallengePopup; wait 1; " + Miss + "show; " + Miss + "show",
			scene: "Menu", prefsFile: PlayerRun.PrefsWith("unlockedChallenge", 7));
		string[] s = run.Screens();
		Assert.Contains("BallsLeft: Balls left: 4", s[1]);
		Assert.Contains("BallsLeft: Balls left: 3", s[2]);
		Assert.DoesNotContain("[exception]", run.Errors);
	}
}
