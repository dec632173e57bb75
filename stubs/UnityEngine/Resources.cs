// Stand-in for the Unity engine: Resources. A text asset is read from the Resources folder shipped beside
// the program (src/Resources); a prefab is one that the player registered; anything else (a texture) is a
// blank placeholder.
using System;
using System.IO;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			Object asset = Engine.FindAsset(path);
			if (asset != null) return asset;
			TextAsset text = LoadText(path);
			if (text != null) return text;
			Texture2D blank = new Texture2D(1, 1);
			blank.name = Path.GetFileName(path);
			return blank;
		}

		public static T Load<T>(string path) where T : Object
		{
			if (typeof(T) == typeof(TextAsset)) return LoadText(path) as T;
			return Load(path) as T;
		}

		private static TextAsset LoadText(string path)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
			if (!Directory.Exists(dir)) return null;
			foreach (string file in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
			{
				if (Path.GetFileNameWithoutExtension(file) != Path.GetFileName(path)) continue;
				return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
			}
			return null;
		}

		public static void UnloadAsset(Object assetToUnload)
		{
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			return new AsyncOperation { done = true };
		}
	}
}
