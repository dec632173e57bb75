/*
 * Drives a music or sound volume slider whose indicator is this object's own transform, and writes
 * each change straight into Options. Volume from 0 to 1 maps linearly onto local x between startX
 * and endX. It is read from Options in Awake, then changed by stepping or by dragging.
 */
using UnityEngine;

public class VolumeSlider : MonoBehaviour
{
    public float startX;
    public float endX;

    public bool isMusic;

    float length;
    float currentVolume;

    Transform indicator;
    Camera mainCam;

    public void Awake()
    {
        indicator = transform;
        length = endX - startX;
        currentVolume = isMusic ? Options.musicVolume : Options.soundVolume;
        mainCam = Camera.main;
        SetIndicatorForCurrentVolume();
    }

    public void ChangeVolume(bool up)
    {
        // Steps of 0.05, clamped to 0–1, so twenty presses go from silent to full.
        currentVolume += up ? 0.05f : -0.05f;
        currentVolume = Mathf.Clamp01(currentVolume);
        SetIndicatorForCurrentVolume();
        if (isMusic)
            Options.musicVolume = currentVolume;
        else
            Options.soundVolume = currentVolume;
    }

    void ChangeVolume(float vol)
    {
        currentVolume = vol;
        SetIndicatorForCurrentVolume();
        if (isMusic)
            Options.musicVolume = currentVolume;
        else
            Options.soundVolume = currentVolume;
    }
    
    void SetIndicatorForCurrentVolume()
    {
        // With startX -10 and endX 10, volume 0.25 puts the indicator at 0.25 × 20 - 10 = -5.
        indicator.SetLocalPositionX(currentVolume * length + startX);
    }

    void OnTouchDrag()
    {
        Vector3 mouseWorld = mainCam.ScreenToWorldPoint(Input.mousePosition);
        // 15 es la distancia en X de las esquinas de la pantalla
        float vol = Mathf.Clamp01((mouseWorld.x + 15) / 30f);
        ChangeVolume(vol);
    }
}
