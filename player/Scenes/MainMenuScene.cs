// The "MainMenuScene" scene: the objects that its scripts find or are wired to.
using UnityEngine;

public static class MainMenuScene
{
	public static void Build()
	{
	}
}
