/*
 * Holds the game's shared state in one static instance that other classes such as Level read and
 * write. It also runs ads across several networks. CreateBanner picks an AdMob or StartApp banner
 * from configuration. CreateInterstitial rolls which network serves the next interstitial.
 * ShowInterstital shows that ad no more than once per 30 seconds, then rolls again. isExit changes
 * how AdMob interstitial callbacks end: they quit the application instead of reloading.
 */
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using StartApp;
using System;
using UnityEngine;
using UnityEngine.Advertisements;
/// <summary>
/// singleton class
/// </summary>
public class Global
{
    public const int NUMBER_OF_LEVELS = 100;
    public const int LEVELS_PER_SCREEN = 25;
    /// <summary>
    /// The single shared instance; the instance methods below also read their percentage settings
    /// through it rather than through this.
    /// </summary>
    public static Global getInstace = new Global();

    public bool isOpen = true;
    public bool isShowRateUsAfterLevel10 = true;
    public bool isRunDemo = true;

    public const char WALL = '#';
    public const char WALL_HINT = '!';
    public const char HARD_WALL = '%';
    public const char PLAYER = '@';
    public const char PLAYER_ON_TARGET = '+';
    public const char ITEM_ON_TARGET = '*';
    public const char ITEM = '$';
    public const char TARGET = '.';
    public const char EMPTY = ' ';

    public MoveDirection NextMove;
    public bool isActiveBomb;
    
    public int level;
    public int LastUnlockLevel;
    public int LevelScreen;
    public string ConfigData;
    public int AnimationScenario;

    //Admob

    private BannerView bannerView;
    private InterstitialAd interstitial;
    public AdNetwork ActiveBanner;
    public AdNetwork ActiveInterstitial;
    public string BannerAdmob;
    /// <summary>
    /// Percent weights. CreateInterstitial compares a roll of 1 to 99 against their running sums,
    /// so their total decides the share left for Unity.
    /// </summary>
    public int InterstitialAdmob;
    public int InterstitialStartApp;
    public int InterstitialChartBoost;
    public int InterstitialUnity;
    /// <summary>
    /// Starts as DateTime.MinValue, so the first eligible ShowInterstital call passes the 30-second
    /// check.
    /// </summary>
    public DateTime InterstitialLastTime;

    //Audio
    
    public bool isMusicOn;
    public bool isSoundOn;
    /// <summary>
    /// When set, closing an AdMob interstitial or failing to load one quits the application instead
    /// of loading another ad.
    /// </summary>
    public bool isExit;

    //State
    public bool isConfigurationReaded;

    //private
    private float choose;

    //Admob
    
