using System;
using UnityEngine;
using Xunit;

public class WinTests
{
	[Fact]
	public void ATapUnlocksTheNextLevelOnceAndNextOpensIt()
	{
		// Starts with level 2 as the highest unlocked, so winning level 2 should raise the saved
		// value to 3.
		Run run = new Run("LastUnlockLevel=2").Do("tap backPlay", "tap 2").Do(Run.SolveLevel2).Do("tap WinSprite");
		Assert.Equal("win", run.Scene);
		Assert.Equal(3, PlayerPrefs.GetInt("LastUnlockLevel", 0));
		// The second WinSprite tap checks that the unlock happens once and leaves the value at 3.
		run.Do("tap WinSprite", "tap NextButton");
		Assert.Equal(3, Global.getInstace.LastUnlockLevel);
		Assert.Equal("GamePlay", run.Scene);
		Assert.StartsWith("texts: Level 3 |", run.Texts);
		// No interstitial is expected on this step, unlike the level 6 test.
		Assert.DoesNotContain("AdMob: interstitial shown", run.Printed);
		// After a restart, level 3 can be chosen from the menu because the unlock was saved.
		run.Restart().Do("tap backPlay", "tap 3");
		Assert.Equal("GamePlay", Application.loadedLevelName);
	}

	[Fact]
	public void FinishingAnOlderLevelUnlocksNothing()
	{
		// Winning a level below the saved unlock leaves the value at 5.
		Run run = new Run("LastUnlockLevel=5").Do("tap backPlay", "tap 2").Do(Run.SolveLevel2).Do("tap WinSprite");
		Assert.Equal(5, PlayerPrefs.GetInt("LastUnlockLevel", 0));
	}

	[Fact]
	public void ReplayOpensTheSameLevelAndEscapeTheTitle()
	{
		Run run = Run.Level(2).Do(Run.SolveLevel2).Do("tap ReplayButton");
		Assert.Equal("GamePlay", run.Scene);
		Assert.StartsWith("texts: Level 2 |", run.Texts);
		Assert.Equal("title", run.Do(Run.SolveLevel2).Do("key escape").Scene);
	}

	[Fact]
	public void FromTheSixthLevelTheInterstitialShowsBeforeTheNextLevel()
	{
		Run run = Run.Level(6).Do("tap BombButton", "drag bomb 5 3", "swipe up", "swipe up", "swipe left", "swipe up", "swipe up",
			"swipe right", "swipe down", "swipe down", "swipe down", "wait 1.5");
		Assert.Equal("win", run.Scene);
		// Sets the last interstitial 31 seconds back so the thirty-second gap has passed.
		Global.getInstace.InterstitialLastTime = DateTime.UtcNow.AddSeconds(-31);
		run.Do("tap NextButton");
		Assert.Contains("AdMob: interstitial shown", run.Printed);
		Assert.StartsWith("texts: Level 7 |", run.Texts);
	}

	[Theory]
	[InlineData(5, 31, true)]
	[InlineData(4, 31, false)]
	[InlineData(5, 29, false)]
	public void AnInterstitialNeedsLevelIndexFiveAndThirtySecondsThenTheNetworkIsChosenAgain(int level, int secondsAgo, bool shown)
	{
		Run run = new Run();
		Global g = Global.getInstace;
		g.level = level;
		g.InterstitialLastTime = DateTime.UtcNow.AddSeconds(-secondsAgo);
		// With these weights, StartApp becomes the active network after a show; without a show it
		// is expected to stay ADMOB.
		g.InterstitialAdmob = 0;
		g.InterstitialStartApp = 100;
		g.ShowInterstital();
		Assert.Equal(shown, run.Printed.Contains("AdMob: interstitial shown"));
		Assert.Equal(shown ? AdNetwork.STARTAPP : AdNetwork.ADMOB, g.ActiveInterstitial);
	}
}
