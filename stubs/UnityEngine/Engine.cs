// Stand-in for the Unity engine (4.x API), not a rebuilt engine: time, screen, input, immediate-mode
// GUI, audio, resources, saved preferences, scene loading and ray casts, with only the members that
// the game's scripts and the host program call. The host program (example/) sets the time, screen
// and input of each frame, prints what GUI recorded and loads the level that Application queued.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1f;
		public static float realtimeSinceStartup;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Stationary, Ended, Canceled }

	/// <summary>Position in pixels, y up from the bottom of the screen.</summary>
	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static List<KeyCode> keysDown = new List<KeyCode>();
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
	}

	public enum ScaleMode { StretchToFill }

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public string name;
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;
	}

	/// <summary>Records what each frame draws, in order; a button returns true when this frame's click lies in it.</summary>
	public static class GUI
	{
		public static List<string> drawn = new List<string>();
		/// <summary>Where the finger came up this frame (GUI space, origin top left); the first button drawn there takes it.</summary>
		public static Vector2? click;

		static void Record(string kind, string what, string text, Rect rect)
		{
			drawn.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1} \"{2}\" {3:0.#} {4:0.#} {5:0.#} {6:0.#}", kind, what, text, rect.x, rect.y, rect.width, rect.height));
		}

		static string Name(Object item) { return item == null ? "-" : item.name; }

		public static void DrawTexture(Rect position, Texture image) { Record("texture", Name(image), "", position); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image); }
		public static void Label(Rect position, string text, GUIStyle style) { Record("label", style.name, text, position); }

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Record("button", style.name + " " + Name(style.normal.background), text, position);
			if (click == null || !position.Contains(click.Value)) return false;
			click = null;
			return true;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class AudioSource : Behaviour
	{
		public bool playOnAwake;
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
	}

	/// <summary>Plain values: nothing is simulated.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public static class Resources
	{
		/// <summary>The texture of Resources/&lt;path&gt;.png beside the game, or null where there is no such file.</summary>
		public static Object Load(string path)
		{
			if (!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png"))) return null;
			return new Texture2D { name = path };
		}

		public static Object Load(string path, Type systemTypeInstance) { return Load(path); }
	}

	/// <summary>Save writes every key to playerprefs.txt in the current folder; Load, at the host's start, reads it back.</summary>
	public static class PlayerPrefs
	{
		public const string file = "playerprefs.txt";
		public static SortedDictionary<string, object> saved = new SortedDictionary<string, object>();

		public static int GetInt(string key) { object value; return saved.TryGetValue(key, out value) && value is int ? (int)value : 0; }
		public static string GetString(string key) { object value; return saved.TryGetValue(key, out value) && value is string ? (string)value : ""; }
		public static void SetInt(string key, int value) { saved[key] = value; }
		public static void SetString(string key, string value) { saved[key] = value; }

		public static void Save()
		{
			File.WriteAllLines(file, saved.Select(pair => pair.Key + (pair.Value is int ? "\tint\t" : "\tstring\t") + pair.Value));
		}

		public static void Load()
		{
			saved.Clear();
			if (!File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] parts = line.Split('\t', 3);
				saved[parts[0]] = parts[1] == "int" ? int.Parse(parts[2]) : parts[2];
			}
		}
	}

	public static class Application
	{
		public static string loadedLevelName;
		/// <summary>The level that LoadLevel queued; the host loads it at the end of the frame.</summary>
		public static string levelToLoad;
		public static bool quitRequested;

		public static void LoadLevel(string name) { levelToLoad = name; }
		public static void OpenURL(string url) { Debug.Log("open URL " + url); }
		public static void Quit() { quitRequested = true; }
	}

	public enum AndroidActivityIndicatorStyle { Large }

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator() { Debug.Log("spinner started"); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		// Editor drawing: nothing to do outside the editor.
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator LayerMask(int mask) { return new LayerMask { value = mask }; }
	}

	public class Collider : Component { }

	/// <summary>A box round its transform's position, not turned.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast(origin, direction, out hitInfo, maxDistance, -1);
		}

		/// <summary>The nearest box of an active object on a layer in the mask; a box that holds the origin is not hit.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			Vector3 ray = direction.normalized;
			foreach (GameObject item in GameObject.scene.Where(g => g.active && (layerMask & (1 << g.layer)) != 0))
			{
				foreach (BoxCollider box in item.components.OfType<BoxCollider>())
				{
					float distance = Enter(origin - (item.transform.position + box.center), ray, box.size * 0.5f, maxDistance);
					if (distance < hitInfo.distance) hitInfo = new RaycastHit { collider = box, distance = distance };
				}
			}
			return hitInfo.collider != null;
		}

		// Where the ray enters the box centred on the origin of its coordinates (slab test), or MaxValue.
		static float Enter(Vector3 start, Vector3 ray, Vector3 half, float maxDistance)
		{
			float[] o = { start.x, start.y, start.z }, d = { ray.x, ray.y, ray.z }, h = { half.x, half.y, half.z };
			float near = 0, far = maxDistance;
			bool inside = true;
			for (int axis = 0; axis < 3; axis++)
			{
				inside &= Math.Abs(o[axis]) <= h[axis];
				if (d[axis] == 0)
				{
					if (Math.Abs(o[axis]) > h[axis]) return float.MaxValue;
					continue;
				}
				float t1 = (-h[axis] - o[axis]) / d[axis], t2 = (h[axis] - o[axis]) / d[axis];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return inside || near > far ? float.MaxValue : near;
		}
	}
}
