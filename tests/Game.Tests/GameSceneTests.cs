// Issues 5 and 6: "GameScene" (jobs 13-18, 4 and 5's interstitial), run through the built player the real way:
// the boot scene with the privacy consent given, MainMenu's mode carousel, then the field-goal scene, with the
// player's fixed random seed. Kicks are swipes on the screen: a strong straight one flies into a band, one held
// to the right passes the uprights into the Miss volume.
using System.Collections.Generic;
using System.Linq;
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

	// The privacy consent given, then the keys and values.
	private static string Prefs(params object[] keysAndValues)
	{
		return PlayerRun.PrefsWith(new object[] { "smigielko", 1 }.Concat(keysAndValues).ToArray());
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
		// Gold, white, blue, red: each the target in turn, so the multiplier grows; gold hit first gives 10 s, and
		// clearing the bands 10 s more.
		PlayerRun run = PlayerRun.Start(TimeAttack + Play + "show; " + Straight + "show; swipe 640 150 450 450; wait 4.5; "
			+ "swipe 640 150 560 450; wait 4.5; swipe 640 150 850 450; wait 4.5; show; " + Wide + "show; wait 60; show; "
			+ "tap GoToMain; wait 1; show", prefsFile: Prefs("PlayerLevel", 1.99f));
		string[] screens = Screens(run);
		Assert.Contains("TimeLeftTime: 00:58", screens[1]);
		Assert.Contains("ScoreText: 5500", screens[2]);
		Assert.Contains("ComboText: 2", screens[2]);
		Assert.Contains("TimeLeftTime: 01:04", screens[2]);
		Assert.Contains("ScoreText: 32500", screens[3]);
		Assert.Contains("ComboText: 5", screens[3]);
		Assert.Contains("TimeLeftTime: 01:00", screens[3]);
		Assert.Contains("ComboText: 1", screens[4]);
		Assert.Contains("EndScore: 32500", screens[5]);
		Assert.Contains("KickAccuracy: 80%", screens[5]);
		Assert.Equal(32500, run.Pref("TimeAttackHighScore"));
		Assert.Equal(6, run.Pref("GoldAmount"));
		Assert.Contains("|Kicks Attempted|5|Field Goals Made|4|Missed Field Goals|1|Kick Accuracy|80|",
			(string)run.Pref("SavedStats"));
		// The game took the player level past 2: back in MainMenu the unlock popup shows (job 7).
		Assert.Contains("TimeAttackUnlockedText: ARCADE UNLOCKED", screens[5]);
		Assert.DoesNotContain("[exception]", run.Errors);
	}

	[Fact]
	public void BoostsAreBoughtWithGoldBeforeTheRunAndChangeIt()
	{
		PlayerRun run = PlayerRun.Start(Arcade + "tap SlowMotionBoost; wait 0.5; tap SecondChanceBoost; wait 0.5; "
			+ "tap SeekerBoost; show; tap NoFundsClose; tap ComboInfo; show; tap BoostPopupClose; " + Play + "show; "
			+ "swipe 640 150 640 450; wait 1.8; tap SlowMoButton; wait 4; show; " + Wide + Wide + Wide + "wait 3; show; "
			+ Wide + "wait 3; show", prefsFile: ArcadePrefs("GoldAmount", 100));
		string[] screens = Screens(run);
		Assert.Contains("Gold: 25", screens[1]);
		Assert.Contains("SlowMotionLabel: equiped", screens[1]);
		Assert.Contains("SecondChanceLabel: equiped", screens[1]);
		Assert.Contains("SeekerLabel: 100", screens[1]);
		Assert.Contains("NoFundsText: Not enough gold", screens[1]);
		Assert.Contains("BoostName: Combo", screens[2]);
		Assert.Contains("BoostDescription: You can achieve combo multiplier of 12.", screens[2]);
		Assert.Contains("SlowMoCount: x6", screens[3]);
		Assert.Contains("SlowMoCount: x5", screens[4]);
		// The second chance gives a fourth ball: the end screen comes after the fourth miss.
		Assert.DoesNotContain("EndScore: 5500", screens[5]);
		Assert.Contains("EndScore: 5500", screens[6]);
		Assert.Equal(26, run.Pref("GoldAmount"));
		Assert.Contains("|Second Chance Used|1|Combo Breaker Used|0|Slowmo Used|2|", (string)run.Pref("SavedStats"));
		Assert.DoesNotContain("[exception]", run.Errors);
	}

	[Fact]
	public void PowerKickCarriesAWeakKickOverTheCrossbar()
	{
		const string weakKick = "swipe 640 150 640 230; wait 4.5; show";
		PlayerRun plain = PlayerRun.Start(Arcade + Play + weakKick, prefsFile: ArcadePrefs("GoldAmount", 100));
		PlayerRun power = PlayerRun.Start(Arcade + "tap PowerKickBoost; wait 0.5; " + Play + weakKick,
			prefsFile: ArcadePrefs("GoldAmount", 100));
		Assert.Contains("ScoreText: 0", plain.Output);
		Assert.Contains("ScoreText: 5500", power.Output);
		Assert.Equal(50, power.Pref("GoldAmount"));
	}

	[Fact]
	public void ASecondTapUnequipsABoostAndGivesItsGoldBack()
	{
		PlayerRun run = PlayerRun.Start(Arcade + "tap PowerKickBoost; wait 0.5; tap PowerKickBoost; wait 0.5; show; " + Play
			+ "swipe 640 150 640 230; wait 4.5; show", prefsFile: ArcadePrefs("GoldAmount", 100));
		string[] screens = Screens(run);
		Assert.Contains("PowerKickLabel: 50", screens[1]);
		Assert.Contains("Gold: 100", screens[1]);
		Assert.Contains("ScoreText: 0", screens[2]);
		Assert.Equal(100, run.Pref("GoldAmount"));
	}

	[Fact]
	public void BoostsBoughtForATimeAttackRunEndWithItsTimeUp()
	{
		PlayerRun run = PlayerRun.Start(TimeAttack + "tap PowerKickBoost; wait 0.5; " + Play + "wait 64; tap GoToMain; " + Arcade
			+ Play + "swipe 640 150 640 230; wait 4.5; show", prefsFile: ArcadePrefs("GoldAmount", 100));
		Assert.Contains("ScoreText: 0", Screens(run)[1]);
		Assert.Equal(50, run.Pref("GoldAmount"));
	}

	[Fact]
	public void SeekerSteersTheKickIntoAnotherBand()
	{
		const string kick = "swipe 640 150 720 450; wait 4.5; show";
		PlayerRun plain = PlayerRun.Start(Arcade + Play + kick, prefsFile: ArcadePrefs());
		PlayerRun seeker = PlayerRun.Start(Arcade + "tap SeekerBoost; wait 0.5; " + Play + kick,
			prefsFile: ArcadePrefs("GoldAmount", 100));
		Assert.Contains("ScoreText: 2000", plain.Output);
		Assert.Contains("ScoreText: 5500", seeker.Output);
	}

	[Fact]
	public void TimeAttackSecondChanceGivesExtraTimeThatStillScores()
	{
		PlayerRun run = PlayerRun.Start(TimeAttack + "tap SecondChanceBoost; wait 0.5; " + Play + "wait 60; show; " + Straight
			+ "show; wait 30; show", prefsFile: Prefs("GoldAmount", 100));
		string[] screens = Screens(run);
		Assert.Contains("TimeLeftTime: 00:13", screens[1]);
		Assert.Contains("ScoreText: 5500", screens[2]);
		Assert.Contains("EndScore: 5500", screens[3]);
	}

	[Fact]
	public void SlowMotionDoesNotAddToTheWindsPush()
	{
		// The fourth ball flies in a wind of 19 km/h; the wind pushes once a physics step, however many frames pass.
		const string kicks = Straight + Straight + Straight + "swipe 640 150 640 450; ";
		PlayerRun plain = PlayerRun.Start(Arcade + Play + kicks + "wait 4.5; show", prefsFile: ArcadePrefs("GoldAmount", 100));
		PlayerRun slow = PlayerRun.Start(Arcade + "tap SlowMotionBoost; wait 0.5; " + Play + kicks + "wait 1; tap SlowMoButton; wait 8; show",
			prefsFile: ArcadePrefs("GoldAmount", 100));
		Assert.Contains("WindSpeed: 19km/h", plain.Output);
		string[] scores = new[] { plain, slow }.Select(r => r.Output.Split("\nScoreText: ").Last().Split('\n')[0]).ToArray();
		Assert.Equal(scores[0], scores[1]);
	}

	[Fact]
	public void AWindBelowTheRecordKeepsTheRecord()
	{
		// The record is kept halved: 3, from a wind of 5 or 6; the third ball's wind of 4 (6 km/h) is less.
		string[] stats = Enumerable.Range(0, 76).Select(i => i % 2 == 0 ? "Label" : "0").ToArray();
		stats[9] = "3";
		PlayerRun run = PlayerRun.Start(Arcade + Play + Straight + Straight + "show",
			prefsFile: ArcadePrefs("SavedStats", string.Join("|", stats)));
		Assert.Contains("WindSpeed: 6km/h", run.Output);
		Assert.Contains("|Highest Wind Speed|3|", (string)run.Pref("SavedStats"));
	}

	[Fact]
	public void SpinSwipesCurveTheFlyingBallIntoAnotherBand()
	{
		const string kick = "swipe 640 150 640 450; wait 1.7; ";
		const string spin = "swipe 300 300 900 300 0.04; ";
		PlayerRun straight = PlayerRun.Start(Arcade + Play + "show; " + kick + "wait 4; show", prefsFile: ArcadePrefs());
		PlayerRun curved = PlayerRun.Start(Arcade + Play + kick + spin + spin + spin + "wait 4; show", prefsFile: ArcadePrefs());
		Assert.Contains("WindSpeed: 1km/h", Screens(straight)[1]);
		Assert.Contains("ScoreText: 5500", Screens(straight)[2]);
		Assert.Contains("WindSpeed: 3km/h", Screens(straight)[2]);
		Assert.Contains("ScoreText: 2000", curved.Output);
		Assert.DoesNotContain("[exception]", curved.Errors);
	}

	// A spin swipe held past the time limit (0.5 s) spins once, when the limit passes, not again when the finger
	// lifts: the kick keeps its band, where two spins would curve it out.
	[Fact]
	public void HeldSpinSwipeSpinsOnce()
	{
		PlayerRun run = PlayerRun.Start(Arcade + Play + "swipe 640 150 640 450; wait 1.2; swipe 300 300 900 300 0.6; wait 4; show",
			prefsFile: ArcadePrefs());
		Assert.Contains("ScoreText: 5500", run.Output);
	}

	[Fact]
	public void PauseAndEscapeStopTheGameTheShopOpensAndRetryAndExitWork()
	{
		PlayerRun run = PlayerRun.Start(TimeAttack + "tap SeekerBoost; tap NoFundsShop; wait 1; show; key Escape; wait 0.5; "
			+ "show; key Escape; show; tap ExitResume; " + Play + "tap ButtonPause; wait 2; show; tap ExitResume; wait 2; "
			+ "show; wait 64; tap Retry; wait 2; show; " + Play + "tap ButtonPause; tap ExitGame; wait 1", prefsFile: Prefs());
		string[] screens = Screens(run);
		Assert.Contains("ShopPrice100: 0.99", screens[1]);
		// Escape closes the shop first; the next one opens the exit popup.
		Assert.DoesNotContain("ExitText", screens[2]);
		Assert.Contains("ExitText: Exit game?", screens[3]);
		Assert.Contains("ExitText: Exit game?", screens[4]);
		Assert.Contains("TimeLeftTime: 00:58", screens[4]);
		Assert.DoesNotContain("ExitText", screens[5]);
		Assert.Contains("TimeLeftTime: 00:56", screens[5]);
		// Retry reloads the scene straight into the boosts menu.
		Assert.Contains("SlowMotionLabel: 25", screens[6]);
		Assert.DoesNotContain("TapToPlay", screens[6]);
		Assert.Equal(3, run.Output.Split("[scene] GameScene").Length);
		Assert.EndsWith("[scene] MainMenu", run.Output.Trim());
		Assert.DoesNotContain("[exception]", run.Errors);
	}

	[Fact]
	public void RatePromptOpensWhenItsConditionsHoldAndKeepsTheAnswer()
	{
		Dictionary<string, string> offline = new Dictionary<string, string> { { "PLAYER_OFFLINE", "1" } };
		const string gameOver = Play + Wide + Wide + Wide + "wait 4; show; tap ButtonPause; show; ";
		// The second session (the boot scene counts them) after a game: the end screen asks, pausing waits for it.
		PlayerRun later = PlayerRun.Start(Arcade + gameOver + "tap RateLater; tap ButtonPause; show",
			prefsFile: ArcadePrefs("RaterSession", 1), env: offline);
		string[] screens = Screens(later);
		Assert.Contains("RaterText: Enjoying the game? Rate it!", screens[1]);
		Assert.DoesNotContain("ExitText", screens[2]);
		Assert.Contains("ExitText: Exit game?", screens[3]);
		Assert.DoesNotContain("RaterText", screens[3]);
		Assert.Equal(1, later.Pref("RaterSkips"));
		Assert.Equal(0, later.Pref("Rater"));

		// Leaving asks too, and goes on once answered; a high rating opens the review link.
		PlayerRun high = PlayerRun.Start(Arcade + Play + "tap ButtonPause; tap ExitGame; wait 2; show; tap RateHigh; wait 7",
			prefsFile: ArcadePrefs("RaterSession", 1), env: offline);
		Assert.Contains("RaterText: Enjoying the game? Rate it!", high.Output);
		Assert.Contains("[url] market://details?id=com.example.game", high.Output);
		Assert.EndsWith("[scene] MainMenu", high.Output.Trim());
		Assert.Equal(1, high.Pref("Rater"));

		// The first session does not ask.
		PlayerRun first = PlayerRun.Start(Arcade + gameOver, prefsFile: ArcadePrefs(), env: offline);
		Assert.DoesNotContain("RaterText", first.Output);
		Assert.Contains("ExitText: Exit game?", first.Output);
	}

	[Fact]
	public void RetryAndExitShowAnInterstitialUnlessAdsWereRemoved()
	{
		const string script = Arcade + Play + Wide + Wide + Wide + "wait 4; tap Retry; wait 2; " + Play
			+ "tap ButtonPause; tap ExitGame; wait 2; " + Arcade + Play + Wide + Wide + Wide + "wait 4; tap GoToMain; wait 2";
		PlayerRun ads = PlayerRun.Start(script, prefsFile: ArcadePrefs());
		PlayerRun noAds = PlayerRun.Start(script, prefsFile: ArcadePrefs("NoAds", 1));
		string inGame = ads.Output.Substring(ads.Output.IndexOf("[scene] GameScene"));
		Assert.Equal(4, inGame.Split("[ads] interstitial shown").Length);
		Assert.EndsWith("[scene] MainMenu", ads.Output.Trim());
		Assert.DoesNotContain("[ads] interstitial", noAds.Output);
		Assert.EndsWith("[scene] MainMenu", noAds.Output.Trim());
	}
}
