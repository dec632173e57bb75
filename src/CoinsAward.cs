/*
 * Animates a coin reward: a vault drops in, a counter fades in, coins fly into the vault one by
 * one while the counter counts up, and then the vault rises away. AwardPlayer is the entry point.
 * It clears any coins left from an earlier award, stores the amount and hands it to the coroutine,
 * activating the object first when needed.
 */
using UnityEngine;
using System.Collections;

public class CoinsAward : MonoBehaviour
{
	public GameObject control;
	public TextMesh points;
	public Transform coin;
	public Transform vault;
	
	private int number;
	
	private Transform[] list;
	
    /// <summary>
    /// For n coins the timing is a 1 s drop, a 0.25 s fade and 0.21 s per coin, so 10 coins take
    /// 3.35 s before the vault leaves.
    /// </summary>
    IEnumerator StartAnimation(int numberOfCoins)
    {
        number = 0;
        points.text = "0";
        points.renderer.material.SetAlpha(0);
        vault.localPosition = new Vector3(-2, 5, 0);

        list = new Transform[numberOfCoins];
        for (int i = 0; i < numberOfCoins; i++)
        {
            list[i] = Instantiate(coin) as Transform;
            list[i].parent = transform;
            list[i].localPosition = new Vector3(-2, 2, -0.05f);
            list[i].localScale = Vector3.one * 0.13f;
        }

        iTween.MoveTo(vault.gameObject, iTween.Hash("position", new Vector3(-2, 0, 0), "islocal", true, "time", 1.0f, "easetype", iTween.EaseType.easeOutBack));

        yield return new WaitForSeconds(1.0f);

        iTween.FadeTo(points.gameObject, iTween.Hash("alpha", 1f, "time", 0.25f, "islocal", true, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.25f);

        int pts = 0;
        for (int i = 0; i < list.Length; i++)
        {
            iTween.MoveTo(list[i].gameObject, iTween.Hash("position", new Vector3(-2, 0, 0), "islocal", true, "time", 0.2f, "easetype", iTween.EaseType.linear));
            pts++;
            points.text = pts.ToString();
            // Waits just past the 0.2-second move so each coin reaches the vault before it is
            // destroyed.
            yield return new WaitForSeconds(0.21f);
            Destroy(list[i].gameObject);
        }

        iTween.MoveTo(vault.gameObject, iTween.Hash("position", new Vector3(-2, 5, 0), "islocal", true, "time", 1.0f, "easetype", iTween.EaseType.easeInBack));
    }

	
	public void AwardPlayer(int amount)
	{
        StopAllCoroutines();
        if (list != null && list.Length != 0)
        {
            for (int i = 0; i < list.Length; i++)
            {
                if (list[i] != null)
                {
                    Destroy(list[i].gameObject);
                }
            }
        }
        list = null;
        vault.localPosition = new Vector3(-2, 5, 0);
		number = amount;
		gameObject.SetActive(true);
		enabled = true;
		StartAnimation();
	}
	
	/// <summary>
	/// While the object is still inactive, it activates it and retries after half a second, since a
	/// coroutine can't start on an inactive object.
	/// </summary>
	private void StartAnimation()
	{
		if(!gameObject.activeSelf)
		{	
			gameObject.SetActive(true);
			enabled = true;
			Invoke("StartAnimation", 0.5f);
		}else{
			if(!control.activeSelf)
			{
				control.SetActive(true);
			}
			StartCoroutine(StartAnimation(number));
		}
	}
	
	
	
	
}
