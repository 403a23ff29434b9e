// Stand-in for the Unity engine's PlayerPrefs: keys kept in a text file so that they outlast the
// program. The host may point it at another file (the tests use one of their own).
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		public static string file = "playerprefs.txt";

		static Dictionary<string, string> values;
		static string readFrom;

		static Dictionary<string, string> Values {
			get {
				if (readFrom != file) {
					readFrom = file;
					values = File.Exists(file)
						? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1].Replace("\\n", "\n"))
						: new Dictionary<string, string>();
				}
				return values;
			}
		}

		static void Set(string key, string value)
		{
			Values[key] = value;
			Save();
		}

		static void Save()
		{
			File.WriteAllLines(file, Values.Select(p => p.Key + "\t" + p.Value.Replace("\n", "\\n")));
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static int GetInt(string key)
		{
			int value;
			return HasKey(key) && int.TryParse(Values[key], out value) ? value : 0;
		}

		public static string GetString(string key) { return HasKey(key) ? Values[key] : ""; }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static void SetString(string key, string value) { Set(key, value); }

		public static void DeleteKey(string key)
		{
			Values.Remove(key);
			Save();
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}
	}
}
