// Stand-in for the Unity engine (UnityEngine): Debug, Screen, Random, WWW, and the IMGUI calls of the game's unused ZGUI helpers.
using System;
using System.Text;

namespace UnityEngine
{
	public static class Debug
	{
		public static bool isDebugBuild { get; set; }

		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine("Error: " + message);
		}
	}

	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public static class Screen
	{
		/// <summary>
		/// Settable here, with a fixed 960 by 640 default, whereas Unity's Screen.width and
		/// Screen.height are read-only and report the real window size.
		/// </summary>
		public static int width { get; set; } = 960;
		public static int height { get; set; } = 640;

		public static Resolution currentResolution
		{
			get { return new Resolution { width = width, height = height }; }
		}
	}

	// Seedable (EngineHost.Reset): Range(int, int) excludes max, Range(float, float) and value include it.
	public static class Random
	{
		static System.Random generator = new System.Random(0);

		internal static void Seed(int seed)
		{
			generator = new System.Random(seed);
		}

		public static int Range(int min, int max)
		{
			if (min == max)
			{
				return min;
			}
			return min < max ? generator.Next(min, max) : generator.Next(max + 1, min + 1);
		}

		public static float Range(float min, float max)
		{
			return min + (max - min) * value;
		}

		public static float value
		{
			get { return generator.Next(0, 16777217) / 16777216f; }
		}
	}

	// No network here: a request finishes at once with an empty body.
	public sealed class WWW
	{
		public WWW(string url)
		{
		}

		public string text
		{
			get { return ""; }
		}

		public static string EscapeURL(string s)
		{
			StringBuilder sb = new StringBuilder();
			foreach (byte b in Encoding.UTF8.GetBytes(s))
			{
				char c = (char)b;
				if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.')
				{
					sb.Append(c);
				}
				else if (c == ' ')
				{
					sb.Append('+');
				}
				else
				{
					sb.Append('%').Append(b.ToString("x2"));
				}
			}
			return sb.ToString();
		}
	}

	/// <summary>
	/// Every call is empty and lays nothing out, unlike Unity, where these calls group IMGUI
	/// controls into areas, rows and columns.
	/// </summary>
	public static class GUILayout
	{
		public static void BeginArea(Rect screenRect)
		{
		}

		public static void EndArea()
		{
		}

		public static void BeginHorizontal()
		{
		}

		public static void EndHorizontal()
		{
		}

		public static void BeginVertical()
		{
		}

		public static void EndVertical()
		{
		}

		public static void FlexibleSpace()
		{
		}
	}

	public static class GUIUtility
	{
		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint)
		{
		}
	}
}
