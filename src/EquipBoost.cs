/*
 * Toggles a boost on or off from a shop button and passes the new state and cost to Boosts.
 */
using UnityEngine;
using System.Collections;

public class EquipBoost : MonoBehaviour
{
    public enum BoostType
    {
        SlowMotion,
        SecondChance,
        Combo,
        PowerKick,
        Seeker
    }

    public int boostCost;
    public Boosts boosts;
    public TextMesh buttonText;
    public BoostType boostType;

    private bool equiped;
    private bool locked;
    private float buttonTime = 0.2f;


    /// <summary>
    /// Gold from "GoldAmount" is checked only when equipping: with 40 gold and a cost of 50, the
    /// shortage popup opens and the button unlocks. Nothing is deducted here. After a successful
    /// toggle, taps are ignored until the click animation ends.
    /// </summary>
    void OnMouseDown()
    {
        if (locked) return;

        locked = true;
        int gold = PlayerPrefs.GetInt("GoldAmount");
        if (!equiped)
        {
            if (gold < boostCost)
            {
                NoFoundsPopup.instantiate.ShowNoFoundsPopup();
                locked = false;
                return;
            }
            equiped = true;
            StartCoroutine(Clicked());
        }
        else
        {
            equiped = false;
            StartCoroutine(Clicked());
        }
        boosts.EquipBoost(boostCost, equiped, boostType);
    }

    /// <summary>
    /// Shrinks the button to 80% and restores it over 0.2 s, then sets the label and unlocks the button.
    /// </summary>
    private IEnumerator Clicked()
    {
        float startScale = gameObject.transform.localScale.x;
        iTween.ScaleTo(gameObject, iTween.Hash("x", startScale * 0.8f, "y", startScale * 0.8f, "time", 0.1f));
        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(gameObject, iTween.Hash("x", startScale, "y", startScale, "time", 0.1f));
        yield return new WaitForSeconds(0.1f);
        buttonText.text = equiped ? "equiped" : boostCost.ToString();
        locked = false;
    }
}
