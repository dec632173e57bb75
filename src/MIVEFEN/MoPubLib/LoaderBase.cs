using UnityEngine;
using System;
using System.Collections;

namespace MIVEFEN.MoPubLib {
    public abstract class LoaderBase<T> : MonoBehaviour where T : LoaderBase<T> {
        private Action onDone;
        private float timeoutSec;
        private string nextScene;
        private bool autoShowEntryInterstitial;

        protected void SetEntryParameters(Action onDone, float timeoutSec, string nextScene, bool autoShowEntryInterstitial) {
            this.onDone = onDone;
            this.timeoutSec = timeoutSec;
            this.nextScene = nextScene;
            this.autoShowEntryInterstitial = autoShowEntryInterstitial;
        }

        // Loads the next scene and, once it is there, shows the entry interstitial, giving up on the
        // ad after timeoutSec; then reports that it is done.
        protected IEnumerator StartLoading() {
            float startTime = Time.time;
            AsyncOperation async = Application.LoadLevelAsync(nextScene);
            while(!async.isDone)
                yield return null;

            if(autoShowEntryInterstitial) {
                while(!AdManagerBase<AdManagerExample>.TryShowEntryInterstitial() && Time.time - startTime <= timeoutSec)
                    yield return new WaitForSeconds(0.25f);
            }

            if(onDone != null)
                onDone();
        }
    }
}
