/*
 * Formats an int as a sign plus a zero-padded magnitude, so 42 with padLength 5 gives "+0042".
 */
using UnityEngine;

public static class IntegerExtensions
{
	public static string ToPaddedSignedString(this int number, int padLength, char padChar)
	{
		return (number >= 0 ? "+" : "-") + Mathf.Abs(number).ToString().PadLeft(padLength - 1, padChar);
	}
}
