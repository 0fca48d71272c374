/*
 * Checks the title screen: defaults and saved PlayerPrefs for level, music, sound and rate-us, and
 * start-up work that must not repeat on return. It also covers the ad-config download with its
 * fallback and parsing, how interstitial percentages pick a network, the menu buttons and exiting.
 * Picture reads a renderer's texture name to tell the on or off picture apart, and Music looks up
 * the music source by name each time.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleTests
{
	static string Picture(string name) { return GameObject.Find(name).GetComponent<Renderer>().material.mainTexture.name; }
	static AudioSource Music { get { return GameObject.Find("Game Music").GetComponent<AudioSource>(); } }

	[Fact]
	public void StartWithNothingSavedUsesTheDefaults()
	{
		Run run = new Run();
		Assert.Equal("title", run.Scene);
		Assert.Equal(1, Global.getInstace.LastUnlockLevel);
		Assert.True(Global.getInstace.isMusicOn && Global.getInstace.isSoundOn && Global.getInstace.isShowRateUsAfterLevel10);
		Assert.Equal("music on", Picture("MusicPicture"));
		Assert.Equal("sound on", Picture("SoundPicture"));
		Assert.True(Music.isPlaying);
		Assert.Null(GameObject.Find("buttonMore"));
		Assert.Null(GameObject.Find("buttonRate"));
		// The market analytics event and the interstitial load both belong to the first title
		// entry.
		Assert.Equal(1, run.Count("Analytics: event Market/Other Markets"));
		Assert.Contains("AdMob: interstitial loaded", run.Printed);
	}

	[Fact]
	public void StartReadsTheSavedSettings()
	{
		// A saved RateUs of 1 clears isShowRateUsAfterLevel10, while Music and Sound of 0 clear
		// their own flags and pictures.
		new Run("LastUnlockLevel=7 Music=0 Sound=0 RateUs=1");
		Assert.Equal(7, Global.getInstace.LastUnlockLevel);
		Assert.False(Global.getInstace.isMusicOn || Global.getInstace.isSoundOn || Global.getInstace.isShowRateUsAfterLevel10);
		Assert.Equal("music off", Picture("MusicPicture"));
		Assert.Equal("sound off", Picture("SoundPicture"));
		Assert.False(Music.isPlaying);
	}

	[Fact]
	public void BackOnTheTitleTheFirstEntryWorkIsNotRepeatedAndTheMusicIsKept()
	{
		Run run = new Run();
		AudioSource music = Music;
		int loads = run.Count("AdMob: interstitial loaded");
		// Going to the level select and back with escape must not add a second Game Music object,
		// restart the music, or resend the event and the ad load.
		run.Do("tap backPlay", "key escape");
		Assert.Equal("title", run.Scene);
		Assert.Equal(1, Run.Named("Game Music"));
		Assert.Same(music, Music);
		Assert.Equal(1, run.Count("Audio: play music"));
		Assert.Equal(1, run.Count("Analytics: event Market/Other Markets"));
		Assert.Equal(loads, run.Count("AdMob: interstitial loaded"));
	}

	[Fact]
	public void TheAdConfigComesFromTheFirstAddress()
	{
		string config = "BANNER_ADMOB=100\nITERSTITIAL_ADMOB=0\nITERSTITIAL_STARTAPP=100\n";
		Run run = new Run(config: config);
		// When the first address serves the config, one request is made and the text is stored
		// whole before it is parsed.
		Assert.StartsWith("GET http://config.example/", Assert.Single(ConfigServer.Requests));
		Assert.True(Global.getInstace.isConfigurationReaded);
		Assert.Equal(config, Global.getInstace.ConfigData);
		// BANNER_ADMOB of 100 picks the AdMob banner, and with ITERSTITIAL_ADMOB 0 and
		// ITERSTITIAL_STARTAPP 100 the interstitial goes to StartApp.
		Assert.Equal(AdNetwork.ADMOB, Global.getInstace.ActiveBanner);
		Assert.Contains("AdMob: banner created at Top", run.Printed);
		Assert.Equal(AdNetwork.STARTAPP, Global.getInstace.ActiveInterstitial);
	}

	[Fact]
	public void WithoutTheFirstAddressTheSecondIsTriedThenTheDefaultsApply()
	{
		Run run = new Run();
		// With no config served, the first request gets a 404 and a CONNECT to a second host
		// follows; the proxy refuses that too, so the defaults apply: AdMob 100 for interstitials
		// and a StartApp banner.
		Assert.Equal(2, ConfigServer.Requests.Count);
		Assert.StartsWith("CONNECT files.example:443", ConfigServer.Requests[1]);
		Global g = Global.getInstace;
		Assert.Equal(new[] { 100, 0, 0, 0 }, new[] { g.InterstitialAdmob, g.InterstitialStartApp, g.InterstitialChartBoost, g.InterstitialUnity });
		Assert.Equal(AdNetwork.STARTAPP, g.ActiveBanner);
		Assert.Contains("StartApp: banner added at TOP", run.Printed);
		Assert.Equal(AdNetwork.ADMOB, g.ActiveInterstitial);
	}

	[Fact]
	public void ParseConfigDefaultsEachMissingOrNonNumericValueAndOnly100ChoosesTheAdMobBanner()
	{
		// 1000 is not exactly 100, so the banner stays StartApp; "x" and the empty value fall back
		// to 100 for AdMob and 0 for Unity, while 7 is kept.
		new Run(config: "BANNER_ADMOB=1000\nITERSTITIAL_ADMOB=x\nITERSTITIAL_STARTAPP=7\nITERSTITIAL_UNITY=\n");
		Global g = Global.getInstace;
		Assert.Equal(new[] { 100, 7, 0, 0 }, new[] { g.InterstitialAdmob, g.InterstitialStartApp, g.InterstitialChartBoost, g.InterstitialUnity });
		Assert.Equal(AdNetwork.STARTAPP, g.ActiveBanner);
	}

	[Fact]
	public void ALaterEnableOnlyShowsTheBanner()
	{
		Run run = new Run(config: "BANNER_ADMOB=100\n");
		run.Do("tap backPlay", "key escape");
		// A second title entry enables ads again without a new config request and shows the AdMob
		// banner once.
		Assert.Single(ConfigServer.Requests);
		Assert.Equal(1, run.Count("AdMob: banner shown"));
	}

	[Theory]
	[InlineData(100, 0, 0, new[] { AdNetwork.ADMOB })]
	[InlineData(1, 99, 0, new[] { AdNetwork.STARTAPP })]
	[InlineData(0, 0, 1, new[] { AdNetwork.UNITY })]
	[InlineData(99, 0, 0, new[] { AdNetwork.ADMOB, AdNetwork.UNITY })]
	[InlineData(40, 30, 10, new[] { AdNetwork.ADMOB, AdNetwork.STARTAPP, AdNetwork.CHARTBOOST, AdNetwork.UNITY })]
	public void TheInterstitialNetworkFollowsTheCumulativeThresholds(int admob, int startApp, int chartBoost, AdNetwork[] chosen)
	{
		new Run();
		Global g = Global.getInstace;
		g.InterstitialAdmob = admob;
		g.InterstitialStartApp = startApp;
		g.InterstitialChartBoost = chartBoost;
		HashSet<AdNetwork> seen = new HashSet<AdNetwork>();
		// A thousand draws show which networks the cumulative bands can reach: a one-point band
		// can go unseen, as 1,99,0 yields only StartApp and 0,0,1 only Unity, while 99,0,0 leaves
		// room for Unity.
		for (int i = 0; i < 1000; i++)
		{
			g.CreateInterstitial();
			seen.Add(g.ActiveInterstitial);
		}
		Assert.Equal(chosen, seen.OrderBy(n => n));
	}

	[Fact]
	public void PlayOpensTheLevelSelectAndHelpTheDemo()
	{
		Assert.Equal("NewLevels", new Run().Do("tap backPlay").Scene);
		Assert.Equal("Animation", new Run().Do("tap backHelp").Scene);
	}

	[Fact]
	public void MusicToggleSavesSwitchesThePictureAndTheMusic()
	{
		Run run = new Run().Do("tap backMusic");
		// Each read uses the opposite default, so the assertion holds only if the value was
		// actually saved.
		Assert.Equal(0, PlayerPrefs.GetInt("Music", 1));
		Assert.Equal("music off", Picture("MusicPicture"));
		Assert.False(Music.isPlaying);
		run.Do("tap backMusic");
		Assert.Equal(1, PlayerPrefs.GetInt("Music", 0));
		Assert.Equal("music on", Picture("MusicPicture"));
		Assert.True(Music.isPlaying);
		// A third toggle turns music off again, and the restart on the same data folder starts
		// with music off.
		run.Do("tap backMusic").Restart();
		Assert.False(Global.getInstace.isMusicOn);
	}

	[Fact]
	public void SoundToggleSavesAndWithSoundOffTheGamePlaysNoSound()
	{
		Run run = new Run("LastUnlockLevel=2").Do("tap backSound");
		Assert.Equal(0, PlayerPrefs.GetInt("Sound", 1));
		Assert.Equal("sound off", Picture("SoundPicture"));
		// The restart keeps sound off, and playing level 2 to the win logs neither the boom nor
		// the win sound.
		run = run.Restart().Do("tap backPlay", "tap 2").Do(Run.SolveLevel2);
		Assert.False(Global.getInstace.isSoundOn);
		Assert.Equal("win", run.Scene);
		Assert.DoesNotContain("Audio: play boom", run.Printed);
		Assert.DoesNotContain("Audio: play win", run.Printed);
	}

	[Fact]
	public void ExitShowsTheInterstitialAndQuitsWhenItCloses()
	{
		Run run = new Run().Do("tap backExit");
		Assert.True(Global.getInstace.isExit);
		// Exit sets isExit, shows the AdMob interstitial and ends with a quit request.
		Assert.Contains("AdMob: interstitial shown", run.Printed);
		Assert.True(Engine.quitRequested);
	}

	[Fact]
	public void EscapeExitsTooAndStartAppIsAskedFirst()
	{
		Run run = new Run().Do("key escape");
		Assert.Contains("AdMob: interstitial shown", run.Printed);
		// Escape on the title passes the back press to StartApp first, then takes the same exit
		// path.
		Assert.Contains("StartApp: back pressed on StartAppBackPlugin", run.Printed);
		Assert.True(Engine.quitRequested);
	}

	[Fact]
	public void MenuClicksAreIgnoredWhileExiting()
	{
		Run run = new Run();
		// isExit is set directly so each menu button is tried while an exit is under way: none
		// changes the scene or saves a setting.
		Global.getInstace.isExit = true;
		run.Do("tap backPlay", "tap backHelp", "tap backMusic", "tap backSound");
		Assert.Equal("title", run.Scene);
		Assert.False(PlayerPrefs.HasKey("Music") || PlayerPrefs.HasKey("Sound"));
	}
}
