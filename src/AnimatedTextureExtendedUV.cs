/*
 * Plays a sprite-sheet animation by moving the material's texture offset every frame.
 */
using UnityEngine;


public class AnimatedTextureExtendedUV : MonoBehaviour
{
	public int colCount = 4;

	public int rowCount = 4;

	public int rowNumber;

	public int colNumber;

	public int totalCells = 4;

	public int fps = 10;

	private Vector2 offset;

	private void Update()
	{
		this.SetSpriteAnimation(this.colCount, this.rowCount, this.rowNumber, this.colNumber, this.totalCells, this.fps);
	}

	private void SetSpriteAnimation(int colCount, int rowCount, int rowNumber, int colNumber, int totalCells, int fps)
	{
		// The frame comes from elapsed time: at fps 10 with 4 cells, 1.25 s gives 12, and 12 mod 4
		// gives frame 0.
		int num = (int)(Time.time * (float)fps);
		num %= totalCells;
		Vector2 mainTextureScale = base.renderer.sharedMaterial.mainTextureScale;
		float x = mainTextureScale.x;
		float num2 = 1f / (float)rowCount;
		Vector2 vector = new Vector2(x, num2);
		int num3 = num % colCount;
		int num4 = num / colCount;
		float x2 = ((float)num3 + (float)colNumber) * vector.x;
		// Rows count down from the top: with rowCount 4 and rowNumber 1, frame 0 gives y = 1 −
		// 0.25 − 0.25 = 0.5.
		float y = 1f - vector.y - ((float)num4 + (float)rowNumber) * vector.y;
		Vector2 value = new Vector2(x2, y);
		// The shared material is changed, so every object using it shows the same frame.
		base.renderer.sharedMaterial.SetTextureOffset("_MainTex", value);
		base.renderer.sharedMaterial.SetTextureScale("_MainTex", vector);
	}
}
