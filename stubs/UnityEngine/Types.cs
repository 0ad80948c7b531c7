// Stand-in for the rest of UnityEngine that the scripts call: maths, time, input, physics types
// (no simulation), PlayerPrefs, audio, animation and rendering, each visible change logged.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		/// <summary>Degrees about z, then x, then y.</summary>
		public static Quaternion Euler(float x, float y, float z) => Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);

		static Quaternion Axis(float ax, float ay, float az, float degrees)
		{
			var s = (float)Math.Sin(degrees * Math.PI / 360);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(degrees * Math.PI / 360));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var p = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(p.x, p.y, p.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color green => new Color(0, 1, 0);
		public static Color grey => new Color(0.5f, 0.5f, 0.5f);
		public static Color white => new Color(1, 1, 1);
		public override string ToString() => FormattableString.Invariant($"RGBA({r}, {g}, {b}, {a})");
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		internal static float time;
	}

	public static class Input
	{
		/// <summary>
		/// A settable field here, so the host's mouse command can place the pointer; in Unity,
		/// Input.mousePosition is read-only and follows the real pointer.
		/// </summary>
		public static Vector3 mousePosition;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		/// <summary>
		/// NextDouble stays below 1, so max is never returned; Unity's float Range can return max.
		/// </summary>
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Debug
	{
		public static void Log(object message) => EngineLoop.Print(message?.ToString());
	}

	public static class Cursor
	{
		public static bool visible;
	}

	public static class Application
	{
		public static void OpenURL(string url) => EngineLoop.Print("opened " + url);
	}

	public class Camera : Behaviour
	{
		public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public static class Physics
	{
		/// <summary>
		/// It stays zero, and nothing here applies it; Unity defaults to (0, -9.81, 0) and pulls
		/// bodies with it.
		/// </summary>
		public static Vector3 gravity;
	}

	public class Rigidbody : Component
	{
		bool kinematic;
		public float mass = 1;
		public Vector3 velocity;

		public bool isKinematic
		{
			get => kinematic;
			set
			{
				kinematic = value;
				if (value)
					velocity = Vector3.zero;
			}
		}

		/// <summary>
		/// Velocity changes at once, as for one 0.02 s step, and nothing moves the body by it;
		/// Unity applies the force at its next physics step and moves the body.
		/// </summary>
		public void AddForce(Vector3 force) => velocity += force * (EngineLoop.FrameTime / mass);
		public void AddRelativeForce(Vector3 force) => AddForce(transform.rotation * force);
	}

	public class Collider : Component
	{
	}

	public class MeshCollider : Collider
	{
		public PhysicMaterial material;
	}

	public class PhysicMaterial : Object
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	/// <summary>
	/// Kept in memory, and in the plain text file named by PLAYERPREFS when it is set.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = Load();
		static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS");

		static Dictionary<string, object> Load()
		{
			var loaded = new Dictionary<string, object>();
			if (File.Exists(FilePath ?? ""))
				foreach (var parts in File.ReadAllLines(FilePath).Select(l => l.Split('\t')).Where(p => p.Length == 3))
					loaded[parts[0]] = parts[1] == "float" ? float.Parse(parts[2], CultureInfo.InvariantCulture) : (object)int.Parse(parts[2]);
			return loaded;
		}

		static void Save()
		{
			// Written to the file on every change here, whereas Unity writes to disk on
			// PlayerPrefs.Save or when the application quits.
			if (FilePath != null)
				File.WriteAllLines(FilePath, values.Select(p => p.Key + "\t" + (p.Value is float ? "float" : "int") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetFloat(string key, float value) => Set(key, value);

		static void Set(string key, object value)
		{
			if (values.TryGetValue(key, out var old) && old.Equals(value))
				return;
			values[key] = value;
			EngineLoop.Print("PlayerPrefs " + key + " = " + Convert.ToString(value, CultureInfo.InvariantCulture));
			Save();
		}

		public static void DeleteAll()
		{
			values.Clear();
			EngineLoop.Print("PlayerPrefs cleared");
			Save();
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		float level = 1;
		bool paused;
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public float volume
		{
			get => level;
			set
			{
				var v = Math.Clamp(value, 0f, 1f);
				EngineLoop.Change(ref level, v, gameObject.name + " volume " + v.ToString("0.##", CultureInfo.InvariantCulture));
			}
		}

		public void Play()
		{
			isPlaying = true;
			paused = false;
			EngineLoop.Print(gameObject.name + " sound played" + (clip ? " (" + clip.name + ")" : ""));
		}

		public void PlayOneShot(AudioClip clip, float volumeScale) =>
			EngineLoop.Print(gameObject.name + " sound " + clip?.name + " played at " + volumeScale.ToString(CultureInfo.InvariantCulture));

		public void Stop()
		{
			if (isPlaying || paused)
				EngineLoop.Print(gameObject.name + " sound stopped");
			isPlaying = paused = false;
		}

		public void Pause()
		{
			if (!isPlaying)
				return;
			EngineLoop.Print(gameObject.name + " sound paused");
			isPlaying = false;
			paused = true;
		}

		public void UnPause()
		{
			if (!paused)
				return;
			EngineLoop.Print(gameObject.name + " sound resumed");
			isPlaying = true;
			paused = false;
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;

		public void SetBool(string name, bool value)
		{
			if (GetBool(name) != value)
				EngineLoop.Print(gameObject.name + " animator " + name + " = " + value);
			bools[name] = value;
		}
	}

	public class Animation : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play() => Play("");

		public void Play(string animation)
		{
			isPlaying = true;
			EngineLoop.Print(gameObject.name + " animation " + animation + (animation == "" ? "" : " ") + "played");
		}

		public void Stop()
		{
			if (isPlaying)
				EngineLoop.Print(gameObject.name + " animation stopped");
			isPlaying = false;
		}
	}

	public class ParticleSystem : Component
	{
		public void Play() => EngineLoop.Print(gameObject.name + " particles played");
	}

	public class Texture2D : Object
	{
	}

	public class Material : Object
	{
		Color tint = Color.white;

		public Color color
		{
			get => tint;
			set => EngineLoop.Change(ref tint, value, name + " color " + value);
		}
	}

	public class Renderer : Component
	{
		Material current;

		/// <summary>Each renderer starts with a material of its own, named after its object.</summary>
		public Material material
		{
			get => current ??= new Material { name = gameObject.name };
			set => EngineLoop.Change(ref current, value, gameObject.name + " material " + value?.name);
		}
	}
}
