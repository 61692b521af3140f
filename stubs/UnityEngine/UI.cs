// Stand-in of the engine's UI (UnityEngine.UI): texts, images, buttons, input fields, dropdowns and
// sliders, keeping their state; the host presses, types and selects for the user.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		readonly List<Action> calls = new List<Action>();
		public void AddListener(Action call) => calls.Add(call);
		public void Invoke() { foreach (var c in calls.ToArray()) c(); }
	}

	public class UnityEvent<T>
	{
		readonly List<Action<T>> calls = new List<Action<T>>();
		public void AddListener(Action<T> call) => calls.Add(call);
		public void Invoke(T value) { foreach (var c in calls.ToArray()) c(value); }
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public CanvasRenderer canvasRenderer { get; } = new CanvasRenderer();
		/// <summary>Fades at once: the alpha is what the fade ends on.</summary>
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => canvasRenderer.SetAlpha(alpha);
	}

	public class CanvasRenderer
	{
		public float alpha { get; private set; } = 1f;
		public void SetAlpha(float value) => alpha = value;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class InputField : Selectable
	{
		public class OnChangeEvent : UnityEvent<string> { }
		public OnChangeEvent onValueChanged = new OnChangeEvent();
		string text_ = "";
		/// <summary>Setting the text fires the value-changed handlers when it changes.</summary>
		public string text
		{
			get => text_;
			set { value ??= ""; if (value == text_) return; text_ = value; onValueChanged.Invoke(value); }
		}
	}

	public class Slider : Selectable
	{
		public float minValue, maxValue = 1f;
		float value_;
		public float value { get => value_; set => value_ = Math.Clamp(value, minValue, maxValue); }
	}

	public class Dropdown : Selectable
	{
		public class OptionData
		{
			public string text;
			public OptionData(string text) { this.text = text; }
		}
		public List<OptionData> options = new List<OptionData>();
		/// <summary>The Text that shows the chosen option.</summary>
		public Text captionText;
		int value_;
		/// <summary>Kept within the options; the caption follows it.</summary>
		public int value
		{
			get => value_;
			set
			{
				value_ = Math.Max(0, Math.Min(value, options.Count - 1));
				if (captionText != null) captionText.text = options.Count == 0 ? "" : options[value_].text;
			}
		}
	}
}
