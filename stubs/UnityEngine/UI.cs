// Stand-in for Unity's UI (Text, Image, Button), its events and the event system's namespace.
using System.Collections.Generic;

namespace UnityEngine.Events {

	public delegate void UnityAction();

	public class UnityEvent {

		List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call){ listeners.Add(call); }

		public void RemoveListener(UnityAction call){ listeners.Remove(call); }

		public void Invoke(){
			foreach(UnityAction call in listeners.ToArray()) call();
		}
	}
}

namespace UnityEngine.EventSystems {

	/// <summary>
	/// An empty body: unlike Unity's, this event system routes no input to the UI.
	/// </summary>
	public class EventSystem : MonoBehaviour {}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {

		public string text = "";
	}

	public class Image : Behaviour {

		public Color color = Color.white;

		public Sprite sprite;
	}

	public class Button : Behaviour {

		public UnityEngine.Events.UnityEvent onClick = new UnityEngine.Events.UnityEvent();
	}
}
