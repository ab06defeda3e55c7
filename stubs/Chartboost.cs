// Stand-in for the Chartboost SDK, whose ad service can't be reached here: it keeps the ads cached
// at each location, caches none while ADS_NO_FILL names chartboost, and a rewarded video shown is
// always watched to the end.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");
        readonly string name;
        CBLocation(string name)
        {
            this.name = name;
        }
        public override string ToString()
        {
            return name;
        }
    }
    public static class Chartboost
    {
        public static event Action<CBLocation, int> didCompleteRewardedVideo;
        public static event Action<CBLocation> didCloseRewardedVideo;
        static readonly HashSet<CBLocation> interstitials = new HashSet<CBLocation>();
        static readonly HashSet<CBLocation> rewardedVideos = new HashSet<CBLocation>();
        static bool fills()
        {
            return Array.IndexOf((Environment.GetEnvironmentVariable("ADS_NO_FILL") ?? "").Split(','), "chartboost") < 0;
        }
        public static void cacheInterstitial(CBLocation location)
        {
            if (fills())
            {
                interstitials.Add(location);
            }
        }
        public static void cacheRewardedVideo(CBLocation location)
        {
            if (fills())
            {
                rewardedVideos.Add(location);
            }
        }
        public static bool hasInterstitial(CBLocation location)
        {
            return interstitials.Contains(location);
        }
        public static bool hasRewardedVideo(CBLocation location)
        {
            return rewardedVideos.Contains(location);
        }
        public static void showInterstitial(CBLocation location)
        {
            if (interstitials.Remove(location))
            {
                Debug.Log("Chartboost shows an interstitial");
            }
        }
        /// <summary>
        /// The reward passed is 0: the stand-in has no reward set up for its locations.
        /// </summary>
        public static void showRewardedVideo(CBLocation location)
        {
            if (rewardedVideos.Remove(location))
            {
                Debug.Log("Chartboost shows a rewarded video");
                didCompleteRewardedVideo?.Invoke(location, 0);
                didCloseRewardedVideo?.Invoke(location);
            }
        }
    }
}
