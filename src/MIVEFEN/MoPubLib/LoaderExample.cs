/*
 * Entry loader that sets up ads and then destroys itself. Awake keeps the screen awake and keeps
 * the object across scene loads, and it initialises AdManagerExample. It then registers
 * Autodestroy as the callback, a 20-second ad timeout, MenuSceneExample and automatic entry
 * interstitial display. Start begins the StartLoading coroutine.
 */
using UnityEngine;

namespace MIVEFEN.MoPubLib {
    public class LoaderExample : LoaderBase<LoaderExample> {
        private static string LogTag {
            get { return "[Loader]"; }
        }

        private int timeLeft;
        private float adLoadTimeout = 20f;
        private bool autoShowEntryInterstitial = true;

        private void Awake() {
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            // Kept across scene loads until Autodestroy removes it.
            DontDestroyOnLoad(gameObject);
            AdManagerExample.Instance.Init();

            SetEntryParameters(Autodestroy, adLoadTimeout, "MenuSceneExample", autoShowEntryInterstitial);
        }

        private void Start() {
            StartCoroutine("StartLoading");
        }

        public void Autodestroy() {
            Destroy(this.gameObject);
        }
    }
}
