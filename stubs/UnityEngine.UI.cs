// Stand-in for the engine's UI and event system (UnityEngine.UI, UnityEngine.Events): the widgets
// keep their values, and their events call the listeners that the scene or the scripts add.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public class UnityEventBase
	{
		/// <summary>A listener's exception is logged and the others still run, as in the engine.</summary>
		protected static void Run(Action call)
		{
			try
			{
				call();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}
	}

	public class UnityEvent : UnityEventBase
	{
		readonly List<Action> listeners = new List<Action>();
		public void AddListener(Action call) => listeners.Add(call);
		public void Invoke() { foreach (var call in listeners.ToArray()) Run(call); }
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		readonly List<Action<T0>> listeners = new List<Action<T0>>();
		public void AddListener(Action<T0> call) => listeners.Add(call);
		public void Invoke(T0 arg) { foreach (var call in listeners.ToArray()) Run(() => call(arg)); }
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Button : MonoBehaviour
	{
		public UnityEvent onClick = new UnityEvent();
	}

	/// <summary>When the text changes, textComponent shows it and onValueChanged runs.</summary>
	public class InputField : MonoBehaviour
	{
		string value = "";
		public Text textComponent;
		public UnityEvent<string> onValueChanged = new UnityEvent<string>();

		public string text
		{
			get => value;
			set
			{
				if (this.value == value)
					return;
				this.value = value;
				if (textComponent != null)
					textComponent.text = value;
				onValueChanged.Invoke(value);
			}
		}
	}

	/// <summary>onValueChanged runs when the value changes.</summary>
	public class Slider : MonoBehaviour
	{
		float number;
		public UnityEvent<float> onValueChanged = new UnityEvent<float>();

		public float value
		{
			get => number;
			set
			{
				if (number == value)
					return;
				number = value;
				onValueChanged.Invoke(value);
			}
		}
	}
}
