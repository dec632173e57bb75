/*
 * Plain data holder pairing an ad video zone id string with its zone type.
 */
using UnityEngine;

public class ADCVideoZone
{
	public ADCVideoZoneType zoneType;

	public string zoneId = string.Empty;

	public ADCVideoZone(string newZoneId, ADCVideoZoneType newVideoZoneType)
	{
		zoneId = newZoneId;
		zoneType = newVideoZoneType;
	}
}
