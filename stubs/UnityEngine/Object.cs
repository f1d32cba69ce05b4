// Stand-in for the Unity engine: objects, components and behaviours of the loaded scene.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>Copies the original's whole object into the scene at that place.</summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			GameObject copy = new GameObject(source.name + "(Clone)", false);
			copy.components.Clear();
			foreach (Component c in source.components)
				copy.components.Add(c.CopyTo(copy));
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			PlayerLoop.scene.Add(copy);
			if (original is GameObject) return copy as T;
			return copy.components[source.components.IndexOf((Component)(Object)original)] as T;
		}

		/// <summary>The object is gone at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			PlayerLoop.destroyed.Add(obj);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		/// <summary>Calls the named method, private ones too, on each MonoBehaviour of the object.</summary>
		public void SendMessage(string methodName)
		{
			foreach (Component c in gameObject.components.ToArray())
				if (c is MonoBehaviour) ((MonoBehaviour)c).Call(methodName);
		}

		internal virtual Component CopyTo(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal void Call(string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method == null) return;
			try { method.Invoke(this, null); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
		}

		internal override Component CopyTo(GameObject owner)
		{
			MonoBehaviour copy = (MonoBehaviour)base.CopyTo(owner);
			copy.started = false;
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		/// <summary>A new object in the loaded scene, with a Transform and the given components.</summary>
		public GameObject(string name, params Type[] parts) : this(name, true, parts) { }

		internal GameObject(string name, bool inScene, params Type[] parts)
		{
			this.name = name;
			if (inScene) PlayerLoop.scene.Add(this);
			AddComponent(typeof(Transform));
			foreach (Type type in parts) AddComponent(type);
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T) return (T)c;
			return null;
		}

		/// <summary>The first object of that name in the loaded scene, or null.</summary>
		public static GameObject Find(string name)
		{
			return PlayerLoop.scene.Find(o => o.name == name);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
	}
}
