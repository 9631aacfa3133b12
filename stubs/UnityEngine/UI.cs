// A plain stand-in for Unity's UI, not Unity: images and buttons.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI {

	public class Image : Component {

		public Color color = new Color (1, 1, 1);
	}

	public class Button : Component {

		public ButtonClickedEvent onClick = new ButtonClickedEvent ();

		public class ButtonClickedEvent {

			readonly List<Action> listeners = new List<Action> ();

			public void AddListener (Action call) {
				listeners.Add (call);
			}

			public void RemoveAllListeners () {
				listeners.Clear ();
			}

			// A click: each listener that is there when it starts is called.
			public void Invoke () {
				foreach (Action call in listeners.ToArray ()) call ();
			}
		}
	}
}
