/*
 * Two network tuning constants: a send interval in seconds, 0.09 or about 11 sends a second, and
 * how many consecutive dropped packets trigger a connection reset.
 */
using UnityEngine;

public class MPVars
{
	public const float sendFrequency = 0.09f;
	public const int consecutiveDroppedPacketsForConnectionReset = 10;
}
