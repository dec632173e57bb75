/*
 * Cycles a banner material through three ad textures, each shown as vertically stacked panes by
 * sliding the texture's Y offset. One coroutine, started in Awake, runs the whole rotation
 * forever.
 */
using System.Collections;
using UnityEngine;

public class RotatingBannerAd : MonoBehaviour
{
	public Texture2D[] adTextures;

	public Material bannerMaterial;

	private int currentTextureNum;

	private int currentPaneNum;

	private Vector2 currentTextureOffset;

	private void Awake()
	{
		currentTextureOffset = new Vector2(0f, 0.66f);
		bannerMaterial.mainTexture = adTextures[0];
		base.StartCoroutine(RotationCoroutine());
	}

	private IEnumerator RotationCoroutine()
	{
		while (true)
		{
			float time = 0f;
			float lastOffset = currentTextureOffset.y;
			while (time <= 1f)
			{
				// Pane 0 targets offset 0.33 and pane 1 targets 0, so each texture goes 0.66 →
				// 0.33 → 0, with each slide taking about one second.
				currentTextureOffset.y = Mathf.Lerp(lastOffset, (1 - currentPaneNum) * 0.33f, time);
				bannerMaterial.mainTextureOffset = currentTextureOffset;
				time += Time.deltaTime;
				yield return null;
			}
			currentPaneNum++;
			if (currentPaneNum == 2)
			{
				currentPaneNum = 0;
				currentTextureNum++;
				if (currentTextureNum == 3)
				{
					currentTextureNum = 0;
				}
				bannerMaterial.mainTexture = adTextures[currentTextureNum];
				currentTextureOffset.y = 0.66f;
				bannerMaterial.mainTextureOffset = currentTextureOffset;
			}
			yield return new WaitForSeconds(2f);
		}
	}
}
