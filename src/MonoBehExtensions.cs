/*
 * Restarts a named Invoke or string-started coroutine by cancelling or stopping every pending one
 * with that name, then starting one afresh.
 */
using UnityEngine;

public static class MonoBehExtensions
{
    public static void Reinvoke(this MonoBehaviour monoBeh, string funcName, float newTime)
    {
        monoBeh.CancelInvoke(funcName);
        monoBeh.Invoke(funcName, newTime);
    }

    public static void RestartCoroutine(this MonoBehaviour monoBeh, string coroName)
    {
        monoBeh.StopCoroutine(coroName);
        monoBeh.StartCoroutine(coroName);
    }
}
