/*
 * Base for scene pieces that differ between the keeper and shooter views; subclasses override
 * EnvChange.
 */
using UnityEngine;

public class VariableEnvElement : MonoBehaviour {

	public void EnvChangeForKeeper() {
		EnvChange(true);
	}

	public void EnvChangeForShooter() {
		EnvChange(false);
	}

	protected virtual void EnvChange(bool forKeeper) {}
}
