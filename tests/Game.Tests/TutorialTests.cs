// Jobs 26 (tutorial) and 27 (multiplayer panes), run from the player starting at "Menu". The tutorial's kicks are
// swiped as in PenaltyTests: 250 px right and 300 up from (540, 250) scores, one from (900, 250) to the left dives.
// The keeper stage's kick is aimed from wherever the ball was put: with the player's seed 17 it flies at the keeper.
using System.Collections.Generic;
using Xunit;

public class TutorialTests
{
	[Fact]
	public void TutorialShootThenSaveUnlocksFreshmanAndReturnsToMenu()
	{
		PlayerRun run = PlayerRun.Start("wait 1; tap Tutorial; wait 0.5; show; tap TutorialNo; show; tap Tutorial; tap TutorialYes; wait 4; show; "
			+ "swipe 540 250 790 550 0.2; wait 9; show; wait 10; show; swipe 900 250 300 550 0.2; wait 4; show; wait 3; show",
			scene: "Menu", env: new Dictionary<string, string> { { "PLAYER_SEED", "17" } });
		string[] s = run.Screens();
		Assert.Contains("TutorialText: Play the tutorial?", s[1]);
		Assert.DoesNotContain("TutorialText", s[2]);
		Assert.StartsWith("Stadium01", s[3]);
		Assert.Contains("Finger: Swipe", s[3]);
		Assert.Contains("Finger: Swipe", s[4]);
		Assert.StartsWith("Stadium01", s[5]);
		Assert.DoesNotContain("Freshman", s[5]);
		Assert.Contains("AchievementName: Freshman", s[6]);
		Assert.DoesNotContain("Finger", s[6]);
		Assert.StartsWith("Menu", s[7]);
		Assert.Equal("1:0:0:0:0:0:0:0:", run.Pref("PenaltyAchievements"));
		Assert.DoesNotContain("[exception]", run.Errors);
	}

	[Fact]
	public void MultiplayerPanesWaitForAnOpponentUntilCancelled()
	{
		PlayerRun run = PlayerRun.Start("wait 1; tap Multiplayer; wait 1; show; tap MPBack; wait 1; show; tap Multiplayer; wait 1; "
			+ "tap MPPenalty; wait 2; show; tap Stadium1; tap StadiumNext; wait 3; show; key Escape; show; tap MPCancel; wait 1; show; "
			+ "tap Multiplayer; wait 1; tap MPChallenge; wait 1; show", scene: "Menu");
		string[] s = run.Screens();
		Assert.Contains("MPPenalty: Penalty", s[1]);
		Assert.Contains("MPChallenge: Challenge", s[1]);
		Assert.DoesNotContain("MPPenalty", s[2]);
		Assert.Contains("ChooseStadium: Choose the stadium", s[3]);
		Assert.Contains("MPWaitingText: Waiting for the opponent...", s[4]);
		Assert.DoesNotContain("ChooseStadium", s[4]);
		Assert.Contains("MPWaitingText: Waiting for the opponent...", s[5]);
		Assert.DoesNotContain("MPWaitingText", s[6]);
		Assert.Contains("Multiplayer: Multiplayer", s[6]);
		Assert.Contains("MPWaitingText: Waiting for the opponent...", s[7]);
		Assert.DoesNotContain("[exception]", run.Errors);
	}
}
