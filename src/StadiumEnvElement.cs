/*
 * Shows the goal without its net materials in the keeper view and with them otherwise.
 */
using UnityEngine;

public class StadiumEnvElement : VariableEnvElement {

	public Renderer goalRenderer;
	public Material[] withNetMaterial;
	public Material[] withoutNetMaterial;

	protected override void EnvChange(bool forKeeper) {
		goalRenderer.materials = forKeeper ? withoutNetMaterial : withNetMaterial;
	}
}
