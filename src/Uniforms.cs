/*
 * Holds the two teams' uniform textures, taken from a MatchInfo, and applies them to the shooter
 * and keeper materials. Init must run before SwapForOpponentShooter, which puts the opponent's
 * texture on the shooter and the player's on the keeper.
 */
using UnityEngine;

[System.Serializable]
public class Uniforms
{
	Renderer keeperRenderer;
	Renderer shooterRenderer;

	public Material shooterMat;
	public Material keeperMat;
	
	public Texture2D playerTexture;
	public Texture2D opponentTexture;
	public Material resultsMat;

	public void Init(MatchInfo matchInfo)
	{
		opponentTexture = matchInfo.opponent.GetUniformTexture();
		playerTexture = matchInfo.player.GetUniformTexture();
	}

	public void SwapForPlayerShooter()
	{
	}

	public void SwapForOpponentShooter()
	{
		shooterMat.mainTexture = opponentTexture;
		keeperMat.mainTexture = playerTexture;
	}
}
