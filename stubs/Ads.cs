// Stand-ins for the ad services (the AdMob wrapper Ads_Script, its rewarded-video event and Chartboost):
// no ad is served; each ad asked for is printed with Debug.Log.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Ads_Script
{
    public static Ads_Script current = new Ads_Script();

    public void ShowFullScreenAd() => Debug.Log("Ad: full-screen ad");

    public bool canShowRewardedVideoAd() => true;

    /// <summary>The video ends at once, and VideoDone is raised with true.</summary>
    public void ShowRewardedVideoAd()
    {
        Debug.Log("Ad: rewarded video");
        GoogleMobileAdsDemoScript.Ended();
    }
}

public class GoogleMobileAdsDemoScript
{
    public static event Action<bool> VideoDone;

    internal static void Ended() => VideoDone?.Invoke(true);
}

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    /// <summary>An interstitial is there between a cache and a show.</summary>
    public static class Chartboost
    {
        static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

        public static void cacheInterstitial(CBLocation location) => cached.Add(location);

        public static bool hasInterstitial(CBLocation location) => cached.Contains(location);

        public static void showInterstitial(CBLocation location)
        {
            cached.Remove(location);
            Debug.Log("Ad: interstitial");
        }
    }
}

namespace GoogleMobileAds.Api
{
    // Imported by FuelFilling and TestScript; nothing in it is called.
    internal class Unused
    {
    }
}

namespace UnityEngine.Advertisements
{
    internal class Unused
    {
    }
}
