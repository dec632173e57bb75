// The scenes that the code loads, registered in build order (index = order): the boot scene first.
using UnityEngine;

public static class Scenes
{
	public const string Boot = "Boot";

	public static void Register()
	{
		Engine.RegisterScene(Boot, BootScene.Build);
		Engine.RegisterScene("MainMenu", MainMenuScene.Build);
		Engine.RegisterScene("GameScene", GameScene.Build);
		Engine.RegisterScene("Menu", MenuScene.Build);
		for (int i = 1; i <= 4; i++)
		{
			int stadium = i;
			Engine.RegisterScene("Stadium0" + i, () => StadiumScene.Build(stadium));
		}
	}
}
