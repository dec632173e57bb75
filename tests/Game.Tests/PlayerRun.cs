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

	// Writes prefs before a run, in the stand-in's file format.
	public static string PrefsWith(Dictionary<string, object> values)
	{
		string path = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");
		Dictionary<string, object[]> rows = new Dictionary<string, object[]>();
		foreach (KeyValuePair<string, object> kv in values)
			rows[kv.Key] = new object[] { kv.Value is int ? "int" : kv.Value is float ? "float" : "string", kv.Value };
		File.WriteAllText(path, JsonSerializer.Serialize(rows));
		return path;
	}
}
