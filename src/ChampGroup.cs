/*
 * Fills one row of the championship table from a ChampGroupTeam. The underlay is tinted light
 * green for the player's team and white for the others.
 */
using UnityEngine;

public class ChampGroup : MonoBehaviour 
{
	public TextMesh teamName;
	public TextMesh played;
	public TextMesh wins;
	public TextMesh losses;
	public TextMesh pointDiff;
	public Renderer underlay;
	/// <summary>
	/// Both colours have zero alpha; they differ only in their red and blue parts.
	/// </summary>
	private Color lightGreen = new Color(0.8f, 1f, 0.8f, 0f);
	private Color white = new Color (1f, 1f, 1f, 0f);
	
	public void FillInfo(ChampGroupTeam info)
	{
		teamName.text = info.nation.GetShareNationName();
		played.text = info.played.ToString();
		wins.text = info.wins.ToString();
		losses.text = info.losses.ToString();
		pointDiff.text = info.pointDiff.ToString();
		if (info.isPlayer)
		{
			underlay.material.color = lightGreen;
		}
		else
		{
			underlay.material.color = white;
		}
	}
}
