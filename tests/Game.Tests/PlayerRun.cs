// Runs the built player as a process, with a temporary prefs file and a command script, and keeps what it
// printed and saved.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.Json;

public sealed class PlayerRun
{
	public string Output;
	public string Errors;
	public string PrefsFile;

	public static PlayerRun Start(string script, string scene = null, string prefsFile = null, Dictionary<string, string> env = null)
	{
		PlayerRun run = new PlayerRun { PrefsFile = prefsFile ?? Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json") };
		ProcessStartInfo info = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Player.dll") + "\"" + (scene != null ? " " + scene : ""))
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			RedirectStandardError = true,
			UseShellExecute = false,
			WorkingDirectory = AppContext.BaseDirectory
		};
		info.Environment["PLAYERPREFS_FILE"] = run.PrefsFile;
		if (env != null)
			foreach (KeyValuePair<string, string> e in env) info.Environment[e.Key] = e.Value;
		using (Process p = Process.Start(info))
		{
			var err = p.StandardError.ReadToEndAsync();
			p.StandardInput.Write(script.Replace("; ", "\n") + "\nquit\n");
			p.StandardInput.Close();
			run.Output = p.StandardOutput.ReadToEnd();
			if (!p.WaitForExit(240000)) p.Kill();
			run.Errors = err.Result;
		}
		return run;
	}

	// A saved PlayerPrefs value (int, float or string), or null when the key was not saved.
	public object Pref(string key)
	{
		if (!File.Exists(PrefsFile)) return null;
		using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(PrefsFile)))
		{
			JsonElement v;
			if (!doc.RootElement.TryGetProperty(key, out v)) return null;
			string type = v[0].GetString();
			if (type == "int") return v[1].GetInt32();
			if (type == "float") return v[1].GetSingle();
			return v[1].GetString();
		}
	}

	// The screens printed by each `show`, in order (the text before the first one comes first).
	public string[] Screens()
	{
		return Output.Split("scene: ");
	}

	// Writes prefs before a run, in the stand-in's file format: key, value, key, value... (a null value is left out)
	public static string PrefsWith(params object[] keysAndValues)
	{
		string path = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");
		Dictionary<string, object[]> rows = new Dictionary<string, object[]>();
		for (int i = 0; i < keysAndValues.Length; i += 2)
		{
			object v = keysAndValues[i + 1];
			if (v != null) rows[(string)keysAndValues[i]] = new object[] { v is int ? "int" : v is float ? "float" : "string", v };
		}
		File.WriteAllText(path, JsonSerializer.Serialize(rows));
		return path;
	}
}
