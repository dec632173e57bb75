/*
 * Calls rating functions that are linked into the native iOS build through __Internal imports.
 * Both Init and Show skip the call while running in the macOS editor.
 */
using System.Runtime.InteropServices;
using UnityEngine;


public static class RatingBinding
{
	private const string iOSAppID = "YOUR_IOS_APP_ID";

	[DllImport("__Internal")]
	private static extern void _RatingInit(string appID);

	[DllImport("__Internal")]
	private static extern void _RatingShow();

	public static void Init()
	{
		if (Application.platform != RuntimePlatform.OSXEditor)
		{
			RatingBinding._RatingInit(RatingBinding.iOSAppID);
		}
	}

	public static void Show()
	{
		if (Application.platform != RuntimePlatform.OSXEditor)
		{
			RatingBinding._RatingShow();
		}
	}
}
