// Stand-in for the game engine's scripting API (UnityEngine, 4.x style), see Engine.cs.
// This file: time, random numbers, input set by the host, the camera, ground-plane colliders and
// ray casts, plain renderers and art holders, recorded GUI labels, PlayerPrefs in a file, scene
// loading, and sound that is printed instead of played.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float smoothDeltaTime { get; internal set; }
		public static float time { get { return (float)Engine.now; } }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int seed { set { random = new System.Random(value); } }
		// The maximum is excluded.
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
	}

	public enum KeyCode { Escape = 27 }

	// The host moves the pointer and presses; Down and Up hold for one frame.
	public static class Input
	{
		public static Vector3 mousePosition;
		static bool held, down, up;
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static bool GetMouseButton(int button) { return held; }
		public static bool GetMouseButtonDown(int button) { return down; }
		public static bool GetMouseButtonUp(int button) { return up; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

		public static void Press() { held = down = true; }
		public static void Release() { up = held; held = false; }
		public static void PressKey(KeyCode key) { keys.Add(key); }
		internal static void EndFrame() { down = up = false; keys.Clear(); }
	}

	public static class Screen
	{
		public static int width = 1280, height = 800;
		public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
	}

	public static class QualitySettings
	{
		public static int vSyncCount;
	}

	// A top-down orthographic view over the x-z ground plane: screen right is +x, screen up is +z,
	// and the screen's origin is its bottom left corner.
	public class Camera : Component
	{
		const float orthographicSize = 12.5f;

		public static Camera main { get { return Engine.Live().Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }
		public static Camera mainCamera { get { return main; } }

		public Ray ScreenPointToRay(Vector3 position) { return new Ray(ScreenToWorldPoint(position), new Vector3(0, -1, 0)); }

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			var c = transform.position;
			float unit = orthographicSize * 2 / Screen.height;
			return new Vector3(c.x + (position.x - Screen.width / 2f) * unit, c.y - position.z, c.z + (position.y - Screen.height / 2f) * unit);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var c = transform.position;
			float unit = orthographicSize * 2 / Screen.height;
			return new Vector3((position.x - c.x) / unit + Screen.width / 2f, (position.z - c.z) / unit + Screen.height / 2f, c.y - position.y);
		}
	}

	// A box on the ground plane, size times the object's scale; height plays no part in overlaps.
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;

		internal bool Covers(float x, float z, float growX = 0, float growZ = 0)
		{
			var p = transform.position; var s = transform.localScale;
			return System.Math.Abs(x - p.x) < (size.x * s.x + growX) / 2 && System.Math.Abs(z - p.z) < (size.z * s.z + growZ) / 2;
		}

		internal bool Overlaps(Collider other)
		{
			var p = other.transform.position; var s = other.transform.localScale;
			return Covers(p.x, p.z, other.size.x * s.x, other.size.z * s.z);
		}
	}

	public static class Physics
	{
		// Hits the active collider under the ray's point that is nearest the camera.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			var hit = Engine.Live().Select(g => g.collider)
				.Where(c => c != null && c.transform.position.y < ray.origin.y && c.Covers(ray.origin.x, ray.origin.z))
				.OrderByDescending(c => c.transform.position.y).FirstOrDefault();
			hitInfo = new RaycastHit { collider = hit };
			return hit != null;
		}
	}

	public class Material
	{
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		internal Material Copy() { return (Material)MemberwiseClone(); }
	}

	public class Renderer : Component
	{
		public Material material = new Material();

		internal override Component Copy()
		{
			var copy = (Renderer)base.Copy();
			copy.material = material.Copy();
			return copy;
		}
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class GUISkin : Object { }

	public static class GUI
	{
		public static GUISkin skin;
		public static Color contentColor;
		// The labels drawn in the last frame, for the host to read.
		public static readonly List<string> labels = new List<string>();
		public static void Label(Rect position, string text) { labels.Add(text); }
	}

	// Kept in a file, one key=value a line, written on every change.
	public static class PlayerPrefs
	{
		static string file;
		static Dictionary<string, int> values = new Dictionary<string, int>();

		public static string path
		{
			get { return file; }
			set
			{
				file = value;
				values = File.Exists(value) ? File.ReadAllLines(value).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
			}
		}

		public static int GetInt(string key) { return values.TryGetValue(key, out var v) ? v : 0; }

		public static void SetInt(string key, int value)
		{
			values[key] = value;
			if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static string loadedLevelName { get; internal set; }
		// At the end of the frame.
		public static void LoadLevel(string name) { Engine.LoadLevel(name); }
		public static void OpenURL(string url) { Engine.Print("open " + url); }
		public static void Quit() { Engine.quit = true; Engine.Print("quit"); }
	}

	public class AudioClip : Object { }

	// Stands for the sound device: each clip played is printed.
	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public void PlayOneShot(AudioClip clip) { Engine.Print("sound " + clip.name); }
		public void Play() { Engine.Print("sound " + clip.name + (loop ? " (loop)" : "")); }
	}
}
