using System;

public static class EnumerationExtensions
{
	// Check if an object contains a certain value
	public static bool Has<T>(this Enum type, T value)
	{
		try
		{
			return ((int)(object)type & (int)(object)value) == (int)(object)value;
		}
		catch
		{
			return false;
		}
	}

	// Check if an object is "equal" to certain value
	public static bool Is<T>(this Enum type, T value)
	{
		try
		{
			return (int)(object)type == (int)(object)value;
		}
		catch
		{
			return false;
		}
	}

	public static string ToIntString(this Enum enumeration)
	{
		return Convert.ToInt32(enumeration).ToString();
	}
}
