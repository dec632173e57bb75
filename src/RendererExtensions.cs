/*
 * Sets the alpha of the renderer's material color and leaves red, green and blue unchanged.
 */
using UnityEngine;

public static class RendererExtensions
{
	public static void SetMaterialAlpha(this Renderer renderer, float newAlpha)
	{
		Color newCol = renderer.material.color;
		newCol.a = newAlpha;
		renderer.material.color = newCol;
	}
}
