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
		int index = (int)(Time.time * fps);
		index %= totalCells;
		float sizeX = base.renderer.sharedMaterial.mainTextureScale.x;
		float sizeY = 1f / rowCount;
		Vector2 size = new Vector2(sizeX, sizeY);
		int uIndex = index % colCount;
		int vIndex = index / colCount;
		float offsetX = (uIndex + colNumber) * size.x;
		// Rows count down from the top: with rowCount 4 and rowNumber 1, frame 0 gives y = 1 −
		// 0.25 − 0.25 = 0.5.
		float offsetY = 1f - size.y - (vIndex + rowNumber) * size.y;
		Vector2 cellOffset = new Vector2(offsetX, offsetY);
		// The shared material is changed, so every object using it shows the same frame.
		base.renderer.sharedMaterial.SetTextureOffset("_MainTex", cellOffset);
		base.renderer.sharedMaterial.SetTextureScale("_MainTex", size);
	}
}
