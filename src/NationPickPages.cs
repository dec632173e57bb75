using UnityEngine;

public class NationPickPages : MonoBehaviour {

	public NationPickPane control;
	
	/// <summary>
	/// How many nations can be represented in a single page.
	/// </summary>
	private int nationsPerPage = 16;
	/// <summary>
	/// How many pages rely in this game.
	/// </summary>
	private int totalPages = 5;
	/// <summary>
	/// The index number of the current page being displayed.
	/// </summary>
	private int currentPage;
	
	/// <summary>
	/// The page number indicators shown at the bottom of the popup.
	/// </summary>
	public Transform[] pageDisplayIndicators;

	/// <summary>
	/// How much are the indicators increased in scale when the respective page is selected.
	/// </summary>
	private float indicatorResizeAmount = 2.0f;
	
	/// <summary>
	/// The original indicator size.
	/// </summary>
	private Vector3 indicatorInitialSize;
	
	/// <summary>
	/// Used to block user input during the paging animation.
	/// </summary>
	private bool isChangingPage;
	
	/// <summary>
	/// The nation picks.
	/// </summary>
	public NationPicker[] nationPicks;
	
	/// <summary>
	/// The player's nation indicator.
	/// </summary>
	public NationPickIndicator playerNationIndicator;
	
	/// <summary>
	/// The opponent's nation indicator.
	/// </summary>
	public NationPickIndicator opponentNationIndicator;
	
	/// <summary>
	/// The player's nation index.
	/// </summary>
	public int playerNationIndex = -1;
	/// <summary>
	/// The opponent's nation index.
	/// </summary>
	public int opponentNationIndex = -1;
	

	// Use this for initialization
	void Awake () {
		indicatorInitialSize = pageDisplayIndicators[ currentPage].localScale;
		pageDisplayIndicators[ currentPage].localScale *= indicatorResizeAmount;
	}
	
	/// <summary>
	/// Resets this object.
	/// </summary>
	public void Reset() {
		playerNationIndex = opponentNationIndex = -1;
		SetIndicators();
		DepaintAll();
	}
	
	/// <summary>
	/// Pages up the current page.
	/// </summary>
	public void PageUp() {
		if( !isChangingPage ) {
			pageDisplayIndicators[ currentPage ].localScale = indicatorInitialSize;
			if( currentPage < totalPages - 1 ) {
				currentPage++;
			} else {
				currentPage = 0;
			}
			UnloadPage ();
		}
	}

	/// <summary>
	/// Pages down the current page.
	/// </summary>
	public void PageDown() {
		if( !isChangingPage ) {
			pageDisplayIndicators[ currentPage ].localScale = indicatorInitialSize;
			if( currentPage > 0 ) {
				currentPage--;
			} else {
				currentPage = totalPages - 1;
			}
			UnloadPage ();
		}
	}

	/// <summary>
	/// Unload the current page.
	/// </summary>
	private void UnloadPage() {
		isChangingPage = true;
		foreach( NationPicker picker in nationPicks ) {
			picker.Depaint();
			picker.collider.enabled = false;
			iTween.FadeTo( picker.gameObject, 0, 0.15f );
		}
		Invoke ("UnloadedPage", 0.15f );
	}

	/// <summary>
	/// Pages have been unloaded.
	/// </summary>
	private void UnloadedPage() {
		PaintForCurrentPage ();
		LoadPage ();
	}
	
	/// <summary>
	/// Paints the page.
	/// </summary>
	public void PaintForCurrentPage() {
		int nationOffset = currentPage * nationsPerPage;
		for( int i = 0; i < nationPicks.Length; i++ ) {
			iTween.Stop( nationPicks[ i ].gameObject );
			nationPicks[ i ].Paint( nationOffset + i );
		}
		SetIndicators();
	}

	/// <summary>
	/// Loads the page.
	/// </summary>
	private void LoadPage() {
		pageDisplayIndicators[ currentPage ].localScale *= indicatorResizeAmount;
		foreach( NationPicker picker in nationPicks ) {
			iTween.FadeTo( picker.gameObject, 1, 0.15f );
		}			
		Invoke ("LoadedPage", 0.15f );		
	}

	/// <summary>
	/// Page loaded.
	/// </summary>
	private void LoadedPage() {
		isChangingPage = false;
		foreach( NationPicker picker in nationPicks ) {
			picker.collider.enabled = true;
		}
	}

	/// <summary>
	/// Refreshs the nation pickers locks.
	/// </summary>
	private void RefreshLocks() {
		foreach( NationPicker picker in nationPicks ) {
			picker.RefreshLockStatus();
		}
	}

	/// <summary>
	/// Depaints all pickers.
	/// </summary>
	private void DepaintAll() {
		foreach( NationPicker picker in nationPicks ) {
			picker.Depaint();
		}	
	}

	/// <summary>
	/// Sets the nation picker by the User.
	/// </summary>
	/// <param name="nationPicker">Nation picker.</param>
	public void SetNation( NationPicker nationPicker ) {
		playerNationIndex = nationPicker.nationNum;
		control.NationPicked( playerNationIndex );
	}
	
	/// <summary>
	/// Sets the player's selected nation.
	/// </summary>
	/// <param name="newPlayerNation">New player nation.</param>
	public void SetPlayerNation( int newPlayerNation ) {
		playerNationIndex = newPlayerNation;
		SetPlayerIndicator();
	}
	
	/// <summary>
	/// Sets the opponent's selected nation.
	/// </summary>
	/// <param name="newOpponentNation">New opponent nation.</param>
	public void SetOpponentNation( int newOpponentNation ) {
		opponentNationIndex = newOpponentNation;
		SetOpponentIndicator();
	}

	/// <summary>
	/// Sets the nation indicators.
	/// </summary>
	private void SetIndicators() {
		SetPlayerIndicator();
		SetOpponentIndicator();
	}

	/// <summary>
	/// Sets the player indicator.
	/// </summary>
	private void SetPlayerIndicator() {
		int nationOffset = currentPage * nationsPerPage;
		if( playerNationIndex >= nationOffset && playerNationIndex < ( nationOffset + nationsPerPage ) ) {
			int individualIndex = playerNationIndex - nationOffset;
			playerNationIndicator.SetPosition( nationPicks[ individualIndex ].transform.position );
		} else {
			playerNationIndicator.Reset();
		}
	}

	/// <summary>
	/// Sets the opponent indicator.
	/// </summary>
	private void SetOpponentIndicator() {
		int nationOffset = currentPage * nationsPerPage;
		if( opponentNationIndex >= nationOffset && opponentNationIndex < ( nationOffset + nationsPerPage ) ) {
			int individualIndex = opponentNationIndex - nationOffset;
			opponentNationIndicator.SetPosition( nationPicks[ individualIndex ].transform.position );
		} else {
			opponentNationIndicator.Reset();
		}
	}
}
