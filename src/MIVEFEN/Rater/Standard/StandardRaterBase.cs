/*
 * Persistent rating-prompt logic that one subclass T reuses as a lazily created singleton. The
 * subclass calls the protected Init, which restores the saved rated flag and skip count from
 * PlayerPrefs. Init then registers the display conditions, callbacks and window launcher with
 * AppRaterController, and Show and CanShow defer to that controller. The window's answers come
 * back through NoAction, LowAction and HighAction, which update state, report an analytics event
 * and save to PlayerPrefs.
 */
using System;
using UnityEngine;
using MIVEFEN.Rater.Controller;
using MIVEFEN.ProjectPluginParameters;

namespace MIVEFEN.Rater.Standard
{
    /// <summary>
    /// Standard implementation based on AppRaterController.
    /// You MUST inherit from this class and use it as singleton.
    /// </summary>
    public abstract class StandardRaterBase<T> : MonoBehaviour where T : StandardRaterBase<T>
    {
        private const string PrefsKey = "Rater";
		private const string SkippedTimesPrefsKey = "RaterSkips";
		/// <summary>
		/// Sentinel stored in skips once the skip limit is reached; HasSkippedTooMuchTimes checks
		/// for exactly this value.
		/// </summary>
		private const int DisabledBySkipsValue = -1;

        private static T instance;

        private bool rated;
		private int skips;
	    /// <summary>
	    /// Set when the user rated high and was sent to the review page, so the next resume can be
	    /// reported.
	    /// </summary>
	    private bool ratedHighAndMinimized;

        public static T Instance
        {
            get
            {
                // Unity's overloaded bool check also treats a destroyed component as missing, so a
                // new one is created; the new instance is not initialised until Init is called.
                if (!instance)
                    instance = CreateNew();

                return instance;
            }
        }
		private int MaxSkips
		{
			get { return AppRaterController.maxSkipsToDisable; }
		}
        private string ReviewUrl
        {
            get { return ParameterManager.Instance.Get("apprater_link"); }
        }

        private RaterResult result;
        private Action<string, string> analyticsAction;

		public abstract void Init();

        private static T CreateNew()
        {
            GameObject go = new GameObject("StandardRater");
            // Keeps the rater alive across scene loads so the singleton is not lost.
            DontDestroyOnLoad(go);
            return go.AddComponent<T>();
        }

        protected void Init(Func<int> sessionGetter,
			Func<int> gameCounterGetter,
			Func<int> gameBalanceGetter,
			Func<int> wonInARowGetter,
			Func<bool> canLaunchWindowFunc,
			Action launchWindowAction)
        {
			// Loading first means rated and skips are current before the controller queries them
			// through the registered callbacks.
			Load();

			AppRaterController.Init();
			AppRaterController.SetRaterHasRatedFunc(HasRatedAlready);
			AppRaterController.SetRaterHasSkippedTooMuchTimes(HasSkippedTooMuchTimes);

            AppRaterController.SetCondition("apprater_cond_gamesession", sessionGetter, ConditionOperator.GEqualThan);
            AppRaterController.SetCondition("apprater_cond_game_counter", gameCounterGetter, ConditionOperator.GEqualThan);
            AppRaterController.SetCondition("apprater_cond_minimum_game_balance", gameBalanceGetter, ConditionOperator.GEqualThan);
			AppRaterController.SetCondition("apprater_cond_minimum_win_in_row", wonInARowGetter, ConditionOperator.GEqualThan);
			AppRaterController.SetRaterWindowReadinessGetter(canLaunchWindowFunc);
			AppRaterController.SetRaterLaunchAction(launchWindowAction);
        }

        public void SetAnalyticsAction(Action<string, string> analyticsAction)
        {
            this.analyticsAction = analyticsAction;
        }

        protected void SetParent(Transform parent)
        {
            transform.parent = parent;
        }

        public bool CanShow(string trigger)
        {
            return AppRaterController.CanShowRaterForTrigger(trigger) == RaterShowResult.Ok;
        }
        public bool Show(string trigger)
        {
            return AppRaterController.ShowAppRater(trigger);
        }

        public void NoAction()
        {
            ReportToAnalytics(RaterResult.Later);

			// A limit of zero or less turns skip counting off, and nothing is saved. Example with
			// a limit of 3: skips goes 0, 1, 2, and on the third skip it becomes the sentinel -1.
			if (MaxSkips > 0)
			{
				skips++;
				if (skips >= MaxSkips)
				{
					skips = DisabledBySkipsValue;
				}
				Save();
			}
        }

        public void LowAction()
        {
            rated = true;
            ReportToAnalytics(RaterResult.Low);
            Save();
        }

        public void HighAction()
        {
            rated = true;
            ReportToAnalytics(RaterResult.High);
            ratedHighAndMinimized = true;
            OpenReviewURL();
            Save();
        }

        private bool HasRatedAlready()
        {
            return rated;
        }

		private bool HasSkippedTooMuchTimes()
		{
			return skips == DisabledBySkipsValue;
		}

        private void OpenReviewURL ()
		{
            Application.OpenURL (GetReviewUrl ());
		}

        private void ReportToAnalytics(RaterResult result)
        {
            // No event is sent when no analytics action was set or the controller has no event for
            // this result.
            if (analyticsAction != null)
            {
                AppRaterController.AnalyticsEvent analyticsEvent = AppRaterController.GetAnalyticsEventFor(result);
                if (analyticsEvent != null)
                {
                    analyticsAction(analyticsEvent.category, analyticsEvent.action);
                }
            }
        }

        private string GetReviewUrl ()
		{
            return ReviewUrl;
		}

        private void Save()
        {
            PlayerPrefs.SetInt(PrefsKey, rated ? 1 : 0);
			PlayerPrefs.SetInt(SkippedTimesPrefsKey, skips);
            PlayerPrefs.Save();
        }

		private void Load()
		{
			// Missing keys read as 0, so on first run the user counts as not rated, with no skips.
			rated = PlayerPrefs.GetInt(PrefsKey) == 1;
			skips = PlayerPrefs.GetInt(SkippedTimesPrefsKey, 0);
		}

        public void SetConfigUrlOverride(string urlOverride)
        {
            AppRaterController.SetConfigUrlOverride(urlOverride);
        }

        public RaterShowResult GetDebugResultForTrigger(string trigger)
        {
            return AppRaterController.CanShowRaterForTrigger(trigger);
        }

        public string GetDebugString()
        {
            // Examples: with 1 skip and a limit of 3 this appends 1/3; at the sentinel, Disabled
            // (3); with a limit of 0, Not used.
            return AppRaterController.GetDebugString() + "\nSkips to disable: " +
				(HasSkippedTooMuchTimes() ? "Disabled (" + MaxSkips + ")" : MaxSkips > 0 ? skips + "/" + MaxSkips : "Not used");
        }

        private static string GetTag()
        {
            return "[StandardRater] ";
        }

        void OnApplicationPause(bool paused)
        {
            // paused is false when the app resumes; the flag is cleared either way, so
            // CameBackAfterHigh is reported at most once per high rating.
            if (!paused)
            {
                if (ratedHighAndMinimized)
                    ReportToAnalytics(RaterResult.CameBackAfterHigh);

                ratedHighAndMinimized = false;
            }
        }
    }
}
