/*
 * Waits for the policy window to close: it subscribes to the static onClosed event, polls a flag
 * every frame in Start and unsubscribes once the window has closed.
 */
using UnityEngine;
using System.Collections;

using MIVEFEN.Other.Info;

public class PrivacyPolicyExample : MonoBehaviour
{
    bool policyClosed = false;

    void Awake()
    {
        // When closed policyClosed is true, so you can start your play
        PrivacyPolicy.onClosed -= OnClose;
        // Removing before adding keeps a single subscription if Awake runs again.
        PrivacyPolicy.onClosed += OnClose;
    }

    IEnumerator Start()
    {
        while (!policyClosed)
            yield return null;

        // Do something which needs privacy police accepted
    }

    void OnDestroy()
    {
        PrivacyPolicy.onClosed -= OnClose;
    }

    void OnClose(bool b)
    {
        PrivacyPolicy.onClosed -= OnClose;
        policyClosed = true;
    }
}
