// Stand-in for Unity's PlayerPrefs: keys and values kept in a text file whose path the host sets.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		static string path;

		/// <summary>Sets the file and reads what it holds; null keeps the keys in memory only.</summary>
		public static void Open(string file)
		{
			path = file;
			values.Clear();
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				int tab = line.IndexOf('\t');
				if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
			}
		}

		/// <summary>The saved keys and values, sorted by key.</summary>
		public static SortedDictionary<string, string> All() { return new SortedDictionary<string, string>(values); }

		public static string GetString(string key) { return GetString(key, ""); }

		public static string GetString(string key, string defaultValue)
		{
			return values.TryGetValue(key, out string v) ? v : defaultValue;
		}

		public static void SetString(string key, string value) { values[key] = value; }

		public static float GetFloat(string key)
		{
			return values.TryGetValue(key, out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0f;
		}

		public static void SetFloat(string key, float value) { values[key] = value.ToString("R", CultureInfo.InvariantCulture); }

		public static void DeleteAll() { values.Clear(); }

		public static void Save()
		{
			if (path == null) return;
			var lines = new List<string>();
			foreach (var pair in All()) lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(path, lines);
		}
	}
}
