/*
 * Decides whether to show an app-rating prompt and launches it, holding all state in static
 * fields. Init first loads every "apprater_" value from ParameterManager, which also sets the
 * config URL, and then downloads a JSON config from that URL or from the override. A download with
 * every required key non-empty replaces the values; a bad one reloads the local values. The game
 * registers callbacks (launch, already rated, skipped too often, window ready) and conditions that
 * compare game values to targets from the config. ShowAppRater runs the checks in a fixed order
 * and launches the window at most once, because the shown flag is never cleared.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using MIVEFEN.LitJson;
using MIVEFEN.Analytics;
using MIVEFEN.ProjectPluginParameters;

namespace MIVEFEN.Rater.Controller
{
    public class AppRaterController : MonoBehaviour
    {
        #region Structs
        /// <summary>
        /// Category and action for one analytics event, read from config text.
        /// </summary>
        public class AnalyticsEvent
        {
            public string category;
            public string action;

            /// <summary>
            /// Splits on '|', so "Rater|Later" gives category "Rater" and action "Later". Parts
            /// after the second are ignored, and text without '|' throws IndexOutOfRangeException.
            /// </summary>
            public AnalyticsEvent(string joinedString)
            {
                string[] parts = joinedString.Split('|');
                this.category = parts[0];
                this.action = parts[1];
            }

            public AnalyticsEvent(string category, string action)
            {
                this.category = category;
                this.action = action;
            }
        }
        #endregion

        #region Static Variables
        private const string Tag = "[AppRaterController] ";
        public static event Action RaterWillOpen;

        private static string raterTrigger = string.Empty;
        private static string jsonUrl = string.Empty;
        private static string jsonUrlOverride = string.Empty;
        private static bool raterEnabled = true;
        private static string currentConfigName = string.Empty;

        private static AnalyticsEvent analyticsEventLater;
        private static AnalyticsEvent analyticsEventLow;
        private static AnalyticsEvent analyticsEventHigh;
        private static AnalyticsEvent analyticsEventCameBackAfterHigh;

        /// <summary>
        /// Set when the rater launches and never cleared in this class.
        /// </summary>
        private static bool ShownInSession = false;

        private static Func<bool> isRaterWindowReady;
        private static Action launchRaterWindow;
        private static Func<bool> alreadyRated;
        private static Func<bool> skippedTooMuchTimes;
        /// <summary>
        /// Set from "apprater_not_now_never_show"; it is 0 when the key is missing or is not an
        /// integer.
        /// </summary>
        public static int maxSkipsToDisable = 0;

        /// <summary>
        /// Keyed by condition name. Each condition reads its target from targetValues under the
        /// same name, so the name must match a config key.
        /// </summary>
        private static Dictionary<string, ICondition> conditions = new Dictionary<string, ICondition>();
        private static Dictionary<string, IComparable> targetValues = new Dictionary<string, IComparable>();

        /// <summary>
        /// Keys that a downloaded config must contain with non-empty values. LoadValues appends
        /// every "_cond_" key it meets, so the list grows to match the conditions in the local
        /// parameters.
        /// </summary>
        private static List<string> requiredKeys = new List<string>() {
            "apprater_config_id",

            "apprater_cond_gamesession",
            "apprater_cond_game_counter",
            "apprater_cond_minimum_game_balance",
            "apprater_cond_minimum_win_in_row",

            "apprater_trigger",
            "apprater_enabled",
            "apprater_config_url",
            "apprater_link"
        };

        #endregion


        #region Debug Variables - Just informative
        /// <summary>
        /// null means a download is pending or none has started; true means the download returned
        /// text, even if that text was invalid; false means the download failed.
        /// </summary>
        private static bool? configReceived = null;
        public static bool? ConfigReceived { get { return configReceived; } }

        public static bool? debugConfigValid = null;
        #endregion

        #region AppRater Window Options

        /// <summary>
        /// Called without a null check when the rater launches, so it must be set before
        /// ShowAppRater can return true.
        /// </summary>
        public static void SetRaterLaunchAction(Action raterLaunchAction)
        {
            launchRaterWindow = raterLaunchAction;
        }

        /// <summary>
        /// Called without a null check inside CanShowRaterForTrigger, so it must be set before any
        /// trigger reaches that check.
        /// </summary>
        public static void SetRaterHasRatedFunc(Func<bool> raterHasRatedFunc)
        {
            alreadyRated = raterHasRatedFunc;
        }

        /// <summary>
        /// Also called without a null check, so it must be set like the already-rated check.
        /// </summary>
        public static void SetRaterHasSkippedTooMuchTimes(Func<bool> skippedTooMuchFunc)
        {
            skippedTooMuchTimes = skippedTooMuchFunc;
        }

        /// <summary>
        /// Optional; when it is null the window-readiness check is skipped.
        /// </summary>
        public static void SetRaterWindowReadinessGetter(Func<bool> readyFunc)
        {
            isRaterWindowReady = readyFunc;
        }

        /// <summary>
        /// A non-empty override replaces the config URL the next time DownloadConfig runs.
        /// </summary>
        public static void SetConfigUrlOverride(string urlOverride)
        {
            jsonUrlOverride = urlOverride;
        }
        #endregion

        #region MIVEFEN Lib functionality
        /// <summary>
        /// The order matters: LoadInitialValues sets jsonUrl, which DownloadConfig reads.
        /// </summary>
        public static void Init()
        {
            LoadInitialValues();
            DownloadConfig();
        }

        public static void SetCondition(string conditionName, Func<bool> conditionValueGetter, ConditionOperator comparisonOperator = ConditionOperator.GEqualThan)
        {
            // The target is read from targetValues and cast each time the condition is evaluated.
            // The key must hold "true" or "false", or the cast throws InvalidCastException; an
            // absent key throws KeyNotFoundException.
            conditions[conditionName] = new Condition<bool>(() => (bool)targetValues[conditionName], conditionValueGetter, comparisonOperator);
        }

        public static void SetCondition(string conditionName, Func<int> conditionValueGetter, ConditionOperator comparisonOperator = ConditionOperator.GEqualThan)
        {
            // The key's value must have parsed as an integer, or the cast throws at evaluation.
            conditions[conditionName] = new Condition<int>(() => (int)targetValues[conditionName], conditionValueGetter, comparisonOperator);
        }

        /// <summary>
        /// Results without their own case fall back to the "later" event. Any event can be null
        /// when its key was missing from the config.
        /// </summary>
        public static AnalyticsEvent GetAnalyticsEventFor(RaterResult result)
        {
            switch (result)
            {
                case RaterResult.NotShown:
                    return null;
                case RaterResult.Later:
                    return analyticsEventLater;
                case RaterResult.Low:
                    return analyticsEventLow;
                case RaterResult.High:
                    return analyticsEventHigh;
                case RaterResult.CameBackAfterHigh:
                    return analyticsEventCameBackAfterHigh;
                default:
                    return analyticsEventLater;
            }
        }
        #endregion

        #region Json Functionality
        private static void DownloadConfig()
        {
            configReceived = null;
            debugConfigValid = null;
            // The URL override is used whenever it is non-empty. The request is created here, and
            // DownloadManager disposes of it.
            DownloadManager.GetText(new WWW(string.IsNullOrEmpty(jsonUrlOverride) ? jsonUrl : jsonUrlOverride), SetConfig, ConfigDownloadFailure);
        }
        #endregion

        #region Config parsing
        private static void LoadInitialValues()
        {
            // Only keys starting with "apprater_" are passed on; the rest of the parameter table
            // is ignored.
            Dictionary<string, string> vals = ParameterManager.Instance.GetAll(key => key.StartsWith("apprater_"));
            LoadValues(vals);
        }

        /// <summary>
        /// Only "_cond_" keys become targets, for example "apprater_cond_game_counter":"5" is
        /// stored as the int 5.
        /// </summary>
        private static void LoadValues(Dictionary<string, string> vals)
        {
            foreach (var pair in vals)
            {
                if (!pair.Key.Contains("_cond_")) { continue; }

                if (!requiredKeys.Contains(pair.Key))
                {
                    requiredKeys.Add(pair.Key);
                }

                // Only the lowercase "true" and "false" become bools; "True" fails the int parse
                // and is kept as a string.
                if (pair.Value == "true" || pair.Value == "false")
                {
                    targetValues[pair.Key] = pair.Value == "true";
                }
                else
                {
                    int intVal;

                    if (int.TryParse(pair.Value, out intVal))
                    {
                        targetValues[pair.Key] = intVal;
                    }
                    else
                    {
                        targetValues[pair.Key] = pair.Value;
                    }
                }
            }

            // These indexers throw KeyNotFoundException when a key is absent; when this runs from
            // SetConfig, the catch there handles it.
            currentConfigName = vals["apprater_config_id"];

            raterTrigger = vals["apprater_trigger"];
            jsonUrl = vals["apprater_config_url"];

            string raterEnabledString = vals["apprater_enabled"];
            // Any other text, such as "1" or "True", disables the rater.
            raterEnabled = raterEnabledString == "true" || raterEnabledString == "YES"; // Harcoded to make sure game stars when the value is wrongly written on json

            // TryParse runs only when the key exists. The branch sets the value to 0 for both a
            // missing key and a failed parse.
            if (!vals.ContainsKey("apprater_not_now_never_show") || !int.TryParse(vals["apprater_not_now_never_show"], out maxSkipsToDisable))
            {
                maxSkipsToDisable = 0;
            }

            LoadAnalyticsValues(vals);
        }

        private static void LoadAnalyticsValues(Dictionary<string, string> vals)
        {
            // Each event is null when its key is absent; a present value without '|' throws from
            // the AnalyticsEvent constructor.
            analyticsEventLater = vals.ContainsKey("apprater_analytics_later") ? new AnalyticsEvent(vals["apprater_analytics_later"]) : null;
            analyticsEventLow = vals.ContainsKey("apprater_analytics_1-3") ? new AnalyticsEvent(vals["apprater_analytics_1-3"]) : null;
            analyticsEventHigh = vals.ContainsKey("apprater_analytics_4-5") ? new AnalyticsEvent(vals["apprater_analytics_4-5"]) : null;
            analyticsEventCameBackAfterHigh = vals.ContainsKey("apprater_analytics_back-4-5") ? new AnalyticsEvent(vals["apprater_analytics_back-4-5"]) : null;
        }
        #endregion

        #region General Logic
        public static bool ShowAppRater(string trigger)
        {
            RaterShowResult result = CanShowRaterForTrigger(trigger);
            if (result == RaterShowResult.Yes)
            {
                // The flag is set before RaterWillOpen fires, so a handler that calls ShowAppRater
                // again gets AlreadyShown.
                ShownInSession = true;
                if (RaterWillOpen != null) RaterWillOpen();
                LaunchRater();
                return true;
            }
            else return false;
        }

        /// <summary>
        /// The first check that fails decides the result. A failed download (configReceived false)
        /// passes the first check, so the local parameter values are used.
        /// </summary>
        public static RaterShowResult CanShowRaterForTrigger(string trigger)
        {
            bool satisfied = true;

            // Config should be received
            if (configReceived == null) return RaterShowResult.ConfigBeingDownloaded;

            // Rater should not have been already shown in this play session
            if (ShownInSession) return RaterShowResult.AlreadyShown;

            // Rater should be enabled
            if (!raterEnabled) return RaterShowResult.IsNotEnabled;

            // Trigger should exist
            if (trigger != raterTrigger) return RaterShowResult.InactiveTrigger;

            // Player should not have already rated
            if (alreadyRated())
            {
                return RaterShowResult.AlreadyRated;
            }

            if (skippedTooMuchTimes())
            {
                return RaterShowResult.SkippedTooMuchTimes;
            }

            // Window Should be ready
            if (isRaterWindowReady != null && !isRaterWindowReady()) return RaterShowResult.WindowNotReady;

            // Every condition must hold, and the loop stops at the first one that fails. With no
            // conditions registered the result is Yes.
            foreach (KeyValuePair<string, ICondition> pair in conditions)
            {
                if (!pair.Value.IsSatisfied())
                {
                    satisfied = false;
                    break;
                }
            }

            return satisfied ? RaterShowResult.Yes : RaterShowResult.NotSatisfied;
        }
        #endregion

        #region Callbacks
        /// <summary>
        /// configReceived is set before parsing, so a config that fails validation still counts as
        /// received.
        /// </summary>
        private static void SetConfig(string json)
        {
            configReceived = true;

            try
            {
                var val = JsonMapper.ToObject<Dictionary<string, string>>(json);
                // Validation runs before LoadValues, so a missing or empty key throws before any
                // value is changed.
                foreach (string requiredKey in requiredKeys)
                {
                    string value;
                    if (!val.TryGetValue(requiredKey, out value))
                        throw new Exception("No required key in new config: " + requiredKey);

                    if (string.IsNullOrEmpty(value))
                        throw new Exception("No value for required key in new config: " + requiredKey);
                }

                LoadValues(val);
                debugConfigValid = true;
            }
            catch (Exception)
            {
                // Any exception, including one thrown by LoadValues after it has changed some
                // values, leads to a reload of the local parameter values.
                LoadInitialValues();
                debugConfigValid = false;
            }


        }

        private static void ConfigDownloadFailure(string error)
        {
            // The error text is ignored; only the state moves to false.
            configReceived = false;
        }

        private static void LaunchRater()
        {
            launchRaterWindow();
        }
        #endregion

        #region Debug Methods
        /// <summary>
        /// Lines read like "Received config: True", with "-" while a value is still null, followed
        /// by one line per condition.
        /// </summary>
        public static string GetDebugString()
        {
            string debugStr = string.Empty;

            debugStr += "Received config: " + (ConfigReceived.HasValue ? ConfigReceived.ToString() : "-") + "\n";
            debugStr += "Config valid: " + (debugConfigValid.HasValue ? debugConfigValid.ToString() : "-") + "\n";
            debugStr += "Config name: " + currentConfigName + "\n";

            debugStr += "Condition count: " + conditions.Count + "\n";
            debugStr += "Trigger: " + raterTrigger + "\n";

            foreach (var pair in conditions)
            {
                debugStr += pair.Key + " => " + pair.Value.GetDebugString() + "\n";
            }

            return debugStr;
        }
        #endregion
    }
}
