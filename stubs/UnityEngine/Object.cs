// Stand-in for the Unity engine: objects, game objects, components and the transform hierarchy,
// only the members the game's scripts, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute {}

	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		static bool IsNull(Object o) { return o is null || o.destroyed; }

		// Engine null: a destroyed object equals null and is false in an if.
		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original)
		{
			var go = original as GameObject ?? (original as Component)?.gameObject;
			if (go is null) return original;
			var map = new Dictionary<Object, Object>();
			var copy = CopyTree(go, null, map);
			copy.name = go.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
			Engine.Awaken(copy);
			return original is Component ? map[original] : copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var copy = Instantiate(original);
			var t = (copy as GameObject)?.transform ?? ((Component)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name) { tag = source.tag, self = source.self };
			if (source.transform is RectTransform) go.AddComponent<RectTransform>();
			go.transform.Attach(parent);
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (var c in source.components.Skip(1))
				map[c] = go.Attach((Component)Activator.CreateInstance(c.GetType()));
			foreach (var child in source.transform.children)
				CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		// Public and [SerializeField] fields are copied; references into the copied tree point at the copies.
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (var type = from.GetType(); type != typeof(Component); type = type.BaseType)
				foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && !typeof(Delegate).IsAssignableFrom(field.FieldType))
						field.SetValue(to, Remap(field.GetValue(from), map));
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return o is not null && map.TryGetValue(o, out var copy) ? copy : value;
			if (value is Array array)
			{
				var result = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (var i = 0; i < array.Length; i++) result.SetValue(Remap(array.GetValue(i), map), i);
				return result;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				var result = (IList)Activator.CreateInstance(value.GetType());
				foreach (var item in list) result.Add(Remap(item, map));
				return result;
			}
			return value;
		}

		public static void Destroy(Object obj)
		{
			if (IsNull(obj)) return;
			if (obj is GameObject go)
			{
				foreach (var child in go.transform.children.ToList()) Destroy(child.gameObject);
				foreach (var c in go.components.Skip(1).ToList()) Destroy(c);
				go.transform.Attach(null);
				go.transform.destroyed = true;
				Engine.objects.Remove(go);
				Engine.kept.Remove(go);
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour mb && mb.awakened) Engine.Call(mb, "OnDestroy");
				c.gameObject.components.Remove(c);
			}
			obj.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			Engine.kept.Add(target as GameObject ?? ((Component)target).gameObject);
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent(typeof(T)) as T).FirstOrDefault(c => c != null);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool self = true;
		internal readonly bool inScene;

		public string tag = "Untagged";

		public GameObject() : this("New Game Object") {}

		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			inScene = Engine.prefabDepth == 0;
			if (inScene) Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return self && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public void SetActive(bool value)
		{
			if (!value) foreach (var b in GetComponentsInChildren<MonoBehaviour>()) b.StopAllCoroutines();
			self = value;
			if (value) Engine.Awaken(this);
		}

		internal Component Attach(Component c)
		{
			c.go = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			if (c is Transform t)
			{
				// A RectTransform takes the place of the plain Transform.
				var old = transform;
				t.go = this;
				t.localPosition = old.localPosition;
				t.localRotation = old.localRotation;
				t.localScale = old.localScale;
				t.children.AddRange(old.children);
				t.children.ForEach(child => child.parentTransform = t);
				if (old.parent is not null) old.parent.children[old.parent.children.IndexOf(old)] = t;
				t.parentTransform = old.parent;
				components[0] = t;
				old.destroyed = true;
				return t;
			}
			Attach(c);
			Engine.Awaken(this);
			return c;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public T GetComponentInChildren<T>() where T : Component { return GetComponentsInChildren<T>().FirstOrDefault(); }

		// The object itself is always searched; inactive children are skipped.
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return components.OfType<T>().Concat(transform.children.Where(c => c.gameObject.self)
				.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (var mb in components.OfType<MonoBehaviour>().ToList()) Engine.Call(mb, methodName, value);
		}
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public Rigidbody2D rigidbody2D { get { return go.rigidbody2D; } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return go.GetComponentsInChildren<T>(); }
		public void SendMessage(string methodName, object value = null) { go.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		[SerializeField] bool isEnabled = true;

		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
	}

	public sealed class Coroutine
	{
		internal IEnumerator routine;
		internal int readyFrame;
		internal double readyTime;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal readonly List<Coroutine> routines = new List<Coroutine>();
		internal bool awakened, started;

		// Runs to the first yield at once.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { routine = routine };
			routines.Add(co);
			Engine.Advance(this, co);
			return co;
		}

		public void StopAllCoroutines() { routines.Clear(); }
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return parentTransform; } }
		public int GetSiblingIndex() { return parent is null ? 0 : parent.children.IndexOf(this); }

		public Vector3 lossyScale { get { return parent is null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return parent is null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition); }
			set { localPosition = parent is null ? value : Vector3.Scale(Quaternion.Inverse(parent.rotation) * (value - parent.position), Vector3.Inverse(parent.lossyScale)); }
		}

		public Quaternion rotation
		{
			get { return parent is null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent is null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 up { get { return rotation * Vector3.up; } }

		internal void Attach(Transform newParent)
		{
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
		}

		// Keeps the world position, rotation and scale.
		public void SetParent(Transform newParent)
		{
			Vector3 p = position, s = lossyScale;
			var r = rotation;
			Attach(newParent);
			position = p;
			rotation = r;
			localScale = parent is null ? s : Vector3.Scale(s, Vector3.Inverse(parent.lossyScale));
		}

		public void SetAsLastSibling()
		{
			if (parent is not null) { parent.children.Remove(this); parent.children.Add(this); }
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			var q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void Translate(Vector3 translation) { position += rotation * translation; }
	}

	public sealed class RectTransform : Transform
	{
		public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
		public Vector2 sizeDelta = new Vector2(100f, 100f);
	}
}
