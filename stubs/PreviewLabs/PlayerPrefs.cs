// Stand-in for PreviewLabs.PlayerPrefs (a cached replacement of Unity's PlayerPrefs): strings, ints, floats and bools by key,
// loaded on first use from PlayerPrefs.txt in Application.persistentDataPath and written back by Flush().
// File: one key a line, "type<TAB>key<TAB>value", with backslash, tab, CR and LF escaped, so any string round-trips.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, object> values;
		static bool changed;

		static string FilePath
		{
			get { return Path.Combine(UnityEngine.Application.persistentDataPath, FileName); }
		}

		static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
					Load();
				return values;
			}
		}

		// host/test entry: forget the cache, so the next use reads the file again
		public static void Reload()
		{
			values = null;
			changed = false;
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void DeleteAll()
		{
			Values.Clear();
			changed = true;
		}

		static void Set(string key, object value)
		{
			Values[key] = value;
			changed = true;
		}

		static T Get<T>(string key, T defaultValue)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Set(key, value ?? "");
		}

		public static void SetInt(string key, int value)
		{
			Set(key, value);
		}

		public static void SetFloat(string key, float value)
		{
			Set(key, value);
		}

		public static void SetBool(string key, bool value)
		{
			Set(key, value);
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return Get(key, defaultValue);
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Get(key, defaultValue);
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			return Get(key, defaultValue);
		}

		public static bool GetBool(string key, bool defaultValue = false)
		{
			return Get(key, defaultValue);
		}

		public static void Flush()
		{
			if (values == null || !changed)
				return;
			List<string> keys = new List<string>(values.Keys);
			keys.Sort(string.CompareOrdinal);
			StringBuilder sb = new StringBuilder();
			foreach (string key in keys)
			{
				object value = values[key];
				string type = value is int ? "int" : value is float ? "float" : value is bool ? "bool" : "string";
				string text = value is float ? ((float)value).ToString("R", CultureInfo.InvariantCulture) : value is bool ? ((bool)value ? "1" : "0") : System.Convert.ToString(value, CultureInfo.InvariantCulture);
				sb.Append(type).Append('\t').Append(Escape(key)).Append('\t').Append(Escape(text)).Append('\n');
			}
			string path = FilePath;
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path + ".tmp", sb.ToString(), new UTF8Encoding(false));
			File.Move(path + ".tmp", path, true);
			changed = false;
		}

		static void Load()
		{
			values = new Dictionary<string, object>();
			changed = false;
			string path = FilePath;
			if (!File.Exists(path))
				return;
			foreach (string line in File.ReadAllText(path, Encoding.UTF8).Split('\n'))
			{
				if (line.Length == 0)
					continue;
				string[] parts = line.Split('\t');
				if (parts.Length != 3)
				{
					UnityEngine.Debug.LogError("PlayerPrefs: bad line in " + path + ": " + line);
					continue;
				}
				string key = Unescape(parts[1]);
				string text = Unescape(parts[2]);
				switch (parts[0])
				{
					case "int": values[key] = int.Parse(text, CultureInfo.InvariantCulture); break;
					case "float": values[key] = float.Parse(text, CultureInfo.InvariantCulture); break;
					case "bool": values[key] = text == "1"; break;
					default: values[key] = text; break;
				}
			}
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");
		}

		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					char e = s[++i];
					sb.Append(e == 't' ? '\t' : e == 'r' ? '\r' : e == 'n' ? '\n' : e);
				}
				else
					sb.Append(c);
			}
			return sb.ToString();
		}
	}
}
