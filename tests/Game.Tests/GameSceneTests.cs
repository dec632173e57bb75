// Issues 5 and 6: "GameScene" (jobs 13-18, 4 and 5's interstitial), run through the built player the real way:
// the boot scene with the privacy consent given, MainMenu's mode carousel, then the field-goal scene, with the
// player's fixed random seed. Kicks are swipes on the screen: a strong straight one flies into a band, one held
// to the right passes the uprights into the Miss volume.
using System.Collections.Generic;
using Xunit;

public class GameSceneTests
{
	private const string NextPane = "swipe 900 414 400 414 0.3; wait 1; ";
	// The first Time Attack / Arcade run shows "Tap to play" (the Boosts loading screen), then the boosts menu.
	private const string TimeAttack = "wait 2; tap PaneTimeAttack; wait 1.5; tap Boosts; ";
	private const string Arcade = "wait 2; " + NextPane + "tap PaneArcade; wait 1.5; tap Boosts; ";
	private const string Training = "wait 2; " + NextPane + NextPane + "tap PaneTraining; wait 2.5; ";
	private const string Play = "tap PlayButton; wait 1; ";
	private const string Straight = "swipe 640 150 640 450; wait 4.5; ";
	private const string Wide = "swipe 640 150 1200 450; wait 5; ";

	private static string Prefs(params object[] keysAndValues)
	{
		Dictionary<string, object> values = new Dictionary<string, object> { { "smigielko", 1 } };
		for (int i = 0; i < keysAndValues.Length; i += 2) values[(string)keysAndValues[i]] = keysAndValues[i + 1];
		return PlayerRun.PrefsWith(values);
	}

	// Arcade needs player level 2 in the menu.
	private static string ArcadePrefs(params object[] more)
	{
		List<object> all = new List<object> { "PlayerLevel", 2f };
		all.AddRange(more);
		return Prefs(all.ToArray());
	}

	private static string[] Screens(PlayerRun run)
	{
		return run.Output.Split("scene: GameScene");
	}

	[Fact]
	public void TrainingKicksOneBallAfterAnotherWithoutScore()
	{
		PlayerRun run = PlayerRun.Start(Training + "show; " + Straight + "show; " + Wide + "show; " + Straight + "show",
			prefsFile: Prefs());
		string[] screens = Screens(run);
		Assert.Equal(5, screens.Length);
		Assert.Contains("Yards: 20", screens[1]);
		Assert.DoesNotContain("ScoreText", screens[1]);
		Assert.DoesNotContain("BallsLeft", screens[1]);
		Assert.DoesNotContain("TimeLeftTime", screens[1]);
		// The wind is rolled again after each ball has hit a band or a Miss volume and the next is placed.
		Assert.Contains("WindSpeed: 1km/h", screens[1]);
		Assert.Contains("WindSpeed: 3km/h", screens[2]);
		Assert.Contains("Yards: 20", screens[3]);
		Assert.Contains("WindSpeed: 6km/h", screens[4]);
		Assert.DoesNotContain("EndScore: 0", run.Output);
		Assert.DoesNotContain("[exception]", run.Errors);
	}

	[Fact]
	public void ArcadeScoresBandsLosesBallsOnMissesAndEndsWithCreditsLevelAndHighScore()
	{
		PlayerRun run = PlayerRun.Start(Arcade + "show; " + Play + Straight + "show; " + Wide + "show; " + Wide + Wide
			+ "wait 3; show; tap GoToMain; wait 1", prefsFile: ArcadePrefs());
		string[] screens = Screens(run);
		Assert.Contains("BallsLeft: Balls left:3", screens[1]);
		Assert.Contains("ScoreText: 5500", screens[2]);
		Assert.Contains("ComboText: 2", screens[2]);
		Assert.Contains("ComboText: 1", screens[3]);
		Assert.DoesNotContain("EndScore: 5500", screens[3]);
		Assert.Contains("EndScore: 5500", screens[4]);
		Assert.Contains("CreditsEarned: +1", screens[4]);
		Assert.Contains("KickAccuracy: 25%", screens[4]);
		Assert.Equal(1, run.Pref("GoldAmount"));
		Assert.Equal(5500, run.Pref("ArcadeHighScore"));
		Assert.True((float)run.Pref("PlayerLevel") > 2f);
		Assert.Contains("|Games Completed|1|Kicks Attempted|4|Field Goals Mode|1|Missed Field Goals|3|Kick Accuracy|25|",
			(string)run.Pref("SavedStats"));
		Assert.EndsWith("[scene] MainMenu", run.Output.Trim());
		Assert.DoesNotContain("[exception]", run.Errors);
	}

	[Fact]
	public void TimeAttackChainsTheTargetColoursAgainstTheClockUntilTimeUp()
	{
		// Gold, white, blue, red: each the target in turn, so the multiplier grows; clearing the bands gives 10 s.
		PlayerRun run = PlayerRun.Start(TimeAttack + Play + "show; " + Straight + "show; swipe 640 150 450 450; wait 4.5; "
			+ "swipe 640 150 560 450; wait 4.5; swipe 640 150 850 450; wait 4.5; show; " + Wide + "show; wait 50; show",
			prefsFile: Prefs());
		string[] screens = Screens(run);
		Assert.Contains("TimeLeftTime: 00:58", screens[1]);
		Assert.Contains("ScoreText: 5500", screens[2]);
		Assert.Contains("ComboText: 2", screens[2]);
		Assert.Contains("TimeLeftTime: 00:54", screens[2]);
		Assert.Contains("ScoreText: 32500", screens[3]);
		Assert.Contains("ComboText: 5", screens[3]);
		Assert.Contains("TimeLeftTime: 00:50", screens[3]);
		Assert.Contains("ComboText: 1", screens[4]);
		Assert.Contains("EndScore: 32500", screens[5]);
		Assert.Contains("KickAccuracy: 80%", screens[5]);
		Assert.Equal(32500, run.Pref("TimeAttackHighScore"));
		Assert.Equal(6, run.Pref("GoldAmount"));
		Assert.Contains("|Kicks Attempted|5|Field Goals Made|4|Missed Field Goals|1|Kick Accuracy|80|",
			(string)run.Pref("SavedStats"));
		Assert.DoesNotContain("[exception]", run.Errors);
	}
}
