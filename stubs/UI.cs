// Stand-in for Unity's UnityEngine.UI controls: only the values that src/ and the example read and
// set. Nothing is drawn; the example's `show` prints them.
using System;

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Button : Component
	{
		public bool interactable = true;
	}

	public class Toggle : Component
	{
		public bool isOn;
	}

	public class Slider : Component
	{
		public float value;
	}

	public class Scrollbar : Component
	{
		float position;

		/// <summary>Kept within 0..1.</summary>
		public float value
		{
			get => position;
			set => position = Math.Clamp(value, 0f, 1f);
		}
	}
}
