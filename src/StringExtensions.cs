/// <summary>
/// ShortenTo cuts a longer string to its length including "...", so 10 keeps 7 chars. NumFromByte
/// reads chars as base-256 digits, most significant first: codes 1 and 0 give 256.
/// </summary>
public static class StringExtensions
{
	const ushort asciiCharCeiling = 256;
	
	public static string ShortenTo(this string stringToShorten, int shortenedLength)
	{
		if (shortenedLength >= stringToShorten.Length)
		{
			return stringToShorten;
		}
		
		return stringToShorten.Substring(0, shortenedLength - 3) + "...";
	}
	
	public static uint NumFromByte(this string byteString)
	{
		uint num = 0;
		uint multiplier = 1;
		for (int i = byteString.Length - 1; i >= 0; i--)
		{
			uint bitNum = byteString[i];
			num += bitNum * multiplier;
			multiplier *= asciiCharCeiling;
		}
		
		return num;
	}
}
