// Stand-in for Unity's services and plain components: PlayerPrefs (kept in a file), Screen,
// RenderSettings, Camera, Light, art placeholders, AudioSource (the sound device's stand-in prints
// each clip's name) and a physics query against box colliders (no simulation).
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public static class PlayerPrefs {

		// The stand-in's own setting: where the values are kept between starts.
		public static string path = "playerprefs.txt";

		static Dictionary<string, string> values;

		static Dictionary<string, string> all {
			get {
				if(values == null){
					values = new Dictionary<string, string>();
					if(File.Exists(path))
						foreach(string line in File.ReadAllLines(path)){
							string[] pair = line.Split('\t', 2);
							values[pair[0]] = pair[1];
						}
				}
				return values;
			}
		}

		static void set(string key, string value){
			all[key] = value;
			List<string> lines = new List<string>();
			// Each set rewrites the whole file at once, where Unity's PlayerPrefs writes to disk
			// on Save or on quit.
			foreach(KeyValuePair<string, string> pair in all) lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(path, lines);
		}

		public static bool HasKey(string key){ return all.ContainsKey(key); }

		public static int GetInt(string key, int default_value = 0){
			return all.TryGetValue(key, out string v) && v.StartsWith("i") ? int.Parse(v.Substring(1)) : default_value;
		}

		public static void SetInt(string key, int value){ set(key, "i" + value); }

		public static string GetString(string key, string default_value = ""){
			return all.TryGetValue(key, out string v) && v.StartsWith("s") ? v.Substring(1) : default_value;
		}

		public static void SetString(string key, string value){ set(key, "s" + value); }

		public static void DeleteAll(){
			values = new Dictionary<string, string>();
			File.Delete(path);
		}
	}

	public enum ScreenOrientation { LandscapeLeft }

	public static class SleepTimeout {

		public const int NeverSleep = -1;
	}

	public static class Screen {

		public static int sleepTimeout;

		public static ScreenOrientation orientation;
	}

	public static class RenderSettings {

		public static Material skybox;

		public static Color ambientLight, fogColor;

		public static float fogDensity;
	}

	public class Camera : Behaviour {

		// The camera of the object tagged MainCamera.
		public static Camera main {
			get {
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}
	}

	public class Light : Behaviour {

		public Color color = Color.white;
	}

	// Art placeholders: blank, with a name.
	public class Material : Object {}

	public class Sprite : Object {}

	public class GUISkin : Object {}

	public class AudioClip : Object {}

	public class Animation : Behaviour {}

	public class GUITexture : Behaviour {

		public Color color = Color.white;
	}

	public class AudioSource : Behaviour {

		/// <summary>
		/// Plays nothing: unlike Unity's, this only writes "sound: " and the clip's name to
		/// standard output, which the tests count.
		/// </summary>
		public void PlayOneShot(AudioClip clip){ System.Console.WriteLine("sound: " + clip.name); }
	}

	public class Collider : Component {}

	public class BoxCollider : Collider {

		public Vector3 center;

		public Vector3 size = new Vector3(1, 1, 1);

		// Where the ray first meets the box, ignoring the box's rotation.
		internal bool intersect(Vector3 origin, Vector3 direction, out float distance){
			Vector3 scale = transform.lossy_scale;
			Vector3 middle = transform.position + Vector3.Scale(center, scale);
			Vector3 half = Vector3.Scale(size, scale) * 0.5f;
			float near = 0, far = float.MaxValue;
			distance = 0;
			for(int i = 0; i < 3; i++){
				float low = middle[i] - Mathf.Abs(half[i]), high = middle[i] + Mathf.Abs(half[i]);
				if(Mathf.Abs(direction[i]) < 1e-8f){
					if(origin[i] < low || origin[i] > high) return false;
					continue;
				}
				float t1 = (low - origin[i]) / direction[i], t2 = (high - origin[i]) / direction[i];
				near = System.Math.Max(near, System.Math.Min(t1, t2));
				far = System.Math.Min(far, System.Math.Max(t1, t2));
				if(near > far) return false;
			}
			distance = near;
			return true;
		}
	}

	public class Collision {

		public GameObject gameObject;

		public Collision(GameObject other){ gameObject = other; }
	}

	public struct RaycastHit {

		public Vector3 point;

		public Collider collider;
	}

	public static class Physics {

		// The nearest box collider of an active object that the ray meets.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit_info){
			hit_info = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = float.MaxValue;
			// Only box colliders are tested, and because near starts at 0, a ray that begins
			// inside a box hits it at distance 0, where Unity's Raycast ignores a collider the ray
			// starts in.
			foreach(BoxCollider box in Object.FindObjectsOfType(typeof(BoxCollider)))
				if(box.intersect(origin, d, out float distance) && distance < best){
					best = distance;
					hit_info.collider = box;
					hit_info.point = origin + d * distance;
				}
			return !(hit_info.collider is null);
		}
	}
}
