// Stand-in for the Unity engine: PlayerPrefs, kept in a JSON file. Its path comes from the environment
// variable PLAYERPREFS_FILE (tests use a temporary one); by default a file in the user's local data folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private static Dictionary<string, object> values;

		private static string FilePath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
				if (!string.IsNullOrEmpty(path)) return path;
				return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-player", "playerprefs.json");
			}
		}

		private static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (!File.Exists(FilePath)) return values;
				using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(FilePath)))
				{
					foreach (JsonProperty p in doc.RootElement.EnumerateObject())
					{
						string type = p.Value[0].GetString();
						JsonElement v = p.Value[1];
						if (type == "int") values[p.Name] = v.GetInt32();
						else if (type == "float") values[p.Name] = v.GetSingle();
						else values[p.Name] = v.GetString();
					}
				}
				return values;
			}
		}

		private static T Get<T>(string key, T defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key) { return Get(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static void DeleteKey(string key) { Values.Remove(key); }
		/// <summary>
		/// Nothing reaches the file until Save is called; Unity also writes the prefs when the
		/// application quits, which this stub never does.
		/// </summary>
		public static void Save()
		{
			string dir = Path.GetDirectoryName(FilePath);
			if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
			using (FileStream file = File.Create(FilePath))
			using (Utf8JsonWriter w = new Utf8JsonWriter(file, new JsonWriterOptions { Indented = true }))
			{
				w.WriteStartObject();
				foreach (KeyValuePair<string, object> p in Values)
				{
					w.WriteStartArray(p.Key);
					if (p.Value is int) { w.WriteStringValue("int"); w.WriteNumberValue((int)p.Value); }
					else if (p.Value is float) { w.WriteStringValue("float"); w.WriteNumberValue((float)p.Value); }
					else { w.WriteStringValue("string"); w.WriteStringValue((string)p.Value); }
					w.WriteEndArray();
				}
				w.WriteEndObject();
			}
		}
	}
}
