/*
 * Makes one mode panel of a swipe menu react to the mouse. Press, drag and release are passed to
 * the PaneSwipeNew control, and a release within 0.15 s of the press counts as a click. Clicking
 * the panel at local x 0 selects its mode; clicking any other panel starts SetAtZero.
 */
using UnityEngine;
using System.Collections;

public class SelectMode : MonoBehaviour {

	public PaneSwipeNew control;
	public int panelNum;
	float time;
	
	public MMControlNFL mmControlNFL;
	
	void OnMouseDown()
	{
		// A new press stops any running snap.
		StopCoroutine("SetAtZero");
		control.OnTouchDown();
		time = Time.time;
	}
	void OnMouseDrag()
	{
		control.OnTouchDrag();       
    }
	void OnMouseUp()
	{
        control.OnTouchUp();

        if (Time.time - time < 0.15f)
        {
            // click
            if (transform.localPosition.x == 0)
            {
                mmControlNFL.ModeSelected(panelNum);
            }
            else
            {
                StartCoroutine("SetAtZero");
            }

        }
	}
	
	/// <summary>
	/// Steps control.ActualPosition by 0.04, restarting itself, while this panel sits over 1 unit
	/// from x 0, then rounds it. Each run lays pane i at x = xPosVal × (ActualPosition + i), with
	/// depth |0.4 × (ActualPosition + i)| capped at 0.3: an offset of 0.5 gives 0.2.
	/// </summary>
	IEnumerator SetAtZero()
	{
		if (transform.localPosition.x > 1f)
		{
			control.ActualPosition = control.ActualPosition - 0.04f;
			yield return new WaitForSeconds(0.00001f);
			StartCoroutine("SetAtZero");
		}
		else if (transform.localPosition.x < -1f)
		{
			control.ActualPosition = control.ActualPosition + 0.04f;
			yield return new WaitForSeconds(0.00001f);
			StartCoroutine("SetAtZero");
		}
		else
			control.ActualPosition = Mathf.RoundToInt(control.ActualPosition);

		for (int i = 0; i < control.panes.Length; i++)
		{
			control.panes[i].localPosition = new Vector3(control.xPosVal * (control.ActualPosition + i), 0, Mathf.Clamp(Mathf.Abs(0.4f * (control.ActualPosition + i)), 0, 0.3f));
		}
	}
}
