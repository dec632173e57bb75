/*
 * Static wrapper that forwards rating-prompt requests to an Android Java class. The static
 * constructor creates the class handle once, on first use of any member. Both Show methods call
 * the same Java method _show, differ only in the arguments they pass, and return its boolean
 * result.
 */
using UnityEngine;


public static class RatingAndroid
{
	private static AndroidJavaClass pluginClass;

	static RatingAndroid()
	{
		RatingAndroid.pluginClass = new AndroidJavaClass("com.zemariamm.appirater.AppiraterBase");
	}

	public static bool Show(string shopType, string samsungProductID)
	{
		return RatingAndroid.pluginClass.CallStatic<bool>("_show", new object[]
		{
			shopType,
			samsungProductID
		});
	}

	public static bool ShowWithManualLink(string marketManualLink)
	{
		return RatingAndroid.pluginClass.CallStatic<bool>("_show", new object[]
		{
			marketManualLink
		});
	}

	public static void SetCallbackName(string name)
	{
		RatingAndroid.pluginClass.CallStatic("_setCallbackName", new object[]
		{
			name
		});
	}
}
