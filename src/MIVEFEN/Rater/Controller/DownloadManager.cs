/*
 * Fetches text for a WWW request and reports through exactly one of two callbacks. With no network
 * it fails at once. Otherwise it creates a temporary GameObject that survives scene loads, runs a
 * polling coroutine with a 5-second timeout, and destroys itself afterwards.
 */
using UnityEngine;
using System;
using System.Collections;

namespace MIVEFEN.Rater.Controller
{
    public class DownloadManager : MonoBehaviour
    {
        private static string Tag = "[DownloadManager] ";

        public static void GetText(WWW request, Action<string> onSuccess, Action<string> onFailure)
        {
            // Without network the request is disposed of and onFailure("No internet") runs before
            // GetText returns.
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                request.Dispose();
                onFailure("No internet");
            }
            else
            {
                GameObject instance = new GameObject("DownloadManagerInstance");
                // Keeps the helper object, and with it the coroutine, alive across scene loads.
                DontDestroyOnLoad(instance);

                DownloadManager downloadManager = instance.AddComponent<DownloadManager>();
                downloadManager.StartCoroutine(downloadManager.GetTextFromUrl(request, onSuccess, onFailure));
            }
        }

        private IEnumerator GetTextFromUrl(WWW request, Action<string> onSuccess, Action<string> onFailure)
        {
            yield return null; // To avoid being destroyed while other script is getting reference and calling GetText

            // Real time is used, so Time.timeScale has no effect on the budget, which shrinks on
            // each 0.1-second poll until it drops below 0.
            float waitTime = 5;
            float lastTime = Time.realtimeSinceStartup;
            using (request) {
                while (!request.isDone && waitTime >= 0)
                {
                    waitTime -= Time.realtimeSinceStartup - lastTime;
                    lastTime = Time.realtimeSinceStartup;
                    yield return new WaitForSeconds(0.1f);
                }
                // The timeout is checked first, so a request that finishes in the same poll in
                // which the budget runs out is still reported as timed out.
                if (waitTime < 0)
                {
                    Error("TimeOutError");
                    onFailure("Timed out");
                }
                else if (string.IsNullOrEmpty(request.error))
                    onSuccess(request.text);
                else
                {
                    Error(request.error);
                    onFailure(request.error);
                }
            }
            // Runs after the using block has disposed of the request, on the timeout, success and
            // error paths alike.
            Destroy(gameObject);
        }

        private void Error(string msg)
        {

        }
    }
}
