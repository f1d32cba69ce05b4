// Stand-in for the Unity engine: the components and assets that the game's scripts use.
namespace UnityEngine
{
	public class Collider : Component { }

	public class BoxCollider : Collider { }

	/// <summary>A component and nothing more: no collisions are simulated.</summary>
	public class BoxCollider2D : Component { }

	/// <summary>Each frame the engine moves it by velocity × deltaTime unless it is kinematic; no gravity.</summary>
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }

		public void Pause() { isPlaying = false; }
	}

	public class TextMesh : Component
	{
		public string text;
	}
}
