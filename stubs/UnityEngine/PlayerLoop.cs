// Stand-in for the Unity engine's player loop, driven by the host (the example and the tests):
// scenes are built in code by the builder registered under their name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Object> destroyed = new List<Object>();
		internal static string pending;

		public static string loadedScene { get; private set; }
		public static IEnumerable<GameObject> objects { get { return scene; } }
		public static bool quit { get; internal set; }

		public static void Register(string name, Action build) { builders[name] = build; }

		/// <summary>Unloads the scene's objects and builds the named scene.</summary>
		public static void Load(string name)
		{
			scene.Clear();
			destroyed.Clear();
			pending = null;
			quit = false;
			loadedScene = name;
			builders[name]();
		}

		/// <summary>An object kept outside the scene, such as a prefab.</summary>
		public static GameObject Prefab(string name, params Type[] parts)
		{
			return new GameObject(name, false, parts);
		}

		/// <summary>Start on new behaviours, Update on all, then the bodies move, then the destroys and
		/// a pending scene load happen.</summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject o in scene)
				foreach (Component c in o.components)
					if (c is MonoBehaviour) behaviours.Add((MonoBehaviour)c);
			foreach (MonoBehaviour b in behaviours)
				if (!b.started)
				{
					b.started = true;
					b.Call("Start");
				}
			foreach (MonoBehaviour b in behaviours)
				b.Call("Update");
			foreach (GameObject o in scene)
			{
				Rigidbody2D body = o.rigidbody2D;
				if (body == null || body.isKinematic) continue;
				o.transform.position.x += body.velocity.x * deltaTime;
				o.transform.position.y += body.velocity.y * deltaTime;
			}
			scene.RemoveAll(o => destroyed.Contains(o));
			destroyed.Clear();
			Input.EndFrame();
			if (pending != null) Load(pending);
		}
	}
}
