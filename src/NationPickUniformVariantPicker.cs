/*
 * Shows the home and away uniform choices, swaps them when the switcher is used, records the
 * chosen variant and notifies the pick pane.
 */
using UnityEngine;

public class NationPickUniformVariantPicker : MonoBehaviour
{
    public NationPickPane control;
    public Transform home;
    public Transform away;
    public Transform switcher;
    public Nationality.Variant currentVariant;

    public void Toggle(bool enable)
    {
        home.renderer.enabled = enable;
        away.renderer.enabled = enable;
        // Disabling the switcher's collider as well keeps a hidden switcher from taking touches.
        switcher.renderer.enabled = switcher.collider.enabled = enable;
    }

    void SwitchAction()
    {
        if (currentVariant == Nationality.Variant.Home) {
            currentVariant = Nationality.Variant.Away;
            // The chosen variant moves to local x -14 and the other to 1.
            away.SetLocalPositionX(-14);
            home.SetLocalPositionX(1);
        }
        else {
            currentVariant = Nationality.Variant.Home;
            away.SetLocalPositionX(1);
            home.SetLocalPositionX(-14);
        }

        control.UniformVariantSwitched();
    }
}
