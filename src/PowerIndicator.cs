/*
 * Shrinks a power bar over a shot's time limit. Init must run first to record the full bar height
 * and disable updates. StartShot resets the bar and starts the countdown, and StopShot freezes the
 * bar where it is.
 */
using UnityEngine;

public class PowerIndicator : MonoBehaviour
{
    public Transform bar;
    public Material barMat;
    private Vector3 currentBarScale;
    private Vector2 textureScale;

    private float startBarY;
    private float minBarY;
    private float timeToTake;
    private float timeTotal;

    public void Init()
    {
        currentBarScale = bar.localScale;
        startBarY = currentBarScale.y;
        minBarY = startBarY * 0.3f;
        enabled = false;
    }

    public void StartShot(float time)
    {
        timeTotal = timeToTake = time;
        currentBarScale.y = startBarY;
        textureScale.y = 1;
        barMat.mainTextureScale = textureScale;
        enabled = true;
        gameObject.SetActive(true);
    }

    public void StopShot()
    {
        enabled = false;
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    void Update()
    {
        if (timeToTake <= 0)
        {
            timeToTake = 0;
            enabled = false;
        }

        // The bar scales from its full height down to 30% of it. With a full height of 2, halfway
        // through gives 0.5 × 2 × 0.7 + 0.6 = 1.3. When time runs out, coef is 0, which leaves the
        // bar at its minimum.
        float coef = timeToTake / timeTotal;
        textureScale.y = coef;
        barMat.mainTextureScale = textureScale;
        currentBarScale.y = coef * startBarY * 0.7f + minBarY;
        bar.localScale = currentBarScale;

        timeToTake -= Time.deltaTime;
    }
}
