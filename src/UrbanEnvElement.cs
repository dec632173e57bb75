/*
 * Hides the fence renderer in the keeper view and shows it otherwise.
 */
using UnityEngine;

public class UrbanEnvElement : VariableEnvElement {

	public Renderer fenceRenderer;

	protected override void EnvChange(bool forKeeper) {
		fenceRenderer.enabled = !forKeeper;
	}
}
