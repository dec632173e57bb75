/*
 * Computes the screen aspect once, on first access to any of its three properties, then caches it.
 * It also wraps simple checks for connectivity, shadow support and device model.
 */
using System;

using UnityEngine;

public static class Device {
	private static ScreenRatio screenAspect = ScreenRatio.RatioUnset;
	public static ScreenRatio ScreenAspect {
		get {
			if(screenAspect == ScreenRatio.RatioUnset)
			{
				RefreshAspectRatio();
			}
			
			return screenAspect;
		}
	}

	private static float screenAspectRaw = 0.0f;
	public static float ScreenAspectRaw {
		get {
			if (screenAspect == ScreenRatio.RatioUnset) {
				RefreshAspectRatio();
			}
			
			return screenAspectRaw;
		}
	}

	private static float uiRange = 0.0f;
	public static float UIRange {
		get {
			if (screenAspect == ScreenRatio.RatioUnset) {
				RefreshAspectRatio();
			}
			
			return uiRange;
		}
	}
	
	private static void RefreshAspectRatio() {
		// Always the long side over the short side, so it is at least 1 in either orientation:
		// 1920x1080 and 1080x1920 both give 1.7778.
		screenAspectRaw = (Screen.width > Screen.height ? ((float)Screen.width / Screen.height) : ((float)Screen.height / Screen.width));
		// In landscape this is the raw ratio; in portrait it is the inverse, so 1080x1920 gives
		// 0.5625, the width-over-height value that the floating UI scripts compare against.
		uiRange = Screen.width > Screen.height ? screenAspectRaw : 1 / screenAspectRaw;
		
		screenAspect = ScreenRatio.RatioUnset;
		// 1024x768 gives 1.333, which maps to Ratio43. Anything below 1.32 also falls back to
		// Ratio43, so screenAspect is never left unset and the cache is not recomputed.
		if (screenAspectRaw >= 1.32f && screenAspectRaw <= 1.49f)
			screenAspect = ScreenRatio.Ratio43;
		else if (screenAspectRaw > 1.49f && screenAspectRaw <= 1.59f)
			screenAspect = ScreenRatio.Ratio32;
		else if (screenAspectRaw > 1.59f && screenAspectRaw <= 1.74f)
			screenAspect = ScreenRatio.Ratio1610;
	    else if (screenAspectRaw > 1.74f)
			screenAspect = ScreenRatio.Ratio169;
		else screenAspect = ScreenRatio.Ratio43;
	}

	public static bool IsConnected() {
		return Application.internetReachability != NetworkReachability.NotReachable;
	}

	public static bool SupportsShadows() {
	    return SystemInfo.supportsShadows;
	}

	public static bool IsHardwareDecent()	{
		// Returns false only when the model string contains iPhone2 or iPhone3.
		return !(SystemInfo.deviceModel.Contains("iPhone2") || SystemInfo.deviceModel.Contains("iPhone3"));
	}
}
