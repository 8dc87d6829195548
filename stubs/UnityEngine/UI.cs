// Stand-in for the Unity engine: the UI components (Text, Image, Button) and EventTrigger; they keep their state.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
		/// <summary>
		/// Sets the alpha at once and ignores the duration. Unity fades the renderer's alpha over
		/// time and leaves color unchanged.
		/// </summary>
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { color.a = alpha; }
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent
		{
			readonly List<Action> oyentes = new List<Action>();
			public void AddListener(Action call) { oyentes.Add(call); }
			public void RemoveListener(Action call) { oyentes.Remove(call); }
			public void Invoke() { foreach (Action a in oyentes.ToArray()) a(); }
		}
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
}

namespace UnityEngine.EventSystems
{
	public class EventTrigger : MonoBehaviour { }
}
