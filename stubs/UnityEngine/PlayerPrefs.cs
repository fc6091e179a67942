// A stand-in for the game engine, written for the game's scripts in src/:
// saved preferences, kept as tab-separated lines (key, type, value) in a file.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine;

public static class PlayerPrefs
{
	public static string path = "PlayerPrefs.txt";

	static Dictionary<string, object> store;
	static string loadedPath;

	static Dictionary<string, object> Store
	{
		get
		{
			if (store == null || loadedPath != path) Load();
			return store;
		}
	}

	public static void SetInt(string key, int value) => Set(key, value);
	public static int GetInt(string key, int defaultValue = 0) => Store.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
	public static void SetFloat(string key, float value) => Set(key, value);
	public static float GetFloat(string key, float defaultValue = 0) => Store.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
	public static void SetString(string key, string value) => Set(key, value ?? "");
	public static string GetString(string key, string defaultValue = "") => Store.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
	public static bool HasKey(string key) => Store.ContainsKey(key);

	public static void DeleteAll()
	{
		Store.Clear();
		Save();
	}

	/// <summary>
	/// The whole file is rewritten on every set and on DeleteAll. Unity keeps changes in memory
	/// until Save is called or the game quits.
	/// </summary>
	static void Set(string key, object value)
	{
		Store[key] = value;
		Save();
	}

	static void Load()
	{
		store = new Dictionary<string, object>();
		loadedPath = path;
		if (!File.Exists(path)) return;
		foreach (string line in File.ReadAllLines(path))
		{
			string[] f = line.Split('\t');
			if (f.Length != 3) continue;
			string key = Unescape(f[0]), value = Unescape(f[2]);
			var inv = CultureInfo.InvariantCulture;
			if (f[1] == "int" && int.TryParse(value, NumberStyles.Integer, inv, out int i)) store[key] = i;
			else if (f[1] == "float" && float.TryParse(value, NumberStyles.Float, inv, out float x)) store[key] = x;
			else if (f[1] == "string") store[key] = value;
		}
	}

	static void Save()
	{
		var text = new StringBuilder();
		foreach (var (key, value) in store)
		{
			string type = value is int ? "int" : value is float ? "float" : "string";
			string shown = value is float x ? x.ToString("R", CultureInfo.InvariantCulture) : string.Format(CultureInfo.InvariantCulture, "{0}", value);
			text.Append(Escape(key)).Append('\t').Append(type).Append('\t').Append(Escape(shown)).Append('\n');
		}
		string dir = Path.GetDirectoryName(Path.GetFullPath(path));
		if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
		File.WriteAllText(path, text.ToString());
	}

	static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

	static string Unescape(string s)
	{
		var sb = new StringBuilder();
		for (int i = 0; i < s.Length; i++)
		{
			if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
			char c = s[++i];
			sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
		}
		return sb.ToString();
	}
}
