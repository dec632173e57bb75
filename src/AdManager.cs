using System;
using UnityEngine;
using MIVEFEN.MoPubLib;

#pragma warning disable
public class AdManager : AdManagerBase<AdManagerExample>
{
		#region Constants

		private static string LogTag { get { return "[AdManager]"; } }

		#endregion

		#region Init

		public override void Init()
		{
				// cap at 2 vungle views per session
				int vungleViewsPerSession = 2;
				// MoPub keys
				string moPubFsEntryKey = MIVEFEN.ProjectPluginParameters.ParameterManager.Instance.Get("ads_mopub_fs_entry");
				string moPubFsIngameKey = MIVEFEN.ProjectPluginParameters.ParameterManager.Instance.Get("ads_mopub_fs_ingame");
				string moPubFsVideoKey = MIVEFEN.ProjectPluginParameters.ParameterManager.Instance.Get("ads_mopub_fs_video");
				string moPubPhoneBannerKey = MIVEFEN.ProjectPluginParameters.ParameterManager.Instance.Get("ads_mopub_banner_phone");
				string moPubTabletBannerKey = MIVEFEN.ProjectPluginParameters.ParameterManager.Instance.Get("ads_mopub_banner_tablet");
				bool buildEntryInterstitialAd = true;
				bool buildRewardedVideoAd = true;
				bool buildInGameInterstitialAd = false;
				bool buildRefreshedVideoAd = false;
				base.Init(vungleViewsPerSession, moPubFsEntryKey, moPubFsIngameKey, moPubFsVideoKey, moPubPhoneBannerKey, moPubTabletBannerKey, buildEntryInterstitialAd, buildRewardedVideoAd, buildInGameInterstitialAd, buildRefreshedVideoAd);

				ListenToRewardedVideoEvents();

				CreateStandardBanner();
		}

		#endregion

		#region Event handlers

		/// <summary>
		/// Bind to the AdManagerBase's events
		/// </summary>
		private void ListenToRewardedVideoEvents()
		{
				AdManagerBase<AdManagerExample>.RewardedVideoReceivedEvent += RewardedVideoReceived;
				AdManagerBase<AdManagerExample>.RewardedVideoReceiveFailedEvent += RewardedVideoReceiveFailed;
				AdManagerBase<AdManagerExample>.RewardedVideoDismissedEvent += RewardedVideoDismissed;
				AdManagerBase<AdManagerExample>.RewardedVideoShownEvent += RewardedVideoShown;
				AdManagerBase<AdManagerExample>.RewardedVideoFailedToPlayEvent += RewardedVideoFailedToPlay;
				AdManagerBase<AdManagerExample>.NetworkStateChangedEvent += NetworkStateChanged;
				AdManagerBase<AdManagerExample>.InterstitialDismissedEvent += InterstitialDismissed;
		}

		/// <summary>
		/// Dummy event handler to demonstrate the Rewarded Video events
		/// </summary>
		private void RewardedVideoReceived() {}
		/// <summary>
		/// Dummy event handler to demonstrate the Rewarded Video events
		/// </summary>
		private void RewardedVideoReceiveFailed() {}
		private void RewardedVideoDismissed()
		{
				Invoke("RefreshRewardedVideo", 2.0f);
		}
		/// <summary>
		/// Dummy event handler to demonstrate the Rewarded Video events
		/// </summary>
		private void RewardedVideoShown() {}
		/// <summary>
		/// Dummy event handler to demonstrate the Rewarded Video events
		/// </summary>
		private void RewardedVideoFailedToPlay() {}
		private void NetworkStateChanged(bool connectionAvailable)
		{
				if (!connectionAvailable)
				{
						// Destroy the banner if it exists
						DestroyBanner();
				}

				else if (!Application.loadedLevelName.Equals("GameSceneExample"))
						CreateStandardBanner();
		}

		void RefreshRewardedVideo()
		{
		}

		private void InterstitialDismissed()
		{
				Invoke("RefreshRewardedVideo", 2.0f);
		}

		void ResetStateForVungle()
		{
				CancelInvoke("RefreshRewardedVideo");
		}

		#endregion
}
