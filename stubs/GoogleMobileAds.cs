// Stand-in for the AdMob plug-in (GoogleMobileAds): the three Api types that the game's Common
// interfaces name, and GoogleMobileAdsDemoScript, which loads an interstitial on request and shows
// it once. No ad is fetched or shown; it prints what it does.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    bool loaded;

    public void RequestInterstitial()
    {
        loaded = true;
        Console.WriteLine("AdMob: interstitial loaded");
    }

    public void ShowInterstitial()
    {
        Console.WriteLine(loaded ? "AdMob: interstitial shown" : "AdMob: no interstitial loaded");
        loaded = false;
    }
}
