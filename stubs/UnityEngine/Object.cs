// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour): only what the game's scripts, the example and the tests call. Not Unity's code.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class HideInInspector : System.Attribute {}

	public class SerializeField : System.Attribute {}

	public class Object {

		public string name = "";

		internal bool destroyed;

		static bool alive(Object o){ return !(o is null) && !o.destroyed; }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b){
			if(b is null) return !alive(a);
			if(a is null) return !alive(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b){ return !(a == b); }

		public static implicit operator bool(Object o){ return alive(o); }

		public override bool Equals(object o){ return ReferenceEquals(this, o); }

		public override int GetHashCode(){ return base.GetHashCode(); }

		internal Object shallow_copy(){ return (Object)MemberwiseClone(); }

		public static void Destroy(Object obj){ Destroy(obj, 0); }

		// Goes at the end of the frame in which t seconds of game time have passed.
		public static void Destroy(Object obj, float t){ Engine.to_destroy.Add((obj, Engine.now + t)); }

		/// <summary>
		/// Casts to GameObject, so a Component original throws InvalidCastException in this stub,
		/// unlike Unity, which clones that component's object and returns the copied component.
		/// </summary>
		public static Object Instantiate(Object original){
			Transform t = ((GameObject)original).transform;
			return Engine.clone((GameObject)original, t.position, t.rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
			return Engine.clone((GameObject)original, position, rotation);
		}

		public static Object FindObjectOfType(System.Type type){
			Object[] found = FindObjectsOfType(type);
			return found.Length > 0 ? found[0] : null;
		}

		// The array is of the asked type, so a caller may cast it to that type's array.
		public static Object[] FindObjectsOfType(System.Type type){
			// Only components are gathered, so asking for GameObject gives an empty array in this
			// stub, unlike Unity, which returns the active game objects.
			List<Component> found = new List<Component>();
			foreach(GameObject go in Engine.objects.ToArray())
				if(go.activeInHierarchy) found.AddRange(go.components.FindAll(type.IsInstanceOfType));
			System.Array array = System.Array.CreateInstance(type, found.Count);
			for(int i = 0; i < found.Count; i++) array.SetValue(found[i], i);
			return (Object[])array;
		}
	}

	public class GameObject : Object {

		public string tag = "Untagged";

		public Transform transform;

		internal List<Component> components = new List<Component>();

		internal bool active_self = true;

		// Given RectTransform, the object's transform is a RectTransform, as for UI objects.
		public GameObject(string name, params System.Type[] types){
			this.name = name;
			transform = System.Array.IndexOf(types, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			attach(transform);
			Engine.objects.Add(this);
			foreach(System.Type type in types)
				if(type != typeof(RectTransform)) AddComponent(type);
		}

		internal void attach(Component c){
			c.game_object = this;
			components.Add(c);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active_self; } }

		public bool activeInHierarchy {
			get { return active_self && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value){
			bool was_active = activeInHierarchy;
			active_self = value;
			if(activeInHierarchy != was_active) Engine.activation_changed(this);
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component GetComponent(System.Type type){ return components.Find(type.IsInstanceOfType); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(System.Type type){
			Component c = (Component)System.Activator.CreateInstance(type);
			attach(c);
			if(c is MonoBehaviour mb) Engine.refresh(mb);
			return c;
		}

		public void SendMessage(string method_name){ SendMessage(method_name, null, SendMessageOptions.RequireReceiver); }

		public void SendMessage(string method_name, object value){ SendMessage(method_name, value, SendMessageOptions.RequireReceiver); }

		public void SendMessage(string method_name, SendMessageOptions options){ SendMessage(method_name, null, options); }

		// Calls every method of that name, public or not, on every script of an active object.
		public void SendMessage(string method_name, object value, SendMessageOptions options){
			if(!activeInHierarchy) return;
			bool received = false;
			foreach(Component c in components.ToArray())
				if(c is MonoBehaviour) received |= Engine.call(c, method_name, value);
			if(!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method_name + " has no receiver!");
		}

		/// <summary>
		/// Matches the object's own name only, so a "parent/child" path finds nothing in this stub,
		/// unlike Unity, where Find accepts such paths.
		/// </summary>
		public static GameObject Find(string name){
			return Engine.objects.Find(go => go.name == name && go.activeInHierarchy);
		}

		/// <summary>
		/// Any tag string is accepted and an unknown one gives null in this stub, unlike Unity,
		/// which throws for a tag that is not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag){
			return Engine.objects.Find(go => go.tag == tag && go.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag){
			return Engine.objects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object {

		internal GameObject game_object;

		public GameObject gameObject { get { return game_object; } }

		public Transform transform { get { return game_object.transform; } }

		public string tag { get { return game_object.tag; } set { game_object.tag = value; } }

		public bool CompareTag(string tag){ return game_object.tag == tag; }

		public T GetComponent<T>() where T : Component { return game_object.GetComponent<T>(); }

		public void SendMessage(string method_name){ game_object.SendMessage(method_name); }

		public void SendMessage(string method_name, object value){ game_object.SendMessage(method_name, value); }

		public void SendMessage(string method_name, SendMessageOptions options){ game_object.SendMessage(method_name, options); }
	}

	public class Behaviour : Component {

		bool is_enabled = true;

		public bool enabled {
			get { return is_enabled; }
			set {
				if(is_enabled == value) return;
				is_enabled = value;
				if(this is MonoBehaviour mb) Engine.refresh(mb);
			}
		}
	}

	public class MonoBehaviour : Behaviour {

		// awoken: Awake has run; live: OnEnable has run and OnDisable not since; started: Start has run.
		internal bool awoken, live, started;

		public Coroutine StartCoroutine(IEnumerator routine){
			Coroutine c = new Coroutine { routine = routine, owner = this };
			Engine.coroutines.Add(c);
			c.advance();
			return c;
		}

		public Coroutine StartCoroutine(string method_name){
			return StartCoroutine((IEnumerator)Engine.method(GetType(), method_name, 0).Invoke(this, null));
		}

		public void StopCoroutine(Coroutine routine){ routine.done = true; }

		// Fires after that much game time, whether or not this script is enabled.
		public void Invoke(string method_name, float time){ Engine.invokes.Add((this, method_name, Engine.now + time)); }
	}

	public class Coroutine {

		internal IEnumerator routine;

		internal MonoBehaviour owner;

		internal bool done;

		internal double wake_time;

		internal int wake_frame;

		internal void advance(){
			try {
				done = !routine.MoveNext();
			} catch(System.Exception e){
				done = true;
				Debug.LogError(e);
			}
			// Only WaitForSeconds delays past the next frame; any other yielded value, a Coroutine
			// included, resumes on the next frame in this stub, unlike Unity, which waits for a
			// yielded coroutine to finish.
			WaitForSeconds wait = done ? null : routine.Current as WaitForSeconds;
			wake_frame = Engine.frame_count + 1;
			wake_time = Engine.now + (wait is null ? 0 : wait.seconds);
		}
	}

	public class WaitForSeconds {

		internal float seconds;

		public WaitForSeconds(float seconds){ this.seconds = seconds; }
	}
}
