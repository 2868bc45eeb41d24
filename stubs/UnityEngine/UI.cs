// Stand-in for the Unity engine: UI buttons and pointer clicks.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Button : Behaviour
	{
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			List<Action> listeners = new List<Action>();

			public void AddListener(Action call) { listeners.Add(call); }
			/// <summary>
			/// Runs only listeners added in code, unlike Unity, which also calls those set in the
			/// Inspector.
			/// </summary>
			public void Invoke() { foreach (Action call in listeners.ToArray()) call(); }
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IPointerClickHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}
}
