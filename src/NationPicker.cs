/*
 * Shows one nation's flag on the selection page and turns touches on it into either a page swipe
 * or a pick. The lock state is re-read whenever an item is unlocked. A tap on an unlocked flag
 * hands this picker to the pages control, while a tap on a locked flag opens the unlock window.
 */
using UnityEngine;

public class NationPicker : MonoBehaviour
{
    public NationPickPages control;
    public int nationNum;
    public GameObject padlock;

    bool unlocked;
    bool validTouch;
    float horizontalSwipeTreshold;
    float horizontalTouchTreshold;
    Vector2 initialPosition;

    void Awake()
    {
        // On a screen 1000 pixels wide, a swipe needs 50 px of horizontal travel and a tap must
        // end within 15 px of its start. A release between 15 and 50 px does nothing.
        horizontalSwipeTreshold = Screen.width * 0.05f;
        horizontalTouchTreshold = Screen.width * 0.015f;

        padlock.transform.SetPositionXY(transform.position);

        // The handler is removed in OnDestroy, so the event never calls a destroyed picker.
        Unlockables.ItemUnlockedEvent += RefreshLockStatus;
    }

    void OnDestroy()
    {
        Unlockables.ItemUnlockedEvent -= RefreshLockStatus;
    }

    public void Paint(int nationNum)
    {
        // Indexes at or past the nation count hide the flag and turn off its collider so empty
        // slots can't be touched; the padlock is left as it was.
        if (nationNum < Nations.count) {
            this.nationNum = nationNum;
            var ns = Global.nations[nationNum];

            RefreshLockStatus();
            transform.SetEulerY(ns.displayRotation);
            renderer.material.mainTexture = ns.GetFlagTexture();
            collider.enabled = renderer.enabled = true;
        }
        else
            collider.enabled = renderer.enabled = false;
    }

    public void RefreshLockStatus()
    {
        unlocked = Unlockables.teams[nationNum];

        padlock.SetActive(!unlocked);
        // Locked flags are drawn at half grey strength.
        renderer.material.SetGray(unlocked ? 1 : 0.5f);
    }

    public void Depaint()
    {
        padlock.SetActive(false);
    }

    void OnTouchDown()
    {
        validTouch = true;
        initialPosition = Input.mousePosition;
    }

    void OnTouchDrag()
    {
        var distance = (Input.mousePosition.x - initialPosition.x);
        if (distance >= horizontalSwipeTreshold) {
            control.PageDown();
            // Paging resets the start point and cancels the tap, so one drag can page several
            // times but never also selects.
            initialPosition = Input.mousePosition;
            validTouch = false;
        }
        else if (distance <= -horizontalSwipeTreshold) {
            control.PageUp();
            initialPosition = Input.mousePosition;
            validTouch = false;
        }
    }

    void OnTouchUp()
    {
        if (validTouch) {
            if (Mathf.Abs(Input.mousePosition.x - initialPosition.x) <= horizontalTouchTreshold) {
                if (unlocked) {
                    control.SetNation(this);
                }
                else {
                    UnlockWindow.OpenFor(0, nationNum);
                }
            }
            validTouch = false;
        }
    }
}
