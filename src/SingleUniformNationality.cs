/*
 * A Nationality with one uniform, so hasAlternateUniforms is always false and the constructor just
 * fills the inherited fields. GetUniformTexture loads
 * Textures/OtherUniforms/uniformTextureName_diffuse from Resources. It uses GetBackupTexture when
 * nothing is found or the asset isn't a Texture2D.
 */
using UnityEngine;

public class SingleUniformNationality : Nationality
{
	public SingleUniformNationality(int num,
	                                string name,
	                                string shortName, 
	                                string flagTextureName, 
	                                string uniformTextureName, 
	                                float displayRotation)
	{
		this.num = num;
		this.name = name;
		this.shortName = shortName;
		this.flagTextureName = flagTextureName;
		this.uniformTextureName = uniformTextureName;
		this.displayRotation = displayRotation;
	}
	
	public override bool hasAlternateUniforms
	{
		get { return false; }
	}
	
	public override Texture2D GetUniformTexture()
	{
		Texture2D tex = Resources.Load("Textures/OtherUniforms/" + uniformTextureName + "_diffuse") as Texture2D;
		return tex ?? GetBackupTexture();
	}
}
