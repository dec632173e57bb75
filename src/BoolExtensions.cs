// Generic extensions for the System.Boolean class
public static class BoolExtensions
{
	// Return a string of 1s and 0s depending on whether the bool is true or false
	public static string ToBitString(this bool boolean)
	{
		return boolean ? "1" : "0";
	}
	
	public static int ToBit(this bool boolean)
	{
		return boolean ? 1 : 0;
	}
}
