// Stand-in for Unity's PlayerPrefs: int and string values by key; a key read as the other type gives
// the default (0 or ""), as in Unity. Save() writes them to a file (a line a key: key, type, value),
// which the next start reads.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "5PK", "PlayerPrefs.txt");
		static Dictionary<string, object> values;

		internal static void Open(string path)
		{
			file = path;
			values = null;
		}

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file))
					{
						string[] p = line.Split('\t');
						values[p[0]] = p[1] == "int" ? (object)int.Parse(p[2]) : p[2];
					}
				return values;
			}
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value; }

		public static int GetInt(string key)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is int ? (int)v : 0;
		}

		public static string GetString(string key)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is string ? (string)v : "";
		}

		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in Values) lines.Add(kv.Key + "\t" + (kv.Value is int ? "int" : "string") + "\t" + kv.Value);
			File.WriteAllLines(file, lines);
		}
	}
}
