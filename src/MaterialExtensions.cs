/*
 * Replaces a material color's alpha, or its red, green and blue with one gray value, keeps the
 * other channels, and swallows any exception.
 */
using UnityEngine;

public static class MaterialExtensions
{
	public static void SetAlpha(this Material material, float newAlpha)
	{
		try
		{
			Color color = material.color;
			color.a = newAlpha;
			material.color = color;
		}
		catch{}
	}
	
	public static void SetGray(this Material material, float grayScale)
	{
		try
		{
			Color color = material.color;
			color.r = grayScale;
			color.g = grayScale;
			color.b = grayScale;
			material.color = color;
		}
		catch{}
	}
}
