/*
 * Turns horizontal drags on the nation pick page into page changes. Each time the pointer moves
 * more than 5% of the screen width, a rightward drag pages down and a leftward one pages up. The
 * start point then resets, so a long drag pages again for each further threshold crossed.
 */
using UnityEngine;

public class NationPickSwiper : MonoBehaviour
{
    public NationPickPages control;

    private float horizontalTreshold;
    Vector2 initialPosition;

    void Awake()
    {
        horizontalTreshold = Screen.width * 0.05f;
    }

    void OnTouchDown()
    {
        initialPosition = Input.mousePosition;
    }

    void OnTouchDrag()
    {
        var distance = (Input.mousePosition.x - initialPosition.x);
        if (distance > horizontalTreshold) {
            control.PageDown();
            OnTouchDown();
        }
        else if (distance < -horizontalTreshold) {
            control.PageUp();
            OnTouchDown();
        }
    }
    void OnTouchUp()
    {
    }
}
