/*
 * Each test gets a fresh AdsManager on a new GameObject, captures what the stubs log, and resets
 * the shared static state in teardown. The stubs read ADS_NO_FILL at every cache or load. A test
 * therefore sets it before a show to choose which networks may restock afterwards, then compares
 * the captured lines, joined by |.
 */
using System;
using System.IO;
using ChartboostSDK;
using NUnit.Framework;
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsManagerTests
{
    AdsManager manager;
    StringWriter output;
    TextWriter console;

    [SetUp]
    public void StartManager()
    {
        // The stub Debug.Log writes to Console, so this captures each ad shown; teardown puts the
        // old writer back.
        console = Console.Out;
        output = new StringWriter();
        Console.SetOut(output);
        // The stub runs Awake, OnEnable and Start here, so the start-up requests are already made.
        manager = new GameObject().AddComponent<AdsManager>();
    }

    [TearDown]
    public void DestroyManager()
    {
        UnityEngine.Object.Destroy(manager.gameObject);
        // Both instances are static, and a second manager leaves an instance that is already set
        // in place, so each one is cleared by hand.
        AdsManager.instance = null;
        GoogleMobileAdsDemoScript.instance = null;
        PlayerPrefs.SetInt("Cash", 0);
        Environment.SetEnvironmentVariable("ADS_NO_FILL", null);
        Environment.SetEnvironmentVariable("ADS_RESULT", null);
        Console.SetOut(console);
    }

    string Shown()
    {
        // Gives only what was logged since the last call, with entries joined by |, or an empty
        // string when nothing was logged.
        string shown = output.ToString().Trim().Replace(Environment.NewLine, "|");
        output.GetStringBuilder().Clear();
        return shown;
    }

    void ShowsAt(adLocation location, string noFill, string shown)
    {
        // This decides the restocking that follows the show, not the ad shown now.
        Environment.SetEnvironmentVariable("ADS_NO_FILL", noFill);
        manager.showAd(location);
        Assert.That(Shown(), Is.EqualTo(shown));
    }

    [Test]
    public void StartUpKeepsTheFirstManagerWithItsNetworksSetUp()
    {
        Assert.That(Shown(), Is.EqualTo("Google Mobile Ads shows a banner"));
        Assert.That(manager.RewaredVideoStatus(), Is.True);

        new GameObject().AddComponent<AdsManager>();
        Assert.That(AdsManager.instance, Is.SameAs(manager));

        Environment.SetEnvironmentVariable("ADS_NO_FILL", "unity,chartboost");
        Chartboost.showRewardedVideo(CBLocation.Default);
        // The stub passes a reward of 0, so the 300 is the manager's own amount.
        Assert.That(PlayerPrefs.GetInt("Cash"), Is.EqualTo(300));

        // With Unity and Chartboost unfilled, neither can restock after these shows, so Loading is
        // left with Google.
        Advertisement.Show();
        Chartboost.showInterstitial(CBLocation.Default);
        Shown();
        manager.showAd(adLocation.Loading);
        Assert.That(Shown(), Is.EqualTo("Google Mobile Ads shows an interstitial"));
    }

    [TestCase(adLocation.MainMenu, "")]
    [TestCase(adLocation.Loading, "Google Mobile Ads shows an interstitial")]
    [TestCase(adLocation.LevelComplete, "Google Mobile Ads shows an interstitial")]
    [TestCase(adLocation.LevelFail, "Google Mobile Ads shows an interstitial")]
    public void InterstitialAtALocationTriesUnityThenChartboostThenGoogle(adLocation location, string google)
    {
        Shown();
        ShowsAt(location, "", "Unity Ads shows an interstitial");
        // Unity still shows because the previous call restocked it while nothing was unfilled;
        // this restock fails, so the next call gets Chartboost.
        ShowsAt(location, "unity", "Unity Ads shows an interstitial");
        ShowsAt(location, "unity", "Chartboost shows an interstitial");
        ShowsAt(location, "unity,chartboost", "Chartboost shows an interstitial");
        ShowsAt(location, "unity,chartboost", google);
        ShowsAt(location, "unity,chartboost,google", google);
        ShowsAt(location, "unity,chartboost,google", "");
    }

    [Test]
    public void ShowInterstitialShowsGoogleAndShowChartboostOnlyWhatIsCached()
    {
        Shown();
        // Google's reload after this show runs before google is unfilled, so the second call still
        // shows an ad and the third does not.
        manager.showInterstitial();
        Environment.SetEnvironmentVariable("ADS_NO_FILL", "google,chartboost");
        manager.showInterstitial();
        manager.showInterstitial();
        Assert.That(Shown(), Is.EqualTo("Google Mobile Ads shows an interstitial|Google Mobile Ads shows an interstitial"));

        manager.showChartboost();
        manager.showChartboost();
        Assert.That(Shown(), Is.EqualTo("Chartboost shows an interstitial"));
    }

    [Test]
    public void RewardedVideoTriesGoogleThenUnityThenChartboostAndPaysForUnityAndChartboost()
    {
        // Loads a Google rewarded video so the chain starts at Google.
        GoogleMobileAdsDemoScript.instance.RequestRewardBasedVideo();
        Shown();
        ShowsAt(adLocation.RewardedVideo, "google,unity,chartboost", "Google Mobile Ads shows a rewarded video");
        Assert.That(PlayerPrefs.GetInt("Cash"), Is.EqualTo(0));
        ShowsAt(adLocation.RewardedVideo, "google,unity,chartboost", "Unity Ads shows a video at rewardedVideo");
        Assert.That(PlayerPrefs.GetInt("Cash"), Is.EqualTo(300));
        Assert.That(manager.RewaredVideoStatus(), Is.True);
        ShowsAt(adLocation.RewardedVideo, "google,unity,chartboost", "Chartboost shows a rewarded video|didCloseRewardedVideo: Default");
        Assert.That(PlayerPrefs.GetInt("Cash"), Is.EqualTo(600));
        Assert.That(manager.RewaredVideoStatus(), Is.False);
        ShowsAt(adLocation.RewardedVideo, "google,unity,chartboost", "");
        Assert.That(PlayerPrefs.GetInt("Cash"), Is.EqualTo(600));

        // Refilling Google alone makes RewaredVideoStatus report ready again.
        Environment.SetEnvironmentVariable("ADS_NO_FILL", "unity,chartboost");
        GoogleMobileAdsDemoScript.instance.RequestRewardBasedVideo();
        Assert.That(manager.RewaredVideoStatus(), Is.True);
    }

    [TestCase("Skipped")]
    [TestCase("Failed")]
    public void UnityVideoNotWatchedToTheEndPaysNothing(string result)
    {
        // The Unity Ads stub hands this result to the callback instead of Finished.
        Environment.SetEnvironmentVariable("ADS_RESULT", result);
        Shown();
        ShowsAt(adLocation.RewardedVideo, "", "Unity Ads shows a video at rewardedVideo");
        Assert.That(PlayerPrefs.GetInt("Cash"), Is.EqualTo(0));
    }
}
