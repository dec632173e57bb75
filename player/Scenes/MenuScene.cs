// The "MenuScene" scene: the objects that its scripts find or are wired to.
using UnityEngine;

public static class MenuScene
{
	public static void Build()
	{
	}
}
