/*
 * Creates one persistent "AdManager" object for each derived type T and sends ad requests to
 * AdNetwork through static members, using the ad unit ids kept by the protected Init.
 * Rewarded-video and interstitial results go out through static events, raised before the Show
 * call returns. Update polls reachability and raises NetworkStateChangedEvent only when it
 * changes. The ids are null until Init runs, so Init should come before any IsReady or Show call.
 */
using UnityEngine;
using System;
using Ads;

namespace MIVEFEN.MoPubLib {
    /// <summary>
    /// Each closed T has its own static fields, so ids set through one subclass are not seen
    /// through another.
    /// </summary>
    public abstract class AdManagerBase<T> : MonoBehaviour where T : AdManagerBase<T> {
        private static T instance;

        private static string fsEntryId;
        private static string fsInGameId;
        private static string fsVideoId;
        private static string bannerPhoneId;
        /// <summary>
        /// Starts true, so a start with the connection up raises nothing.
        /// </summary>
        private static bool connectionAvailable = true;

        public static event Action RewardedVideoReceivedEvent;
        public static event Action RewardedVideoReceiveFailedEvent;
        public static event Action RewardedVideoShownEvent;
        public static event Action RewardedVideoFailedToPlayEvent;
        public static event Action RewardedVideoReceivedRewardEvent;
        public static event Action RewardedVideoDismissedEvent;
        public static event Action InterstitialDismissedEvent;
        public static event Action<bool> NetworkStateChangedEvent;

        /// <summary>
        /// Only the object made here runs Update, so network events come only after Instance has
        /// been read once.
        /// </summary>
        public static T Instance {
            get {
                // Unity's object test also counts a destroyed component as missing, so a fresh
                // object is made then.
                if(!instance)
                    instance = CreateNew();
                return instance;
            }
        }

        public abstract void Init();

        private static T CreateNew() {
            GameObject go = new GameObject("AdManager");
            // Survives scene loads, so the ids and polling last across LoadLevelAsync.
            DontDestroyOnLoad(go);
            return go.AddComponent<T>();
        }

        // Keeps the ad unit ids; the other settings mean nothing to the ad-network stand-in.
        protected void Init(int idempotenceDelayMillis, string fsEntryId, string fsInGameId, string fsVideoId, string bannerPhoneId, string bannerTabletId, bool disableAnalytics, bool adsForChildrenAllowed, bool idempotent, bool isLandscapeMode) {
            AdManagerBase<T>.fsEntryId = fsEntryId;
            AdManagerBase<T>.fsInGameId = fsInGameId;
            AdManagerBase<T>.fsVideoId = fsVideoId;
            // The tablet banner id and the remaining parameters are not stored.
            AdManagerBase<T>.bannerPhoneId = bannerPhoneId;
        }

        // Tells the listeners when the connection goes or comes back (at the start, when there is none).
        private void Update() {
            bool available = Application.internetReachability != NetworkReachability.NotReachable;
            if(available == connectionAvailable)
                return;
            connectionAvailable = available;
            if(NetworkStateChangedEvent != null) NetworkStateChangedEvent(available);
        }

        public static bool IsRewardedVideoReady() {
            return AdNetwork.IsReady(fsVideoId);
        }

        public static void ShowRewardedVideo() {
            if(!AdNetwork.IsReady(fsVideoId)) {
                if(RewardedVideoFailedToPlayEvent != null) RewardedVideoFailedToPlayEvent();
                return;
            }
            // Shown and Dismissed are always raised, with the reward between them only when
            // PlayRewardedVideo returned true.
            bool rewarded = AdNetwork.PlayRewardedVideo(fsVideoId);
            if(RewardedVideoShownEvent != null) RewardedVideoShownEvent();
            if(rewarded && RewardedVideoReceivedRewardEvent != null) RewardedVideoReceivedRewardEvent();
            if(RewardedVideoDismissedEvent != null) RewardedVideoDismissedEvent();
        }

        // True when the interstitial was shown; the callers retry for a few seconds otherwise.
        public static bool TryShowInGameInterstitial() {
            return TryShowInterstitial(fsInGameId);
        }

        internal static bool TryShowEntryInterstitial() {
            return TryShowInterstitial(fsEntryId);
        }

        private static bool TryShowInterstitial(string adUnitId) {
            // ShowInterstitial is only tried once IsReady holds, and Dismissed follows at once on
            // success.
            if(!AdNetwork.IsReady(adUnitId) || !AdNetwork.ShowInterstitial(adUnitId))
                return false;
            if(InterstitialDismissedEvent != null) InterstitialDismissedEvent();
            return true;
        }

        public static void CreateStandardBanner() {
            AdNetwork.CreateBanner(bannerPhoneId);
        }

        public static void DestroyBanner() {
            AdNetwork.DestroyBanner();
        }
    }
}