    private void RequestBanner()
    {
        string adUnitId = "ca-app-pub-0000000000000000/0000000000";
        // The view is built and its handlers attached only once; later calls reuse it and only
        // load a new ad.
        if (this.bannerView == null)
        {
            bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);

            // Called when an ad request has successfully loaded.
            this.bannerView.AdLoaded += this.HandleAdLoaded;
            // Called when an ad request failed to load.
            this.bannerView.AdFailedToLoad += this.HandleAdFailedToLoad;
            // Called when an ad is clicked.
            this.bannerView.AdOpened += this.HandleAdOpened;
            // Called when the user is about to return to the application after clicking on an ad.
            this.bannerView.AdClosing += this.HandleAdClosing;
            // Called when the user returned from the app after an ad click.
            this.bannerView.AdClosed += this.HandleAdClosed;
            // Called when the ad click caused the user to leave the application.
            this.bannerView.AdLeftApplication += this.HandleAdLeftApplication;
        }
        // Load a banner ad.
        this.bannerView.LoadAd(this.createAdRequest());
    }

    public void HideBanner()
    {
        // Only an AdMob view is hidden; a StartApp banner is left as it is.
        switch (ActiveBanner)
        {
            case AdNetwork.ADMOB:
                if (bannerView != null)
                {
                    bannerView.Hide();
                }
                break;
            case AdNetwork.STARTAPP:
                break;
        }

    }

    public void ShowBanner()
    {
        switch (ActiveBanner)
        {
            case AdNetwork.ADMOB:
                if (bannerView != null)
                {
                    bannerView.Show();
                }
                break;
            case AdNetwork.STARTAPP:
                break;
        }
    }

    public void CreateBanner()
    {
        // Only the exact string "100" selects AdMob; any other value, including null, adds an
        // automatic StartApp banner at the top.
        if (BannerAdmob == "100")
        {
            ActiveBanner = AdNetwork.ADMOB;
            this.RequestBanner();
        }
        else
        {
            ActiveBanner = AdNetwork.STARTAPP;
            StartApp.StartAppWrapper.addBanner(StartApp.StartAppWrapper.BannerType.AUTOMATIC, StartApp.StartAppWrapper.BannerPosition.TOP);
        }
        
    }
    // Returns an ad request that is not tagged for child-directed treatment.
    private AdRequest createAdRequest()
    {
        return new AdRequest.Builder().TagForChildDirectedTreatment(false)
                .Build();
    }
    
    public void HandleAdLoaded(object sender, EventArgs args)
    {
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
    }

    void HandleAdClosing(object sender, EventArgs args)
    {
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
    }


    /// <summary>
    /// Interstitial
    /// </summary>
    public void CreateInterstitial()
    {
        // Unity's integer Range excludes the maximum, so choose is 1 to 99. With AdMob 50,
        // StartApp 30 and ChartBoost 10, rolls 1–49 pick AdMob, 50–79 StartApp, 80–89 ChartBoost
        // and 90–99 Unity.
        choose = UnityEngine.Random.Range(1, 100);

        if (choose < getInstace.InterstitialAdmob)
        {
            ActiveInterstitial = AdNetwork.ADMOB;
            CreateAndLoadInterstitial();
        }
        else if (choose < getInstace.InterstitialStartApp + getInstace.InterstitialAdmob)
        {
            ActiveInterstitial = AdNetwork.STARTAPP;
            StartApp.StartAppWrapper.loadAd();
            
        }
        else if (choose < getInstace.InterstitialStartApp + getInstace.InterstitialAdmob + getInstace.InterstitialChartBoost)
        {
            // ChartBoost is only recorded; nothing is loaded, and ShowInterstital shows nothing
            // for it.
            ActiveInterstitial = AdNetwork.CHARTBOOST;
        }
        else
        {
            ActiveInterstitial = AdNetwork.UNITY;
        }

    }

    public void CreateAndLoadInterstitial()
    {
        string adUnitId = "ca-app-pub-0000000000000000/1111111111";

        interstitial = new InterstitialAd(adUnitId);
        // Once a shown ad closes, it is destroyed and a fresh one is loaded so the next show has
        // one ready, unless the player is exiting.
        interstitial.AdClosed += (object sender, EventArgs args) => {
            if (getInstace.isExit)
            {
                Application.Quit();
            }
            else
            {
                ((InterstitialAd)sender).Destroy();
                CreateAndLoadInterstitial();
            }
        };

        interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
        interstitial.LoadAd(new AdRequest.Builder().TagForChildDirectedTreatment(false).Build());
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {

        // Quitting here means an exit request still ends the application when the ad cannot load.
        if (getInstace.isExit)
        {
            Application.Quit();
        }
    }

    public void ShowAdmobInterstital()
    {
        // Needs interstitial to be set, which happens only after CreateInterstitial has picked
        // AdMob at least once. An ad that has not loaded is destroyed, and ShowInterstital then
        // rolls a new network.
        if (this.interstitial.IsLoaded())
        {
            this.interstitial.Show();
        }
        else
        {
            this.interstitial.Destroy();
        }
    }

    public void ShowInterstital()
    {
        // Math.Abs also makes a clock that moved backwards count as elapsed time.
        TimeSpan elapsedTime = new TimeSpan(System.DateTime.UtcNow.Ticks - InterstitialLastTime.Ticks);
        double seconds = Math.Abs(elapsedTime.TotalSeconds);
        // For example, at level 5 an ad appears 31 seconds after the last show; at 29 seconds, or
        // at any level below 5, nothing happens.
        if (seconds > 30 && level >= 5)
        {
            // The time is stamped before showing, so the 30-second gap starts even if the show
            // throws.
            InterstitialLastTime = System.DateTime.UtcNow;
            try
            {
                switch (ActiveInterstitial)
                {
                    case AdNetwork.ADMOB:
                        ShowAdmobInterstital();
                        break;
                    case AdNetwork.STARTAPP:
                        StartAppWrapper.showAd();
                        break;
                    case AdNetwork.CHARTBOOST:
                        break;

                    case AdNetwork.UNITY:
                        if (Advertisement.isReady(null))
                        {
                            Advertisement.Show(null, null);
                        }
                        break;
                }

                // Rolls and preloads the network for the next show; this is skipped if a show
                // above threw.
                CreateInterstitial();
            }
            catch (System.Exception)
            {
            }
        }
    }

}
