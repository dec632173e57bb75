// The "GameScene" scene: the objects that its scripts find or are wired to.
using UnityEngine;

public static class GameScene
{
	public static void Build()
	{
	}
}
