/*
 * Persistent singleton for two popups, a plain one and a high-score one. Each is shown by filling
 * its TextMesh fields and activating it, and ClosePopup hides both. Awake publishes the instance
 * in the static field that PopupButtons calls; each new instance's Awake destroys the one published
 * before (its scene loaded again) and takes its place.
 */
using System;
using UnityEngine;


public class PopupController : MonoBehaviour
{
	public static PopupController instantiate;

	public GameObject popupOK;

	public TextMesh popupOKTitle;

	public TextMesh popupOKText;

	public GameObject popupHS;

	public TextMesh popupHSLabel;

	public TextMesh popupHSText;

	private void Awake()
	{
		if (PopupController.instantiate != null && PopupController.instantiate != this)
		{
			UnityEngine.Object.Destroy(PopupController.instantiate.gameObject);
		}
		UnityEngine.Object.DontDestroyOnLoad(this);
		PopupController.instantiate = this;
	}

	public void SetPopup(string title, string text)
	{
		this.popupOKTitle.text = title;
		this.popupOKText.text = text;
		this.popupOK.SetActive(true);
	}

	public void SetPopupHS(string title, string text)
	{
		this.popupHSLabel.text = title;
		this.popupHSText.text = text;
		this.popupHS.SetActive(true);
	}

	public void ClosePopup()
	{
		this.popupOK.SetActive(false);
		this.popupHS.SetActive(false);
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
		}
	}
}
