/*
 * Shows a popup describing a boost. Each public method writes the boost's title and fixed
 * description into the two text meshes and then activates the popup; HidePopup closes it. Both the
 * static instance and the description texts are set in Start, so other code can reach this object
 * only after it has started, and the methods show empty descriptions if called before that.
 */
using UnityEngine;


public class BoostsDescription : MonoBehaviour
{
    /// <summary>
    /// Points to the most recently started instance.
    /// </summary>
    public static BoostsDescription instantiate;
    public GameObject Popup;
    public TextMesh name;
    public TextMesh description;

    private string slowMoDescription;
    private string secondChanceDescription;
    private string comboDescription;
    private string powerKickDescription;
    private string seekerDescription;

    void Start()
    {
        instantiate = this;
        slowMoDescription = "You've got 6 chances to slow down time.";
        secondChanceDescription = "One more chance to improve your score.";
        comboDescription = "You can achieve combo multiplier of 12.";
        powerKickDescription = "Gives you more power to your kicks.";
        seekerDescription = "It's easier to hit yellow zone.";
    }

    public void SlowMotion()
    {
        name.text = "Slow Motion";
        description.text = slowMoDescription;
        ShowPopup();
    }

    public void SecondChance()
    {
        name.text = "Second Chance";
        description.text = secondChanceDescription;
        ShowPopup();
    }

    public void Combo()
    {
        name.text = "Combo";
        description.text = comboDescription;
        ShowPopup();
    }

    public void PowerKick()
    {
        name.text = "Power Kick";
        description.text = powerKickDescription;
        ShowPopup();
    }

    public void Seeker()
    {
        name.text = "Seeker";
        description.text = seekerDescription;
        ShowPopup();
    }

    public void ShowPopup()
    {
        Popup.SetActive(true);
    }

    public void HidePopup()
    {
        Popup.SetActive(false);
    }
}
