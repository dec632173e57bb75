/*
 * When a popup button is clicked, it closes the popup, loads the Menu scene or reloads the current
 * scene, according to its buttonType.
 */
using UnityEngine;


public class PopupButtons : MonoBehaviour
{
	public enum ButtonType
	{
		ok,
		exit,
		retry
	}

	public PopupButtons.ButtonType buttonType;

	private void Start()
	{
	}

	private void OnMouseUp()
	{
		if (this.buttonType.ToString() == "ok")
		{
			PopupController.instantiate.ClosePopup();
		}
		else if (this.buttonType.ToString() == "exit")
		{
			Application.LoadLevel("Menu");
		}
		else if (this.buttonType.ToString() == "retry")
		{
			Application.LoadLevel(Application.loadedLevel);
		}
	}
}
