/*
 * Lets the user drag a horizontal row of panes and snaps it to whole pane steps on release; the
 * pane that lands at the local origin pulses and shines. Positions are in pane units: pane i sits
 * at x = 0.579 × (position + i), so position -2 centres pane 2. OnTouchDown stops snapping and all
 * effects. OnTouchDrag moves the row from the saved position. OnTouchUp stores the dragged
 * position and starts SetAtNearest, which eases it to the nearest integer. Mouse events reach the
 * same three handlers.
 */
using UnityEngine;
using System.Collections;

public class PaneSwipe : MonoBehaviour
{
    public Transform[] panes;

    private float xPosVal = 0.5789938f;
    private float actualPosition;
    private float startPosition;
    private float newPos;
    private float xSpeedVal;

    public GameObject shine;

    public float ActualPosition
    {
        get
        {
            return actualPosition;
        }
        set
        {
            actualPosition = value;
        }
    }

    public void Init()
    {
        // Inverting the spacing maps pointer movement one to one onto local x: a drag of 0.29 of
        // the viewport width changes the position by 0.5 panes and moves each pane 0.29 units.
        xSpeedVal = 1 / xPosVal;

        // Pane 0 starts at the origin, so it is the one given the effects below.
        SetPanesOnPosition(0);

        //iniciar pulso de pane central
        for (int i = 0; i < panes.Length; i++) {

            // The equality is exact, so it matches only a pane whose index cancels a whole-number
            // position.
            if (panes[i].localPosition == Vector3.zero) {
                shine.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
                panes[i].GetComponent<ItemPulse>().stop = false;
                panes[i].GetComponent<ItemPulse>().StartPulsing();

                panes[i].GetComponent<ItemShine>().stop = false;
                panes[i].GetComponent<ItemShine>().StartShining();
            }
            else {
                panes[i].GetComponent<ItemPulse>().stop = true;

                panes[i].GetComponent<ItemShine>().stop = true;
            }
        }       
    }

    // Use this for initialization
    void Awake()
    {
        Init();
    }
    
    public void OnTouchDown()
    {
        // Stopped by name because SetAtNearest restarts itself by name; otherwise snapping would
        // keep pulling the row during the drag.
        StopCoroutine("SetAtNearest");
        startPosition = Camera.main.ScreenToViewportPoint(Input.mousePosition).x;

        //apagar pulso de panes
        for (int i = 0; i < panes.Length; i++) {
            panes[i].GetComponent<ItemPulse>().StopPulsing();
            panes[i].GetComponent<ItemPulse>().stop = true;
            panes[i].GetComponent<ItemShine>().StopShining();
            panes[i].GetComponent<ItemShine>().stop = true;
        }

        shine.transform.localScale = Vector3.zero;
        
    }

    public void OnTouchDrag()
    {
        float pointerX = Camera.main.ScreenToViewportPoint(Input.mousePosition).x;
        // The offset is measured from where the touch started and added to the position saved at
        // release, so each drag continues from the settled row.
        newPos = actualPosition + (pointerX - startPosition) * xSpeedVal;
        float _z = 0f;
        for (int i = 0; i < panes.Length; i++) {
            panes[i].localPosition = new Vector3(xPosVal * (newPos + i), 0f, _z);
        }
    }

    void SetPanesOnPosition(int actualPosition)
    {
        float _z = 0f;
        for (int i = 0; i < panes.Length; i++) {
            panes[i].localPosition = new Vector3(xPosVal * (i), 0f, _z);
        }
    }

    public void OnTouchUp()
    {
        actualPosition = newPos;
        StartCoroutine("SetAtNearest");
    }


    public IEnumerator SetAtNearest()
    {
        // Each pass moves 0.015 toward the nearest integer. From -1.3 the gap to -1 is -0.3, so
        // about 20 passes bring it inside ±0.01, where it is set exactly. A 0.015 step cannot jump
        // past that band, so the chain ends.
        if ((actualPosition - Mathf.RoundToInt(actualPosition)) > 0.01) {
            actualPosition -= 0.015f;
            yield return new WaitForSeconds(0.00001f);
            // Each pass starts a fresh coroutine rather than looping, and the repositioning below
            // still runs once the wait returns.
            StartCoroutine("SetAtNearest");
        }
        else if ((actualPosition - Mathf.RoundToInt(actualPosition)) < -0.01) {
            actualPosition += 0.015f;
            yield return new WaitForSeconds(0.00001f);
            StartCoroutine("SetAtNearest");
        }
        else {
            // Setting the exact integer lets the centre test below match Vector3.zero.
            actualPosition = Mathf.RoundToInt(actualPosition);
        }

        float newZcoord = 0f;
        for (int i = 0; i < panes.Length; i++) {
            panes[i].localPosition = new Vector3(xPosVal * (actualPosition + i), 0f, newZcoord);
        }

        //apagar o encender pulso de pane central
        for (int i = 0; i < panes.Length; i++) {            
            if (panes[i].localPosition == Vector3.zero) {
                shine.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
                panes[i].GetComponent<ItemPulse>().stop = false;
                panes[i].GetComponent<ItemPulse>().StartPulsing();
                panes[i].GetComponent<ItemShine>().stop = false;
                panes[i].GetComponent<ItemShine>().StartShining();
            }
            else {
                panes[i].GetComponent<ItemPulse>().stop = true;
                panes[i].GetComponent<ItemShine>().stop = true;
            }
                
        }
       
        // Keeps newPos in step so a release without a drag does not jump back to the last dragged
        // value.
        newPos = actualPosition;

    }

    void OnMouseDown()
    {
        OnTouchDown();
    }

    void OnMouseDrag()
    {
        OnTouchDrag();
    }

    void OnMouseUp()
    {
        OnTouchUp();
    }
    

}
