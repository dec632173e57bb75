/*
 * A mouse click on this collider passes itemsNum to the shop controller.
 */
using UnityEngine;

public class ItemsSelect : MonoBehaviour {

	public int itemsNum;
	public ShopController shopController;

	void OnMouseDown() {

		shopController.EnableItems( itemsNum );

	}
}
