// Stand-in for the Unity engine: UnityEngine.Events and the UnityEngine.UI controls the game's views use.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void Invoke() { foreach (var call in listeners.ToArray()) call(); }
	}

	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
		public void Invoke(T0 arg0) { foreach (var call in listeners.ToArray()) call(arg0); }
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Button : MonoBehaviour
	{
		public UnityEvent onClick { get; } = new UnityEvent();
	}

	// Setting a value that differs fires onValueChanged.
	public class Slider : MonoBehaviour
	{
		public float minValue;
		public float maxValue = 1f;
		public RectTransform fillRect;
		[SerializeField] float current;

		public UnityEvent<float> onValueChanged { get; } = new UnityEvent<float>();

		public float value
		{
			get { return current; }
			set
			{
				var clamped = Mathf.Clamp(value, minValue, maxValue);
				if (clamped == current) return;
				current = clamped;
				onValueChanged.Invoke(clamped);
			}
		}

		public float normalizedValue
		{
			get { return maxValue == minValue ? 0f : (value - minValue) / (maxValue - minValue); }
			set { this.value = minValue + Mathf.Clamp(value, 0f, 1f) * (maxValue - minValue); }
		}
	}

	public class Toggle : MonoBehaviour
	{
		[SerializeField] bool on;

		public UnityEvent<bool> onValueChanged { get; } = new UnityEvent<bool>();

		public bool isOn
		{
			get { return on; }
			set
			{
				if (value == on) return;
				on = value;
				onValueChanged.Invoke(value);
			}
		}
	}

	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;

		public CanvasRenderer canvasRenderer
		{
			get { return GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>(); }
		}
	}

	public class Text : Graphic
	{
		public string text = string.Empty;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}
}
