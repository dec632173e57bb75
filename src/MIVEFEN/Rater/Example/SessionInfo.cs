/*
 * Session is read from PlayerPrefs, with 0 when the key is absent, and saved on every set, so it
 * outlives restarts. The three public counters are plain statics that start at zero in each run.
 */
using UnityEngine;

namespace MIVEFEN.Rater.Example
{
    public static class SessionInfo
    {
        private const string SessionPrefsKey = "RaterSession";

        // Counts the launches, so it is kept in the prefs.
        public static int Session
        {
            get { return PlayerPrefs.GetInt(SessionPrefsKey, 0); }
            set
            {
                PlayerPrefs.SetInt(SessionPrefsKey, value);
                PlayerPrefs.Save();
            }
        }

        public static int GameCounter;
        public static int GameBalance;
        public static int WonInARow;
    }
}
