// Stand-in for the Unity player: the scene list, the object lifecycle, frames, coroutines, Invoke,
// Destroy and Instantiate, and the Time, Application and Debug classes. Engine is the stand-in's
// own class: the example registers its scene builders in it and runs frames with it.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {

		public static Dictionary<int, System.Action> scenes = new Dictionary<int, System.Action>();

		internal static int frame_count;

		internal static double now;

		internal static List<GameObject> objects = new List<GameObject>();

		internal static List<Coroutine> coroutines = new List<Coroutine>();

		internal static List<(MonoBehaviour owner, string method, double time)> invokes = new List<(MonoBehaviour, string, double)>();

		internal static List<(Object obj, double time)> to_destroy = new List<(Object, double)>();

		internal static int level_to_load = -1;

		static bool building;

		const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		public static void reset(){
			foreach(GameObject go in objects) go.destroyed = true;
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			to_destroy.Clear();
			scenes.Clear();
			level_to_load = -1;
			now = 0;
			frame_count = 0;
			Time.timeScale = 1;
			Time.deltaTime = 0;
		}

		// Runs frames of 1/60 s until that much real time has passed.
		public static void run(float seconds){
			for(int i = 0; i == 0 || i < seconds * 60 - 0.001f; i++) step(1 / 60f);
		}

		public static void step(float frame_length){
			Time.deltaTime = frame_length * Time.timeScale;
			now += Time.deltaTime;
			frame_count++;
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach(GameObject go in objects.ToArray())
				foreach(Component c in go.components)
					if(c is MonoBehaviour mb) scripts.Add(mb);
			foreach(MonoBehaviour mb in scripts)
				if(running(mb) && !mb.started){
					mb.started = true;
					call(mb, "Start", null);
				}
			foreach(MonoBehaviour mb in scripts)
				if(running(mb) && mb.started) call(mb, "Update", null);
			foreach(Coroutine c in coroutines.ToArray()){
				if(c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) c.done = true;
				if(!c.done && frame_count >= c.wake_frame && now >= c.wake_time) c.advance();
			}
			coroutines.RemoveAll(c => c.done);
			foreach(var invoke in invokes.ToArray())
				if(now >= invoke.time){
					invokes.Remove(invoke);
					if(!invoke.owner.destroyed) call(invoke.owner, invoke.method, null);
				}
			foreach(var item in to_destroy.ToArray())
				if(now >= item.time){
					to_destroy.Remove(item);
					destroy_now(item.obj);
				}
			if(level_to_load >= 0) load_level();
		}

		static bool running(MonoBehaviour mb){
			return !mb.destroyed && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy;
		}

		// Destroys the current scene, builds the next one, then activates and notifies it.
		static void load_level(){
			int index = level_to_load;
			level_to_load = -1;
			foreach(GameObject go in objects.ToArray()) destroy_now(go);
			coroutines.Clear();
			invokes.Clear();
			to_destroy.Clear();
			building = true;
			try {
				scenes[index]();
			} finally {
				building = false;
			}
			Debug.Log("scene " + index + " loaded");
			foreach(GameObject go in objects.ToArray())
				if(go.transform.parent is null) activation_changed(go);
			foreach(GameObject go in objects.ToArray())
				go.SendMessage("OnLevelWasLoaded", index, SendMessageOptions.DontRequireReceiver);
		}

		static void destroy_now(Object obj){
			if(obj is null || obj.destroyed) return;
			obj.destroyed = true;
			if(obj is Component c){
				c.gameObject.components.Remove(c);
				return;
			}
			GameObject go = (GameObject)obj;
			objects.Remove(go);
			foreach(Component part in go.components) part.destroyed = true;
			foreach(Transform child in go.transform.children.ToArray()) destroy_now(child.gameObject);
			if(!(go.transform.parent is null)) go.transform.parent.children.Remove(go.transform);
		}

		internal static void activation_changed(GameObject go){
			if(building) return;
			foreach(Component c in go.components.ToArray())
				if(c is MonoBehaviour mb) refresh(mb);
			foreach(Transform child in go.transform.children.ToArray())
				if(child.gameObject.active_self) activation_changed(child.gameObject);
		}

		// Awake once for a script of an active object, then OnEnable or OnDisable as the script
		// comes to run (enabled, on an active object) or stops.
		internal static void refresh(MonoBehaviour mb){
			if(building) return;
			if(mb.gameObject.activeInHierarchy && !mb.awoken){
				mb.awoken = true;
				call(mb, "Awake", null);
			}
			bool live = mb.gameObject.activeInHierarchy && mb.enabled && !mb.destroyed;
			if(live == mb.live) return;
			mb.live = live;
			call(mb, live ? "OnEnable" : "OnDisable", null);
		}

		public static MethodInfo method(System.Type type, string name, int parameters){
			foreach(MethodInfo m in type.GetMethods(all))
				if(m.Name == name && m.GetParameters().Length == parameters) return m;
			return null;
		}

		// Calls the methods of that name with no or one parameter; an exception is logged, as Unity does.
		internal static bool call(Component target, string name, object value){
			bool found = false;
			foreach(MethodInfo m in target.GetType().GetMethods(all)){
				ParameterInfo[] parameters = m.GetParameters();
				if(m.Name != name || parameters.Length > 1) continue;
				found = true;
				object[] args = null;
				if(parameters.Length == 1){
					System.Type type = parameters[0].ParameterType;
					args = new object[] { value is null && type.IsValueType ? System.Activator.CreateInstance(type) : value };
				}
				try {
					m.Invoke(target, args);
				} catch(TargetInvocationException e){
					Debug.LogError(e.InnerException);
				}
			}
			return found;
		}

		// Clones an object with its children and components; references into the original's own
		// hierarchy are pointed at the clone's, others are kept.
		internal static GameObject clone(GameObject original, Vector3 position, Quaternion rotation){
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = copy_tree(original, null, map);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach(Object part in map.Values)
				if(part is Component c && !(c is Transform))
					for(System.Type type = c.GetType(); type != typeof(Object); type = type.BaseType)
						foreach(FieldInfo field in type.GetFields(all | BindingFlags.DeclaredOnly))
							if(field.Name != "game_object") field.SetValue(c, remap(field.GetValue(c), map));
			activation_changed(copy);
			return copy;
		}

		static GameObject copy_tree(GameObject original, Transform parent, Dictionary<Object, Object> map){
			GameObject copy = new GameObject(original.name, original.transform is RectTransform ? new[] { typeof(RectTransform) } : new System.Type[0]);
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.tag = original.tag;
			copy.active_self = original.active_self;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			foreach(Component c in original.components){
				if(c is Transform) continue;
				Component part = (Component)c.shallow_copy();
				if(part is MonoBehaviour mb) mb.awoken = mb.live = mb.started = false;
				copy.attach(part);
				map[c] = part;
			}
			foreach(Transform child in original.transform.children.ToArray())
				copy_tree(child.gameObject, copy.transform, map);
			return copy;
		}

		static object remap(object value, Dictionary<Object, Object> map){
			if(value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if(!(value is System.Array array)) return value;
			array = (System.Array)array.Clone();
			for(int i = 0; i < array.Length; i++) array.SetValue(remap(array.GetValue(i), map), i);
			return array;
		}
	}

	public static class Time {

		public static float timeScale = 1;

		/// <summary>
		/// A plain field that Engine.step sets each frame in this stub, unlike Unity, where
		/// deltaTime is read-only.
		/// </summary>
		public static float deltaTime;

		public static float time { get { return (float)Engine.now; } }
	}

	/// <summary>
	/// Only two platforms here, unlike Unity's RuntimePlatform, which lists many more.
	/// </summary>
	public enum RuntimePlatform { Android, IPhonePlayer }

	public static class Application {

		/// <summary>
		/// A fixed, writable field set to Android in this stub, unlike Unity, where platform is a
		/// read-only property giving the platform actually running.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;

		// Takes effect at the end of the frame, as in Unity.
		public static void LoadLevel(int index){ Engine.level_to_load = index; }

		/// <summary>
		/// Only prints the address in this stub, unlike Unity, which opens it in the device's
		/// browser or matching app.
		/// </summary>
		public static void OpenURL(string url){ System.Console.WriteLine("open url: " + url); }

		/// <summary>
		/// Only prints, and the program keeps running, unlike Unity, where Quit shuts down a built
		/// player.
		/// </summary>
		public static void Quit(){ System.Console.WriteLine("quit"); }
	}

	public static class Debug {

		public static void Log(object message){ System.Console.WriteLine(message); }

		public static void LogError(object message){ System.Console.WriteLine("Error: " + message); }
	}
}
