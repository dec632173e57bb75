/*
 * Writes a uint as base-256 chars, most significant first, so 256 gives codes 1 and 0 and zero
 * gives an empty string. ToPaddedByteString left-pads with null chars.
 */
using UnityEngine;

public static class UIntegerExtensions
{
	const uint charCeiling = 256;
	const char nilChar = '\0';
	
	public static string ToByteString(this uint num)
	{
		string byteString = string.Empty;
		
		while (num > 0)
		{
			byteString = (char)(num % charCeiling) + byteString;
			num /= charCeiling;
		}
		
		return byteString;
	}
	
	public static string ToPaddedByteString(this uint num, int length)
	{
		return ToByteString(num).PadLeft(length, nilChar);
	}
}
