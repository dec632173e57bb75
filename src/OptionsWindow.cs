/*
 * Two checkboxes toggle the vibration and automatic audio options. Each Checkbox starts from the
 * stored option; when touched, it calls its named OptionsWindow method to flip that option and
 * then flips its own tick.
 */
using UnityEngine;

public class Checkbox : MonoBehaviour
{
    public OptionsWindow control;
    public string callbackMethod;
    public GameObject tickmark;

    bool on;

    public void Init(bool on)
    {
        this.on = on;
        Refresh();
    }

    void Refresh()
    {
        tickmark.SetActive(on);
    }

    void OnTouchDown()
    {
        // callbackMethod must name an OptionsWindow method such as ToggleVibrations, since Invoke
        // finds it by name. The tick is flipped separately, so it matches the option only while
        // that option is changed through this checkbox.
        control.Invoke(callbackMethod, 0);
        on = !on;
        Refresh();
    }
}

public class OptionsWindow : MonoBehaviour
{
    public Checkbox vibrationsCheckbox;
    public Checkbox autoAudioCheckbox;

    void Start()
    {
        vibrationsCheckbox.Init(Options.vibrationsEnabled);
        autoAudioCheckbox.Init(Options.wantsAudioConnection);
    }

    void ToggleVibrations()
    {
        Options.vibrationsEnabled = !Options.vibrationsEnabled;
    }

    void ToggleAutoAudio()
    {
        Options.wantsAudioConnection = !Options.wantsAudioConnection;
    }
}
