// Issue 2: the coins balance goes through the game's Global and the PlayerPrefs stand-in's file.
using System;
using System.Collections.Generic;
using Xunit;

public class CoinsTests
{
	[Fact]
	public void CoinsAreReadBackFromPrefsAndSavedOnChange()
	{
		string prefs = PlayerRun.PrefsWith("Data", "1.250");
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		Global.Init();
		Assert.Equal(250, Global.Currency);
		Global.Currency += 50;
		Assert.Equal("1.300", new PlayerRun { PrefsFile = prefs }.Pref("Data"));
	}
}
