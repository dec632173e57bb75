/*
 * Slides a rewarded-video banner between its rest position and an offset anchor. After ten seconds
 * it checks every three seconds whether the promo may show (canShow) and a MoPub rewarded video is
 * ready. When the slide-in finishes, SetVisibleState starts the child shine effects. PlayVideo
 * snaps the banner home, turns canShow off and plays the video, and the reward event credits 15
 * gold. The static instance lets other code toggle canShow through CanShowPromo.
 */
using MIVEFEN.MoPubLib;
using UnityEngine;
using System;

public class InstantVideo : MonoBehaviour {
	public static InstantVideo instance;

	public float xMoveOffset;
	public float yMoveOffset;

	public bool shown;
	public bool isMoving;

	private GameObject targetAnchor;
	private Vector3 initPos;

	public bool canShow;
	public bool hasAd;

	private bool isVisible;
	
	private void Awake() {
		// A second copy (its scene loaded again) goes at once, so the kept banner credits the reward once.
		if(instance && instance != this)
		{
			Destroy(transform.parent.gameObject);
			return;
		}
		instance = this;

		// Keeps the parent, and with it the banner and its anchor, alive across scene loads, so
		// the static instance and the repeating Refresh survive level changes.
		DontDestroyOnLoad(transform.parent.gameObject);

		initPos = transform.localPosition;
		
		targetAnchor = new GameObject("TargetAnchor");
		targetAnchor.transform.parent = transform.parent.transform;
		// The anchor is placed once, using the offsets set before Awake runs; changing xMoveOffset
		// or yMoveOffset afterwards does not move it.
		targetAnchor.transform.localPosition = new Vector3(transform.localPosition.x + xMoveOffset, transform.localPosition.y + yMoveOffset, transform.localPosition.z);
		
		SetCanShow(true);

		MIVEFEN.MoPubLib.AdManagerBase<AdManagerExample>.RewardedVideoReceivedRewardEvent += onRewardVideoReceivedReward;
		InvokeRepeating("Refresh", 10.0f, 3.0f);
	}

	void onRewardVideoReceivedReward()
	{
		// The balance is credited first, then the display is refreshed; this needs an active
		// object named CreditsSlot that carries a GoldController.
		Unibiller.CreditBalance("gold", new decimal(15));
		GameObject.Find ("CreditsSlot").GetComponent<GoldController> ().GoldBuy();
	}//

	void ConnectionAvailableState(string connectionAvailable) {
		if (connectionAvailable.Equals("true") && MIVEFEN.MoPubLib.AdManagerBase<AdManagerExample>.IsRewardedVideoReady())
		{
			SetHasAd(true);
		}
		else
		{
			SetHasAd(false);
		}
	}
	
	public void SetCanShow(bool canShow)
	{
		if(!canShow)
		{
			CancelInvoke("CheckStateAfterClose");
		}
		
		this.canShow = canShow;
	}
	
	public void SetHasAd(bool hasAd) {
		this.hasAd = hasAd;
	}
	
	public void Refresh() {
		if (canShow && Application.isEditor) { //Si soy el editor forzamos el IsReady
			Show ();
		}else if(canShow && MIVEFEN.MoPubLib.AdManagerBase<AdManagerExample>.IsRewardedVideoReady())
		{
			Show();
		}
		else
		{
			Hide(true);
		}
	}
	
	public void Show() {
		isVisible = true;
		// When the tween completes, iTween calls SetVisibleState by name with true from
		// oncompleteparams, which is how this private method is reached.
		iTween.MoveTo(gameObject, iTween.Hash("position", targetAnchor.transform.localPosition, "time", 1.0f, "easetype", iTween.EaseType.easeOutBack, "oncompletetarget", gameObject, "oncomplete", "SetVisibleState", "oncompleteparams", true));
		isMoving = true;
	}
	
	private void SetVisibleState(bool state) {
		shown = state;
		isMoving = false;
		
		if(shown)
		{
			ShineAdColony[] shines = GetComponentsInChildren<ShineAdColony>();
			for(int i = 0; i < shines.Length; i++)
			{
				// Skipping shines that have already started keeps the repeated Show calls from
				// Refresh from stacking extra shine loops.
				if(!shines[i].started)
				{
					shines[i].StartShining();
				}
			}
		}
	}
	
	public void Hide(bool instant) {
		// Stopping first keeps an unfinished slide-in from completing and marking the banner shown
		// after it has been hidden.
		iTween.Stop(gameObject);
		
		isVisible = false;
		if(!instant)
		{
			iTween.Stop(gameObject);
			iTween.MoveTo(gameObject, iTween.Hash("position",initPos, "time", 1.0f, "easetype", iTween.EaseType.easeInBack, "oncompletetarget", gameObject, "oncomplete", "SetVisibleState", "oncompleteparams", false));
			isMoving = true;
		}
		else
		{
			gameObject.transform.localPosition = initPos;
			SetVisibleState(false);
		}
	}
	
	private void PlayVideo() {
		
		Hide(true);
		// Passing false also cancels any pending CheckStateAfterClose invoke.
		SetCanShow(false);
		
		MIVEFEN.MoPubLib.AdManagerBase<AdManagerExample>.ShowRewardedVideo();
	}
	
	public static void HandleShowResult(bool result) {
	}

	void giveMoney(){
		
		//asignamos 15 de oro a la cuenta del usuario
		Unibiller.CreditBalance("gold",new decimal(15));
		
		//actualizamos el contador de oro
		GameObject.Find ("CreditsSlot").GetComponent<GoldController> ().GoldBuy();
	}

	public static void CanShowPromo(bool canShow) {
		// Does nothing if no InstantVideo has run Awake yet.
		if(instance)
			instance.SetCanShow(canShow);
	}
}
