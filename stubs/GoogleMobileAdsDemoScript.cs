// Stand-in for the Google Mobile Ads plugin and the script that drives it, whose ad service can't be
// reached here: it keeps whether it has an interstitial and a rewarded video loaded, loads none while
// ADS_NO_FILL names google, and requests nothing by itself.
using System;
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public static GoogleMobileAdsDemoScript instance;
    bool interstitialLoaded;
    bool rewardedVideoLoaded;
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
    static bool fills()
    {
        return Array.IndexOf((Environment.GetEnvironmentVariable("ADS_NO_FILL") ?? "").Split(','), "google") < 0;
    }
    public void RequestBanner()
    {
        if (fills())
        {
            Debug.Log("Google Mobile Ads shows a banner");
        }
    }
    public void RequestInterstitial()
    {
        interstitialLoaded |= fills();
    }
    public void RequestRewardBasedVideo()
    {
        rewardedVideoLoaded |= fills();
    }
    public bool isInterstitialLoaded()
    {
        return interstitialLoaded;
    }
    public bool isRewardedVideoLoaded()
    {
        return rewardedVideoLoaded;
    }
    public void ShowInterstitial()
    {
        if (interstitialLoaded)
        {
            interstitialLoaded = false;
            Debug.Log("Google Mobile Ads shows an interstitial");
        }
    }
    public void ShowRewardBasedVideo()
    {
        if (rewardedVideoLoaded)
        {
            rewardedVideoLoaded = false;
            Debug.Log("Google Mobile Ads shows a rewarded video");
        }
    }
}
