// The "BootScene" scene: the objects that its scripts find or are wired to.
using UnityEngine;

public static class BootScene
{
	public static void Build()
	{
	}
}
