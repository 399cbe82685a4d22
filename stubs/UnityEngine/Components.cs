// Stand-in for the Unity engine: the built-in components the game's scripts use. Nothing is simulated,
// rendered or heard; each keeps the state the scripts set and read back.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;

		// A force acts over one physics step on a body of mass 1.
		public void AddForce(Vector2 force)
		{
			if (!isKinematic) velocity += force * Time.fixedDeltaTime;
		}
	}

	public class Collider : Component {}

	public class Collider2D : Behaviour {}

	public class BoxCollider2D : Collider2D {}

	public class Collision2D
	{
		public Collision2D(GameObject other) { gameObject = other; }

		public GameObject gameObject { get; private set; }
	}

	public static class Physics2D
	{
		internal static readonly HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();

		public static void IgnoreCollision(Collider2D collider1, Collider2D collider2)
		{
			ignored.Add((collider1, collider2));
			ignored.Add((collider2, collider1));
		}

		public static bool GetIgnoreCollision(Collider2D collider1, Collider2D collider2) { return ignored.Contains((collider1, collider2)); }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		readonly Dictionary<int, float> layerWeights = new Dictionary<int, float>();

		T Get<T>(string name) { return parameters.TryGetValue(name, out var value) ? (T)value : default(T); }

		public bool GetBool(string name) { return Get<bool>(name); }
		public int GetInteger(string name) { return Get<int>(name); }
		public float GetFloat(string name) { return Get<float>(name); }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public float GetLayerWeight(int layerIndex) { return layerWeights.TryGetValue(layerIndex, out var weight) ? weight : 0f; }
		public void SetLayerWeight(int layerIndex, float weight) { layerWeights[layerIndex] = weight; }
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	// Playing lasts the clip's length in game time, unless looped or stopped.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool playOnAwake = true;

		bool playing;
		double startTime;

		public bool isPlaying { get { return playing && clip != null && (loop || Engine.time < startTime + clip.length); } }

		public void Play() { playing = true; startTime = Engine.time; }
		public void Stop() { playing = false; }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public float aspect = 4f / 3f;

		// The first enabled camera tagged MainCamera.
		public static Camera main
		{
			get { return Engine.objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}

		// Orthographic: (0, 0) is the bottom left of the view, (1, 1) the top right.
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			var p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(p.x / (2f * orthographicSize * aspect) + 0.5f, p.y / (2f * orthographicSize) + 0.5f, p.z);
		}
	}

	public class LineRenderer : Component
	{
		readonly Vector3[] positions = new Vector3[2];

		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		public Vector3 GetPosition(int index) { return positions[index]; }
	}

	public class Texture2D : Object
	{
		public Texture2D(int width, int height) {}
	}

	public class Sprite : Object
	{
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite(); }
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class Canvas : Behaviour {}

	public class CanvasRenderer : Component
	{
		[SerializeField] float alpha = 1f;

		public void SetAlpha(float value) { alpha = value; }
		public float GetAlpha() { return alpha; }
	}
}
