// Stand-in for the Unity engine's UI (not Unity's code): texts, sliders and buttons whose onClick
// the scene wires to the methods a player's click would call.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Slider : Behaviour
	{
		public float value;
	}

	public class Button : Behaviour
	{
		public ButtonClickedEvent onClick = new ButtonClickedEvent ();

		public class ButtonClickedEvent
		{
			readonly List<Action> listeners = new List<Action> ();

			public void AddListener (Action call) { listeners.Add (call); }

			public void Invoke ()
			{
				foreach (Action call in listeners)
					try {
						call ();
					} catch (Exception e) {
						Engine.Report (call.Method.DeclaringType.Name, call.Method.Name, e);
					}
			}
		}
	}
}
