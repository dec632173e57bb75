// Stand-in for the ad network under MIVEFEN.MoPubLib.AdManagerBase: an ad is ready whenever the device is
// online, an interstitial shows and is dismissed at once, a rewarded video plays at once and rewards, a
// standard banner is created and destroyed. Nothing is shown; each of these is printed.
using System;
using UnityEngine;

namespace Ads
{
    public static class AdNetwork
    {
        private static bool bannerShown;
        private static string bannerUnitId;

        public static bool IsReady(string adUnitId)
        {
            return Application.internetReachability != NetworkReachability.NotReachable;
        }

        // Returns once the interstitial has been dismissed.
        public static bool ShowInterstitial(string adUnitId)
        {
            Console.WriteLine("[ads] interstitial shown (" + adUnitId + ")");
            return true;
        }

        // Returns true when the video was watched to the end, so the reward is due.
        public static bool PlayRewardedVideo(string adUnitId)
        {
            Console.WriteLine("[ads] rewarded video played (" + adUnitId + ")");
            return true;
        }

        public static void CreateBanner(string adUnitId)
        {
            if (bannerShown)
                return;
            bannerShown = true;
            bannerUnitId = adUnitId;
            Console.WriteLine("[ads] banner created (" + adUnitId + ")");
        }

        public static void DestroyBanner()
        {
            if (!bannerShown)
                return;
            bannerShown = false;
            Console.WriteLine("[ads] banner destroyed (" + bannerUnitId + ")");
        }
    }
}
