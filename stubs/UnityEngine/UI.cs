// Stand-in for Unity's UI (UnityEngine.UI): texts, sliders, buttons and images, each visible
// change logged.
using System;
using System.Globalization;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		string shown = "";

		public string text
		{
			get => shown;
			set => EngineLoop.Change(ref shown, value, gameObject.name + " text \"" + value + "\"");
		}
	}

	public class Image : Behaviour
	{
	}

	public class Button : Behaviour
	{
		bool on = true;

		public bool interactable
		{
			get => on;
			set => EngineLoop.Change(ref on, value, gameObject.name + (value ? " interactable" : " not interactable"));
		}
	}

	/// <summary>Value clamped to minValue..maxValue; onValueChanged hears each change.</summary>
	public class Slider : Behaviour
	{
		float current;
		public float minValue;
		public float maxValue = 1;
		/// <summary>
		/// A plain delegate here, set directly, where Unity's Slider exposes a SliderEvent that
		/// listeners join through AddListener.
		/// </summary>
		public Action<float> onValueChanged;

		public float value
		{
			get => current;
			set
			{
				var v = Math.Clamp(value, minValue, maxValue);
				if (v == current)
					return;
				if (v.ToString("0.0", CultureInfo.InvariantCulture) != current.ToString("0.0", CultureInfo.InvariantCulture))
					EngineLoop.Print(gameObject.name + " slider " + v.ToString("0.0", CultureInfo.InvariantCulture));
				current = v;
				onValueChanged?.Invoke(v);
			}
		}
	}
}
