/*
 * Writes both nations' flag textures onto the two materials and their short names onto the labels,
 * with the player on the left and the opponent on the right.
 */
using UnityEngine;

public class SPMatchStatus : MonoBehaviour {

	public TextMesh nationNameLeft;
	public TextMesh nationNameRight;

	public Material flag;
	public Material opponentFlag;
	public Transform left;
	public Transform right;
	
	public void SetNations(Nationality n1, Nationality n2) {
		flag.mainTexture = n1.GetFlagTexture();

		nationNameLeft.text = n1.shortName;

		opponentFlag.mainTexture = n2.GetFlagTexture();

		nationNameRight.text = n2.shortName;
	}
}
