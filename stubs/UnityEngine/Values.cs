/*
 * Stand-in for the Unity engine's value types and static services (a host program, not rebuilt):
 * vectors, rotations and colours that compute for real, Mathf, Random, Time, Input, Screen,
 * Application, Debug and PlayerPrefs. Only the members that src/ or the host in example/ calls.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public override string ToString() => $"({x:0.##}, {y:0.##})";
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		/// <summary>
		/// Unity's Vector3.Lerp clamps t to the range 0 to 1, but this stub does not. So Lerp(zero,
		/// one, 2) gives (2, 2, 2) here, where Unity gives (1, 1, 1).
		/// </summary>
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * t;
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		static Quaternion Axis(float degrees, float ax, float ay, float az)
		{
			double half = degrees * Math.PI / 360.0;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}

		// Z first, then X, then Y, as the engine applies Euler angles.
		public static Quaternion Euler(float x, float y, float z) => Axis(y, 0, 1, 0) * Axis(x, 1, 0, 0) * Axis(z, 0, 0, 1);
		public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public void ToAngleAxis(out float angle, out Vector3 axis)
		{
			float cw = Math.Clamp(w, -1f, 1f);
			angle = (float)(2.0 * Math.Acos(cw) * 180.0 / Math.PI);
			float s = (float)Math.Sqrt(1 - cw * cw);
			axis = s < 1e-6f ? new Vector3(1, 0, 0) : new Vector3(x / s, y / s, z / s);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1, 1);
		public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		public override string ToString() => $"RGBA({r:0.###}, {g:0.###}, {b:0.###}, {a:0.###})";
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
	}

	public static class Random
	{
		static System.Random s_Random = new System.Random();
		/// <summary>An int from min up to max, max excluded.</summary>
		public static int Range(int min, int max) => max <= min ? min : s_Random.Next(min, max);
	}

	public static class Time
	{
		public static float deltaTime => Engine.FrameTime;
		public static float time { get; internal set; }
	}

	public static class Input
	{
		internal static bool s_Down, s_Up;
		public static bool multiTouchEnabled { get; set; } = true;
		/// <summary>
		/// Only button 0 can report here, and Feed sets one shared flag for it. In Unity, buttons 1
		/// and 2 report their own presses.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && s_Down;
		public static bool GetMouseButtonUp(int button) => button == 0 && s_Up;
		/// <summary>The host's side: the press or release seen during the next frame.</summary>
		public static void Feed(bool down) { if (down) s_Down = true; else s_Up = true; }
	}

	public enum ScreenOrientation { Portrait = 1, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

	public static class Screen
	{
		/// <summary>
		/// Unity's Screen.width and Screen.height are read-only and report the real display. Here
		/// they start at 1080 by 1920 and can be set.
		/// </summary>
		public static int width { get; set; } = 1080;
		public static int height { get; set; } = 1920;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
	}

	public enum SystemLanguage
	{
		Arabic, Chinese, English, French, German, Italian, Japanese, Korean, Portuguese, Russian, Spanish,
		ChineseSimplified, ChineseTraditional, Unknown,
	}

	public static class Application
	{
		/// <summary>The language of the process's locale (LC_ALL, LC_MESSAGES or LANG).</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				string locale = new[] { "LC_ALL", "LC_MESSAGES", "LANG" }.Select(Environment.GetEnvironmentVariable)
					.FirstOrDefault(v => !string.IsNullOrEmpty(v)) ?? CultureInfo.CurrentUICulture.Name;
				string l = locale.ToLowerInvariant().Replace('-', '_');
				if (l.StartsWith("zh")) return l.Contains("tw") || l.Contains("hk") || l.Contains("hant") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
				switch (l.Length >= 2 ? l.Substring(0, 2) : l)
				{
					case "ar": return SystemLanguage.Arabic;
					case "en": return SystemLanguage.English;
					case "fr": return SystemLanguage.French;
					case "de": return SystemLanguage.German;
					case "it": return SystemLanguage.Italian;
					case "ja": return SystemLanguage.Japanese;
					case "ko": return SystemLanguage.Korean;
					case "pt": return SystemLanguage.Portuguese;
					case "ru": return SystemLanguage.Russian;
					case "es": return SystemLanguage.Spanish;
					default: return SystemLanguage.Unknown;
				}
			}
		}

		/// <summary>
		/// Unity hands the URL to the system to open. This stub opens nothing and only adds the URL
		/// to the engine log.
		/// </summary>
		public static void OpenURL(string url) => Engine.Log.Add("open url: " + url);
	}

	public static class Debug
	{
		public static bool isDebugBuild => Engine.DebugBuild;
		public static void Log(object message) => Engine.Log.Add("log: " + message);
		public static void LogError(object message) => Engine.Log.Add("error: " + message);
	}

	/// <summary>Key-value settings kept in one file, written on Save (and on quit).</summary>
	public static class PlayerPrefs
	{
		static string s_Path;
		static Dictionary<string, object> s_Values = new Dictionary<string, object>();

		internal static void Open(string path)
		{
			s_Path = path;
			s_Values = new Dictionary<string, object>();
			if (path == null || !File.Exists(path)) return;
			foreach (var line in File.ReadAllLines(path))
			{
				var parts = line.Split('\t', 3);
				if (parts.Length < 3) continue;
				string value = Uri.UnescapeDataString(parts[2]);
				s_Values[Uri.UnescapeDataString(parts[1])] = parts[0] switch
				{
					"int" => int.Parse(value, CultureInfo.InvariantCulture),
					"float" => float.Parse(value, CultureInfo.InvariantCulture),
					_ => value,
				};
			}
		}

		public static bool HasKey(string key) => s_Values.ContainsKey(key);
		public static void DeleteKey(string key) => s_Values.Remove(key);
		public static int GetInt(string key, int defaultValue = 0) => s_Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0) => s_Values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
		public static string GetString(string key, string defaultValue = "") => s_Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) => s_Values[key] = value;
		public static void SetFloat(string key, float value) => s_Values[key] = value;
		public static void SetString(string key, string value) => s_Values[key] = value;

		public static void Save()
		{
			// If Open got no path, Save writes nothing and the values stay in memory. Unity's
			// PlayerPrefs.Save writes them to its platform storage.
			if (s_Path == null) return;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(s_Path)));
			File.WriteAllLines(s_Path, s_Values.Select(kv =>
				(kv.Value is int ? "int" : kv.Value is float ? "float" : "string") + "\t" + Uri.EscapeDataString(kv.Key) + "\t" +
				Uri.EscapeDataString(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))));
		}
	}
}
