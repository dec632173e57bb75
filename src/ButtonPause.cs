/*
 * Tracks whether the pointer is over UI and opens the exit popup from the pause button. Each
 * frame, a ray from the "NewUICam" camera is cast up to 100 units against the lm layers.
 */
using UnityEngine;

public class ButtonPause : MonoBehaviour
{
    public static ButtonPause instantiate;
	
	void Start()
	{
		instantiate = this;

        UICamera = GameObject.Find("NewUICam");
		layerMask = lm.value;
	}
	public bool onButton;
	public bool canPause;
	private RaycastHit hit;
	public LayerMask lm;
	private int layerMask;
	private GameObject UICamera;
	public float timeOnUI;
	public float timeOutUI;
	public bool rater;
	
	public bool canSwipe = true;


	void OnMouseDown()
	{
		StartClick();
	}
	
	void Update()
	{

	    Ray mouseRay = UICamera.camera.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (mouseRay, out hit, 100, layerMask) ){
			onButton = true;
			timeOnUI = Time.time;
			canSwipe = false;

		} else {
			timeOutUI = Time.time;
			// Swiping is allowed again only after the pointer has stayed off the UI for more than
			// half a second.
			if(timeOutUI - timeOnUI > 0.5f)
			{
				canSwipe = true;
			}
			onButton = false;
		}
	}

	public void StartClick()
	{

        // The exit popup opens only when both exit flags allow it and no rating prompt is showing.
        if (Ball.canExit && Boosts.canExit && !rater)
        {
            NoFoundsPopup.instantiate.ShowExitPopup();
        }
	}
	
}
