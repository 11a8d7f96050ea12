// Stand-in for Unity's PlayerPrefs: the saved settings, kept in memory and, once Open names a file, in that file,
// so that a second start finds what the first saved. Unity is not in the project and no registry serves it.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();
		static string file;

		// Keeps the settings in this file from now on (null: in memory only), reading what it holds.
		public static void Open(string path)
		{
			file = path;
			values.Clear();
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] f = line.Split('\t');
				values[f[1]] = f[0] == "int" ? (object)int.Parse(f[2]) : f[2];
			}
		}

		static void Save()
		{
			if (file == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in values)
				lines.Add((kv.Value is int ? "int" : "string") + "\t" + kv.Key + "\t" + kv.Value);
			File.WriteAllLines(file, lines);
		}

		public static IEnumerable<KeyValuePair<string, object>> All() { return values; }

		public static bool HasKey(string key) { return values.ContainsKey(key); }

		public static int GetInt(string key)
		{
			object v;
			return values.TryGetValue(key, out v) && v is int ? (int)v : 0;
		}

		public static string GetString(string key)
		{
			object v;
			return values.TryGetValue(key, out v) && v is string ? (string)v : "";
		}

		public static void SetInt(string key, int value) { values[key] = value; Save(); }

		public static void SetString(string key, string value) { values[key] = value; Save(); }

		public static void DeleteKey(string key) { values.Remove(key); Save(); }
	}
}
