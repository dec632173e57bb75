/*
 * Clicking the shop button first stops every ItemShine effect under panes, then switches from the
 * home screen to the equipment store and turns on its stats assets.
 */
using UnityEngine;

public class GoToShop : MonoBehaviour {

	public GameObject homeScreen;									// Reference to the Home Screen Object
	public GameObject equipmentStore;								// Reference to the Equipment Screen Object
	public GameObject panes;
	public GameObject shopStatsAssets;
	
	// Process mouse click on the shop button
	void OnMouseDown() {
		// Hide the Home Screen and Show the Equipment Screen
		ItemShine[] shine = this.panes.GetComponentsInChildren<ItemShine>();
		for (int x=0;x<shine.Length;x++){
			shine[x].StopShining();
		}
		this.homeScreen.SetActive(false);
		equipmentStore.SetActive(true);
		this.shopStatsAssets.SetActive(true);		
	}
}
