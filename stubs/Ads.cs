// Plain stand-ins for the ad and analytics plug-ins (GoogleMobileAds, StartApp, UnityEngine.Advertisements,
// GoogleAnalyticsV3): not those services. They print what they are asked to do; an interstitial loads at
// once and closes right after it is shown; StartApp's onBackPressed returns false.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdSize { SmartBanner }

	public enum AdPosition { Top }

	public class AdFailedToLoadEventArgs : EventArgs { }

	public class AdRequest
	{
		public class Builder
		{
			public Builder TagForChildDirectedTreatment(bool tag) { return this; }
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView
	{
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		public BannerView(string adUnitId, AdSize size, AdPosition position) { Debug.Log("AdMob: banner created at " + position); }

		public void LoadAd(AdRequest request)
		{
			Debug.Log("AdMob: banner loaded");
			// AdLoaded fires at once, inside LoadAd. The real plug-in fetches the ad over the
			// network and raises the event later, or raises AdFailedToLoad, which is never raised
			// here.
			if (AdLoaded != null) AdLoaded(this, EventArgs.Empty);
		}

		public void Show() { Debug.Log("AdMob: banner shown"); }
		public void Hide() { Debug.Log("AdMob: banner hidden"); }
	}

	public class InterstitialAd
	{
		bool loaded;
		public event EventHandler<EventArgs> AdClosed;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		public InterstitialAd(string adUnitId) { }

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			Debug.Log("AdMob: interstitial loaded");
		}

		public bool IsLoaded() { return loaded; }

		public void Show()
		{
			Debug.Log("AdMob: interstitial shown");
			loaded = false;
			if (AdClosed != null) AdClosed(this, EventArgs.Empty);
		}

		public void Destroy() { Debug.Log("AdMob: interstitial destroyed"); }
	}
}

namespace GoogleMobileAds.Common
{
	// The plug-in's shared part: the game imports it and calls none of its members.
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		public enum BannerType { AUTOMATIC }

		public enum BannerPosition { TOP }

		public static void loadAd() { Debug.Log("StartApp: interstitial loaded"); }
		public static void showAd() { Debug.Log("StartApp: interstitial shown"); }
		public static void addBanner(BannerType type, BannerPosition position) { Debug.Log("StartApp: banner added at " + position); }

		public static bool onBackPressed(string gameObjectName)
		{
			Debug.Log("StartApp: back pressed on " + gameObjectName);
			return false;
		}
	}
}

namespace UnityEngine.Advertisements
{
	public class ShowOptions { }

	public static class Advertisement
	{
		public static void Initialize(string appId, bool testMode) { Debug.Log("Unity Ads: initialized"); }
		/// <summary>
		/// Always ready here; Unity Ads reports ready only once an ad for the zone has loaded.
		/// </summary>
		public static bool isReady(string zoneId) { return true; }
		public static void Show(string zoneId, ShowOptions options) { Debug.Log("Unity Ads: shown"); }
	}
}

public class EventHitBuilder
{
	internal string category, action;

	public EventHitBuilder SetEventCategory(string eventCategory)
	{
		category = eventCategory;
		return this;
	}

	public EventHitBuilder SetEventAction(string eventAction)
	{
		action = eventAction;
		return this;
	}
}

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public void LogEvent(EventHitBuilder builder) { Debug.Log("Analytics: event " + builder.category + "/" + builder.action); }
}
