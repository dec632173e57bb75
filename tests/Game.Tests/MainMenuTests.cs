// Issue 4: the "MainMenu" scene (jobs 6-12 and 5's rewarded video), run through the built player from the
// boot scene, with the privacy consent already given.
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class MainMenuTests
{
	// Screen points of the mode carousel (world y 1.15) and a drag of about one pane to the left.
	private const string SwipeToNextPane = "swipe 900 414 400 414 0.3; wait 1";

	// The privacy consent given, then the keys and values.
	private static string Prefs(params object[] keysAndValues)
	{
		return PlayerRun.PrefsWith(new object[] { "smigielko", 1 }.Concat(keysAndValues).ToArray());
	}

	[Fact]
	public void ModeCarouselStartsTrainingAndKeepsArcadeLockedBelowLevelTwo()
	{
		PlayerRun run = PlayerRun.Start("wait 2; " + SwipeToNextPane + "; tap PaneArcade; wait 1; show; "
			+ SwipeToNextPane + "; tap PaneTraining; wait 1; show", prefsFile: Prefs("PlayerLevel", 1.5f));
		Assert.Contains("ArcadeLock: LEVEL 2", run.Output);
		Assert.Contains("scene: MainMenu", run.Output);
		Assert.Contains("[scene] GameScene", run.Output);
		Assert.DoesNotContain("[exception]", run.Errors);
	}

	[Fact]
	public void TappingASidePaneKeepsTheCentredModeTappable()
	{
		PlayerRun run = PlayerRun.Start("wait 2; tap PaneArcade; wait 1; tap PaneTimeAttack; wait 2", prefsFile: Prefs());
		Assert.Contains("[scene] GameScene", run.Output);
	}

	[Fact]
	public void LevelTwoShowsItsLabelAndOpensArcade()
	{
		PlayerRun run = PlayerRun.Start("wait 2; show; " + SwipeToNextPane + "; tap PaneArcade; wait 1; show",
			prefsFile: Prefs("PlayerLevel", 2.25f));
		Assert.Contains("LevelLabel: Level2", run.Output);
		Assert.DoesNotContain("ArcadeLock", run.Output);
		Assert.Contains("scene: GameScene", run.Output);
	}

	[Fact]
	public void AStoredLevelBelowOneShowsLevelOne()
	{
		PlayerRun run = PlayerRun.Start("wait 2; show", prefsFile: Prefs("PlayerLevel", 0f));
		Assert.Contains("LevelLabel: Level1", run.Output);
		Assert.DoesNotContain("[exception]", run.Errors);
	}

	[Fact]
	public void APressDuringACarouselSnapStopsTheSnap()
	{
		// One pane on and at once back: the snap toward Arcade stops, Time Attack stays centred and starts.
		PlayerRun back = PlayerRun.Start("wait 2; swipe 900 414 400 414 0.3; swipe 400 414 900 414 0.3; wait 1; tap PaneTimeAttack; wait 2",
			prefsFile: Prefs());
		Assert.Contains("[scene] GameScene", back.Output);
		// A click on the Training pane at the screen's edge starts its move; holding that pane stops the move.
		PlayerRun held = PlayerRun.Start("wait 2; swipe 1250 414 1250 414 0.04; swipe 1250 414 1260 414 1; wait 1; "
			+ "tap PaneTimeAttack; wait 2", prefsFile: Prefs());
		Assert.Contains("[scene] GameScene", held.Output);
	}

	[Fact]
	public void MusicAndSoundSwitchesFlipTheirTextsAndPrefs()
	{
		PlayerRun run = PlayerRun.Start("wait 2; tap SettingsButton; wait 1.2; tap MusicText; tap SoundText; show; "
			+ "tap MusicSwitch; wait 0.5", prefsFile: Prefs());
		Assert.Contains("MusicText: OFF", run.Output);
		Assert.Contains("SoundText: OFF", run.Output);
		Assert.Equal(1, run.Pref("Music"));
		Assert.Equal(0, run.Pref("Sound"));
	}

	[Fact]
	public void ASwitchTapDuringItsBlendIsIgnored()
	{
		// The first tap turns the music off and blends the switch; the second comes within the blend.
		PlayerRun run = PlayerRun.Start("wait 2; tap SettingsButton; wait 1.2; tap MusicSwitch; tap MusicSwitch; wait 0.5",
			prefsFile: Prefs());
		Assert.Equal(0, run.Pref("Music"));
	}

	[Fact]
	public void StatisticsPopupShowsSavedValuesAndPlayTime()
	{
		string[] stats = Enumerable.Range(0, 76).Select(i => i % 2 == 0 ? "Label" : "0").ToArray();
		stats[1] = "3";
		stats[21] = "1200";
		stats[49] = "900";
		PlayerRun run = PlayerRun.Start("wait 2; tap StatisticsButton; wait 1; show",
			prefsFile: Prefs("SavedStats", string.Join("|", stats), "TimePlayed", 3720f));
		Assert.Contains("totalGamesCompleted: 3", run.Output);
		Assert.Contains("arcadeHighScore: 1200", run.Output);
		Assert.Contains("taHighScore: 900", run.Output);
		Assert.Contains("timePlayed: 1h 02:", run.Output);
	}

	[Fact]
	public void ShopShowsBillingPricesAndAnUnpaidPurchaseChangesNoGold()
	{
		const string script = "wait 2; tap SwipeMenu; wait 1.5; tap Pack250; wait 1; show";
		PlayerRun online = PlayerRun.Start(script, prefsFile: Prefs("GoldAmount", 40));
		Assert.Contains("Price100: 0.99", online.Output);
		Assert.Contains("Price1000: 6.99", online.Output);
		Assert.Contains("GoldLabel: 40", online.Output);
		Assert.Equal(40, online.Pref("GoldAmount"));
		Assert.DoesNotContain("NO INTERNET", online.Output);

		PlayerRun offline = PlayerRun.Start(script, prefsFile: Prefs("GoldAmount", 40),
			env: new Dictionary<string, string> { { "PLAYER_OFFLINE", "1" } });
		Assert.Contains("NoInternetText: NO INTERNET CONNECTION", offline.Output);
	}

	[Fact]
	public void EquipmentStoreTabsSwitchAndEquippingUnequipsTheOthers()
	{
		PlayerRun run = PlayerRun.Start("wait 2; tap StoreButton; wait 0.5; show; tap TabShirts; wait 0.5; show; "
			+ "tap Shirt2Equip; wait 1", prefsFile: Prefs("ItemEquipState_4", 1));
		string[] screens = run.Output.Split("scene: MainMenu");
		Assert.Contains("StorePrice250: 1.99", screens[1]);
		Assert.Contains("Shirt2Name: SHIRT 2", screens[2]);
		Assert.DoesNotContain("StorePrice250", screens[2]);
		Assert.Equal(1, run.Pref("ItemEquipState_5"));
		Assert.Equal(0, run.Pref("ItemEquipState_4"));
	}

	[Fact]
	public void EscapeOrTheExitButtonShowsTheExitPopupAndExitQuits()
	{
		PlayerRun run = PlayerRun.Start("wait 2; key Escape; show; key Escape; show; tap ExitButton; tap ExitYes; wait 1",
			prefsFile: Prefs());
		string[] screens = run.Output.Split("scene: MainMenu");
		Assert.Contains("ExitText: EXIT GAME?", screens[1]);
		Assert.DoesNotContain("ExitText", screens[2]);
		Assert.Contains("[quit]", screens[2]);
	}

	[Fact]
	public void RewardedVideoBannerComesInAndCreditsFifteenGold()
	{
		// A game and the way back reload MainMenu; the kept banner still credits once, and once played it stays away.
		string game = "swipe 900 414 400 414 0.3; wait 1; swipe 900 414 400 414 0.3; wait 1; tap PaneTraining; wait 2.5; "
			+ "tap ButtonPause; tap ExitGame; wait 2; ";
		PlayerRun run = PlayerRun.Start("wait 2; tap VideoBanner; " + game + "wait 11; tap VideoBanner; wait 5; tap VideoBanner; wait 1; show",
			prefsFile: Prefs("GoldAmount", 40));
		Assert.Single(run.Output.Split("[ads] rewarded video played").Skip(1));
		Assert.Contains("GoldLabel: 55", run.Output);
		Assert.Equal(55, run.Pref("GoldAmount"));

		// With no connection no ad is ready: the banner goes and the promo credits nothing.
		PlayerRun offline = PlayerRun.Start("wait 2; tap VideoBanner; wait 11; tap VideoBanner; wait 1", prefsFile: Prefs("GoldAmount", 40),
			env: new Dictionary<string, string> { { "PLAYER_OFFLINE", "1" } });
		Assert.Contains("[ads] banner destroyed", offline.Output);
		Assert.DoesNotContain("[ads] rewarded video played", offline.Output);
		Assert.Equal(40, offline.Pref("GoldAmount"));
	}
}
