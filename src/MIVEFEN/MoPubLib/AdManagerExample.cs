/*
 * Example MoPub ad manager built on the generic AdManagerBase. Init reads interstitial, video and
 * banner unit ids from ParameterManager by key and passes them with fixed flags to the base. It
 * then subscribes to rewarded-video, network and interstitial events and shows a standard banner.
 * Network changes remove the banner or bring it back. Dismissing a rewarded video or an
 * interstitial schedules RefreshRewardedVideo two seconds later, and ResetStateForVungle cancels
 * that pending call.
 */
using UnityEngine;
using System;

namespace MIVEFEN.MoPubLib {
    public class AdManagerExample : AdManagerBase<AdManagerExample> {
        private static string LogTag {
            get { return "[AdManager]"; }
        }

        public override void Init() {
            var idempotenceDelayMillis = 2;
            var mopubItFsEntry = MIVEFEN.ProjectPluginParameters.ParameterManager.Instance.Get("ads_mopub_fs_entry");
            var mopubItFsInGame = MIVEFEN.ProjectPluginParameters.ParameterManager.Instance.Get("ads_mopub_fs_ingame");
            var mopubItFsVideo = MIVEFEN.ProjectPluginParameters.ParameterManager.Instance.Get("ads_mopub_fs_video");
            var mopubBannerPhone = MIVEFEN.ProjectPluginParameters.ParameterManager.Instance.Get("ads_mopub_banner_phone");
            var mopubBannerTablet = MIVEFEN.ProjectPluginParameters.ParameterManager.Instance.Get("ads_mopub_banner_tablet");
            var disableAnalytics = true;
            var adsForChildrenAllowed = false;
            var idempotent = true;
            var isLandscapeMode = false;

            // The ids must be read before this call, because the base receives them only through
            // these arguments.
            base.Init(idempotenceDelayMillis, mopubItFsEntry, mopubItFsInGame, mopubItFsVideo, mopubBannerPhone, mopubBannerTablet, disableAnalytics, adsForChildrenAllowed, idempotent, isLandscapeMode);
            ListenToRewardedVideoEvents();

            MIVEFEN.MoPubLib.AdManagerBase<AdManagerExample>.CreateStandardBanner();
        }
        private void ListenToRewardedVideoEvents() {
            // The events are static, so a second Init call adds every handler again and each event
            // then runs it twice.
            MIVEFEN.MoPubLib.AdManagerBase<AdManagerExample>.RewardedVideoReceivedEvent += RewardedVideoReceived;
            MIVEFEN.MoPubLib.AdManagerBase<AdManagerExample>.RewardedVideoReceiveFailedEvent += RewardedVideoReceiveFailed;
            MIVEFEN.MoPubLib.AdManagerBase<AdManagerExample>.RewardedVideoDismissedEvent += RewardedVideoDismissed;
            MIVEFEN.MoPubLib.AdManagerBase<AdManagerExample>.RewardedVideoShownEvent += RewardedVideoShown;
            MIVEFEN.MoPubLib.AdManagerBase<AdManagerExample>.RewardedVideoFailedToPlayEvent += RewardedVideoFailedToPlay;

            MIVEFEN.MoPubLib.AdManagerBase<AdManagerExample>.NetworkStateChangedEvent += NetworkStateChanged;

            MIVEFEN.MoPubLib.AdManagerBase<AdManagerExample>.InterstitialDismissedEvent += InterstitialDismissed;
        }
        private void RewardedVideoReceived() {
        }

        private void RewardedVideoReceiveFailed() {
        }

        private void RewardedVideoDismissed() {
            // Invoke finds the method by name, so renaming RefreshRewardedVideo breaks this
            // two-second refresh.
            Invoke("RefreshRewardedVideo", 2f);
        }

        private void RewardedVideoShown() {
        }

        private void RewardedVideoFailedToPlay() {
        }

        private void NetworkStateChanged(bool connectionAvailable) {
            // Losing the connection removes the banner. Regaining it restores the banner in every
            // scene except GameSceneExample.
            if(!connectionAvailable) {
                MIVEFEN.MoPubLib.AdManagerBase<AdManagerExample>.DestroyBanner();
            } else {
                if(!Application.loadedLevelName.Equals("GameSceneExample"))
                    MIVEFEN.MoPubLib.AdManagerBase<AdManagerExample>.CreateStandardBanner();
            }
        }

        private void RefreshRewardedVideo() {
        }

        void InterstitialDismissed() {
            Invoke("RefreshRewardedVideo", 2f);
        }

        private void ResetStateForVungle() {
            // Cancels a refresh that is still pending from the dismiss handlers.
            CancelInvoke("RefreshRewardedVideo");
        }
    }
}
