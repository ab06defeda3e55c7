/*
 * Coordinates three ad sources from one persistent object: Unity Ads, Chartboost and the sibling
 * GoogleMobileAdsDemoScript. Awake keeps the first instance in the static field, and Start caches
 * ads from every source and requests a banner. showAd walks a fixed fallback order for each screen
 * and refills whichever source it just used. Rewarded views completed through Unity Ads or
 * Chartboost add cash to the "Cash" PlayerPrefs key.
 */
using UnityEngine;
using UnityEngine.Advertisements;
/// <summary>
/// The methods below reach the required Google component through its static instance rather than
/// through GetComponent.
/// </summary>
[RequireComponent(typeof(GoogleMobileAdsDemoScript))]
public class AdsManager : MonoBehaviour
{
    [Header("Unity ID")]
    public string UnityGameID = "YOUR_UNITY_GAME_ID";
    /// <summary>
    /// Unity Ads placement used only for rewarded views; every other Unity show uses the default
    /// placement.
    /// </summary>
    public const string placementID = "rewardedVideo";
    /// <summary>
    /// The first AdsManager to wake sets this field. Any later copy finds it non-null and destroys
    /// its own GameObject, so the field keeps the first instance.
    /// </summary>
    public static AdsManager instance;
    void Awake()
    {
        DontDestroyOnLoad(gameObject);

        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(transform.gameObject);
        }
    }
    /// <summary>
    /// The Chartboost events are static, so handlers are added on enable and removed on disable. A
    /// destroyed duplicate removes only its own handlers, and the kept instance stays subscribed.
    /// </summary>
    void OnEnable()
    {
        ChartboostSDK.Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
        ChartboostSDK.Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
    }
    void OnDisable()
    {
        ChartboostSDK.Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
        ChartboostSDK.Chartboost.didCloseRewardedVideo -= didCloseRewardedVideo;
    }
    /// <summary>
    /// Caches interstitials from all three sources, including Chartboost rewarded video, then asks
    /// the Google component for a banner.
    /// </summary>
    void Start()
    {
        InitializeAds();
        requestBanner();
    }
    public void InitializeAds()
    {
        requestUnity();
        requestInterstitial();
        requestChartboost();
    }
    public void requestUnity()
    {
        Advertisement.Initialize(UnityGameID, false);
    }
    public void requestBanner()
    {
        GoogleMobileAdsDemoScript.instance.RequestBanner();
    }
    public void requestInterstitial()
    {
        GoogleMobileAdsDemoScript.instance.RequestInterstitial();
    }
    /// <summary>
    /// Unlike showAd, this shows the Google interstitial without a readiness check and then
    /// requests a replacement.
    /// </summary>
    public void showInterstitial()
    {
        GoogleMobileAdsDemoScript.instance.ShowInterstitial();
        GoogleMobileAdsDemoScript.instance.RequestInterstitial();
    }
    /// <summary>
    /// Default is the only Chartboost location this class uses, for both caching and showing.
    /// </summary>
    public void requestChartboost()
    {
        ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
        ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.Default);
    }
    /// <summary>
    /// Does nothing unless an interstitial is cached; after showing one, it caches the next.
    /// </summary>
    public void showChartboost()
    {
        if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
        {
            ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
        }
    }
    /// <summary>
    /// Shows at most one ad per call. MainMenu tries Unity Ads, then a Chartboost interstitial.
    /// Loading, LevelComplete and LevelFail add the Google interstitial as a third fallback. For
    /// example, a LevelFail call with Unity not ready, no Chartboost interstitial and a loaded
    /// Google interstitial shows the Google ad and requests another. Any other value shows nothing.
    /// </summary>
    public void showAd(adLocation Location)
    {
        if (Location == adLocation.MainMenu)
        {
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
                // Each Unity show is followed by another Initialize call with the same ID.
                Advertisement.Initialize(UnityGameID, false);
            }
            else if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
            {
                ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
                ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
            }
        }
        else
        {
            if (Location == adLocation.Loading)
            {
                if (Advertisement.IsReady())
                {
                    Advertisement.Show();
                    Advertisement.Initialize(UnityGameID, false);
                }
                else if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
                {
                    ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
                    ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
                }
                else if (GoogleMobileAdsDemoScript.instance.isInterstitialLoaded())
                {

                    GoogleMobileAdsDemoScript.instance.ShowInterstitial();
                    GoogleMobileAdsDemoScript.instance.RequestInterstitial();
                }
              
            }
            else
            {

                if (Location == adLocation.LevelComplete)
                {
                    if (Advertisement.IsReady())
                    {
                        Advertisement.Show();
                        Advertisement.Initialize(UnityGameID, false);
                    }
                    else if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
                    {
                        ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
                        ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
                    }
                    else if (GoogleMobileAdsDemoScript.instance.isInterstitialLoaded())
                    {

                        GoogleMobileAdsDemoScript.instance.ShowInterstitial();
                        GoogleMobileAdsDemoScript.instance.RequestInterstitial();
                    }

                }
                else
                {

                    if (Location == adLocation.LevelFail)
                    {
                        if (Advertisement.IsReady())
                        {
                            Advertisement.Show();
                            Advertisement.Initialize(UnityGameID, false);
                        }
                        else if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
                        {
                            ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
                            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
                        }
                        else if (GoogleMobileAdsDemoScript.instance.isInterstitialLoaded())
                        {

                            GoogleMobileAdsDemoScript.instance.ShowInterstitial();
                            GoogleMobileAdsDemoScript.instance.RequestInterstitial();
                        }

                    }
                    else
                    {
                        // Rewarded order differs: Google rewarded video first, then the Unity
                        // rewardedVideo placement, then Chartboost rewarded video.
                        if (Location == adLocation.RewardedVideo)
                        {

                            if (GoogleMobileAdsDemoScript.instance.isRewardedVideoLoaded())
                            {
                                GoogleMobileAdsDemoScript.instance.ShowRewardBasedVideo();
                                GoogleMobileAdsDemoScript.instance.RequestRewardBasedVideo();
                            }
                            else


                                if (Advertisement.IsReady(placementID))
                            {
                                ShowOptions options = new ShowOptions();
                                // Only this Unity show carries a callback, so only
                                // rewarded-placement views reach HandleShowResult and pay out.
                                options.resultCallback = HandleShowResult;

                                Advertisement.Show(placementID, options);
                                Advertisement.Initialize(UnityGameID, false);
                            }
                            else if (ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.Default))
                            {
                                ChartboostSDK.Chartboost.showRewardedVideo(ChartboostSDK.CBLocation.Default);
                                ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.Default);
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Returns true if any of the same three sources the RewardedVideo branch of showAd tries is
    /// ready, so a true result means that branch has something to show.
    /// </summary>
    public bool RewaredVideoStatus()
    {
        if (Advertisement.IsReady(placementID))
        {
            return true;
        }
        else if (ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.Default))
        {
            return true;
        }
        else if (GoogleMobileAdsDemoScript.instance.isRewardedVideoLoaded())
        {
            return true;
        }
        return false;
    }
   /// <summary>
   /// GetInt returns 0 when "Cash" is missing, so the first reward stores 300. A stored 1200
   /// becomes 1500.
   /// </summary>
   public void adReward()
    {
        PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + 300);
    }
  
    /// <summary>
    /// The reward amount Chartboost passes in is ignored; every completion pays the fixed amount
    /// from adReward.
    /// </summary>
    void didCompleteRewardedVideo(ChartboostSDK.CBLocation location, int reward)
    {
        adReward();
    }

    /// <summary>
    /// Only logs; closing a Chartboost rewarded video grants nothing here.
    /// </summary>
    void didCloseRewardedVideo(ChartboostSDK.CBLocation location)
    {
        Debug.Log("didCloseRewardedVideo: " + location);
    }
    /// <summary>
    /// Only Finished pays out; Skipped and Failed have no effect.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:

                adReward();
                break;
            case ShowResult.Skipped:
                break;

            case ShowResult.Failed:
                break;
        }
    } 
}
