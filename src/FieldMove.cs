using UnityEngine;

public class FieldMove : MonoBehaviour {

	public Transform frontEdge;
	
	Material frontOffset;

	// Use this for initialization
	void Start () {
		frontOffset = frontEdge.renderer.material;
	}
	
	// Update is called once per frame
	void Update () {
		Vector2 textureOffset = frontOffset.mainTextureOffset;

		textureOffset.y += 5 * (Time.deltaTime / 10);
		
		textureOffset.y = textureOffset.y % 1;

		frontOffset.mainTextureOffset = textureOffset;
	}
}
