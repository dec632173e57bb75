// Stand-in for the AdColony ad plug-in: only the video zone type enum that ADCVideoZone names.
public enum ADCVideoZoneType
{
	None,
	Interstitial,
	V4VC
}
