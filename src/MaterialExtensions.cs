using UnityEngine;

public static class MaterialExtensions
{
	public static void SetAlpha(this Material material, float newAlpha)
	{
		try
		{
			Color rawr = material.color;
			rawr.a = newAlpha;
			material.color = rawr;
		}
		catch{}
	}
	
	public static void SetGray(this Material material, float grayScale)
	{
		try
		{
			Color rawr = material.color;
			rawr.r = grayScale;
			rawr.g = grayScale;
			rawr.b = grayScale;
			material.color = rawr;
		}
		catch{}
	}
}
