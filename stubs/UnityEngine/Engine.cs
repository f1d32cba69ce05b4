// Stand-in for the Unity engine: screen, camera, input, ray casts, stored preferences and the
// application, as seen by the game's scripts; the host sets what a device would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }

		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	/// <summary>Orthographic, half-height 5 world units, centred on the origin at z -10, looking along +z.</summary>
	public class Camera
	{
		const float halfHeight = 5, z = -10;
		static float halfWidth { get { return halfHeight * Screen.width / Screen.height; } }

		public static Camera main { get; } = new Camera();

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return new Vector3((p.x / Screen.width * 2 - 1) * halfWidth, (p.y / Screen.height * 2 - 1) * halfHeight, z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			return new Vector3((p.x / halfWidth + 1) / 2 * Screen.width, (p.y / halfHeight + 1) / 2 * Screen.height, p.z - z);
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), new Vector3(0, 0, 1));
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>True when the ray passes through a BoxCollider, a box one world unit on each side
		/// around its object's position; hitInfo holds the nearest.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float nearest = distance;
			foreach (GameObject o in PlayerLoop.scene)
			{
				BoxCollider box = o.GetComponent<BoxCollider>();
				if (box == null || ray.direction.z == 0) continue;
				Vector3 p = o.transform.position;
				float t = (p.z - 0.5f - ray.origin.z) / ray.direction.z;
				if (t < 0 || t > nearest) continue;
				if (Math.Abs(ray.origin.x + ray.direction.x * t - p.x) <= 0.5f && Math.Abs(ray.origin.y + ray.direction.y * t - p.y) <= 0.5f)
				{
					nearest = t;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public enum KeyCode { None, Escape }

	/// <summary>Each press or release holds only for the frame in which the host made it.</summary>
	public static class Input
	{
		static bool down, up;
		static KeyCode key;

		public static Vector3 mousePosition { get; set; }

		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }

		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }

		public static bool GetKeyDown(KeyCode code) { return code == key; }

		public static void Press(Vector3 at) { mousePosition = at; down = true; }

		public static void Release(Vector3 at) { mousePosition = at; up = true; }

		public static void PressKey(KeyCode code) { key = code; }

		internal static void EndFrame()
		{
			down = up = false;
			key = KeyCode.None;
		}
	}

	public static class Resources
	{
		/// <summary>Loads Resources/path.png beside the build; null where there is none.</summary>
		public static T Load<T>(string path) where T : Object
		{
			if (typeof(T) != typeof(Sprite) || !File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png"))) return null;
			return new Sprite { name = path } as T;
		}
	}

	/// <summary>Kept in the host's file between runs, and in memory only without one.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		static string file;

		public static void Open(string path)
		{
			file = path;
			values.Clear();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] pair = line.Split('=');
				values[pair[0]] = int.Parse(pair[1]);
			}
		}

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
			if (file != null) File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
		}

		public static void DeleteAll() { values.Clear(); }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static NetworkReachability internetReachability { get; set; }

		/// <summary>The scene changes at the end of the frame.</summary>
		public static void LoadLevel(string name) { PlayerLoop.pending = name; }

		public static void Quit() { PlayerLoop.quit = true; }

		public static void OpenURL(string url) { Debug.Log("Opening " + url); }
	}
}
