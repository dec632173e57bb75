// The "Stadium01".."Stadium04" scenes: the objects that their scripts find or are wired to.
using UnityEngine;

public static class StadiumScene
{
	public static void Build(int stadium)
	{
	}
}
