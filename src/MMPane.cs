/*
 * Base menu pane: Show stores the names of MMControl methods for next, previous and cancel, and
 * the matching action methods invoke them by name on the control only after ShowingFinished has
 * set the ready flag and re-enabled the child colliders. Hide clears the flag and disables the
 * colliders; HidingFinished deactivates the object and calls CurrentMenuHidingFinished, which lets
 * MMControl display its pending pane.
 */
using UnityEngine;

public class MMPane : MonoBehaviour {

	public MMControl control;
	
	private Collider[] colliders;
	protected string nextAction;
	protected string previousAction;
	protected string cancelAction;
	protected bool isReadyForAction;

	void Awake() {
		Init();
	}

	public virtual void Init() {
		// Collected once at Init, so colliders added to children later are never toggled.
		colliders = GetComponentsInChildren<Collider>();
		isReadyForAction = false;
	}

	private void DisableColliders() {
		ToggleColliders( false );
	}

	private void EnableColliders() {
		ToggleColliders( true );
	}

	private void ToggleColliders( bool e ) {
		foreach( Collider col in colliders )
			col.enabled = e;
	}

	public virtual void Show() {
		nextAction = null;
		previousAction = null;
		cancelAction = null;
		gameObject.SetActive( true );
	}

	public virtual void Show( string next, string previous, string cancel ) {
		nextAction = next;
		previousAction = previous;
		cancelAction = cancel;
		gameObject.SetActive( true );
	}

	public virtual void Hide() {
		isReadyForAction = false;
		DisableColliders();
	}

	protected void NextAction() {
		if( !isReadyForAction || nextAction == null ) return;
		control.Invoke( nextAction, 0 );
	}

	protected void PreviousAction() {
		if( !isReadyForAction || previousAction == null ) return;		
		control.Invoke( previousAction, 0 );
	}

	public virtual void CancelAction() {
		if( !isReadyForAction || cancelAction == null ) return;
		control.Invoke( cancelAction, 0 );		
	}

	public virtual void ShowingFinished() {
		isReadyForAction = true;
		EnableColliders();
	}

	public virtual void HidingFinished() {
		gameObject.SetActive( false );		
		control.CurrentMenuHidingFinished();
	}
}
