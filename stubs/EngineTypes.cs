// Stand-in for the Unity engine's value types and static services: vectors, rotations, colours, time,
// random numbers, input, screen, application, player preferences (kept in a file), resources (read from
// the Resources/ folder beside the program) and the debug log (written to stderr).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0) { }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		/// <summary>Approximate, as Unity's: equal when closer than 1e-5.</summary>
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 9.99999944E-11f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 && this == (Vector3)o; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			t = Math.Max(0f, Math.Min(1f, t));
			return a + (b - a) * t;
		}

		public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")"; }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		/// <summary>Rotation about z, then x, then y (degrees), as Unity composes Euler angles.</summary>
		public static Quaternion Euler(float ex, float ey, float ez) {
			double hx = ex * Math.PI / 360, hy = ey * Math.PI / 360, hz = ez * Math.PI / 360;
			double sx = Math.Sin(hx), cx = Math.Cos(hx), sy = Math.Sin(hy), cy = Math.Cos(hy), sz = Math.Sin(hz), cz = Math.Cos(hz);
			return new Quaternion(
				(float)(cy * sx * cz + sy * cx * sz),
				(float)(sy * cx * cz - cy * sx * sz),
				(float)(cy * cx * sz - sy * sx * cz),
				(float)(cy * cx * cz + sy * sx * sz));
		}

		public Vector3 eulerAngles {
			get {
				double sinX = Math.Max(-1, Math.Min(1, 2 * (w * x - y * z)));
				double ax = Math.Asin(sinX);
				double ay = Math.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y));
				double az = Math.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z));
				return new Vector3(Degrees(ax), Degrees(ay), Degrees(az));
			}
		}

		static float Degrees(double radians) {
			double d = radians * 180 / Math.PI;
			return (float)(d < 0 ? d + 360 : d);
		}

		public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ", " + w.ToString("F1") + ")"; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Random {
		static System.Random generator = new System.Random();

		/// <summary>Setting the seed makes the numbers that follow repeat.</summary>
		public static int seed { set { generator = new System.Random(value); } }

		/// <summary>max is exclusive for ints, as in Unity.</summary>
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
		/// <summary>
		/// The result never reaches max here, because NextDouble stays below 1, whereas Unity's
		/// float Range can return max itself.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
	}

	public enum KeyCode { None, Escape }

	public static class Input {
		/// <summary>True during the one frame after the host pressed the key.</summary>
		public static bool GetKeyDown(KeyCode key) { return Engine.KeyDown(key); }
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 1280 by 720 unless the host sets them, while in Unity these are read-only and
		/// give the real screen size.
		/// </summary>
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
	}

	public static class Debug {
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("ERROR: " + message); }
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; } = string.Empty;

		/// <summary>The level loads at the end of the current frame.</summary>
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.RequestLoad(name); }

		public static void Quit() {
			Debug.Log("Application.Quit");
			Engine.quitRequested = true;
		}
	}

	public class YieldInstruction { }

	public class AsyncOperation : YieldInstruction {
		internal readonly string level;
		public bool isDone { get; internal set; }
		internal AsyncOperation(string level) { this.level = level; }
	}

	public class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame : YieldInstruction { }

	/// <summary>Player preferences, saved to a file after every change so they last between starts.</summary>
	public static class PlayerPrefs {
		static Dictionary<string, string> values = new Dictionary<string, string>();
		static string file;

		/// <summary>Reads the preferences kept in this file (a new file starts empty).</summary>
		public static void Open(string path) {
			file = path;
			values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
		}

		static string Get(string key, string kind) {
			string v;
			return values.TryGetValue(key, out v) && v.StartsWith(kind) ? v.Substring(2) : null;
		}

		static void Set(string key, string kind, string value) {
			values[key] = kind + value;
			if (file != null) {
				Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
				File.WriteAllText(file, JsonSerializer.Serialize(values));
			}
		}

		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { string v = Get(key, "f:"); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
		public static void SetFloat(string key, float value) { Set(key, "f:", value.ToString("R", CultureInfo.InvariantCulture)); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { string v = Get(key, "i:"); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
		public static void SetInt(string key, int value) { Set(key, "i:", value.ToString(CultureInfo.InvariantCulture)); }
		public static string GetString(string key) { return GetString(key, string.Empty); }
		public static string GetString(string key, string defaultValue) { return Get(key, "s:") ?? defaultValue; }
		public static void SetString(string key, string value) { Set(key, "s:", value); }
	}

	public class TextAsset : Object {
		public string text { get; internal set; }
	}

	public class Sprite : Object {
		/// <summary>A named placeholder: nothing is drawn.</summary>
		public static Sprite Create(string name) { return new Sprite { name = name }; }
	}

	/// <summary>Loads Resources/&lt;path&gt;.&lt;any extension&gt; beside the program: images as Sprite placeholders, other files as TextAsset.</summary>
	public static class Resources {
		static readonly string[] images = { ".png", ".jpg", ".jpeg" };

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static Object Load(string path, Type type) {
			string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir)) return null;
			string found = Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(full));
			if (found == null) return null;
			Object asset;
			if (images.Contains(Path.GetExtension(found).ToLowerInvariant())) asset = Sprite.Create(Path.GetFileName(full));
			else asset = new TextAsset { name = Path.GetFileName(full), text = File.ReadAllText(found) };
			return type.IsInstanceOfType(asset) ? asset : null;
		}
	}
}
