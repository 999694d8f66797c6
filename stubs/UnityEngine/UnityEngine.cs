// A plain stand-in for the Unity engine: only the members that this project calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable 660, 661

namespace UnityEngine {

	public class Object {
		internal bool destroyed;

		public static void Destroy (Object obj) {
			if (obj is GameObject g && GameObject.all.Remove (g)) g.parts.ForEach (Destroy);
			// Destruction takes effect at once in this stub, unlike Unity, which destroys the
			// object at the end of the current frame.
			if (obj) obj.destroyed = true;
		}

		public static void DontDestroyOnLoad (GameObject target) { target.kept = true; }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static bool operator == (Object a, Object b) { return a ? ReferenceEquals (a, b) : !b; }
		public static implicit operator bool (Object obj) { return !ReferenceEquals (obj, null) && !obj.destroyed; }

		internal static void Call (object target, string name, params object[] args) {
			target.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (target, args);
		}
	}

	public class GameObject : Object {
		public static List<GameObject> all = new ();
		internal List<Component> parts = new ();
		internal bool kept;
		public string tag;
		public bool activeSelf = true;
		public Transform transform;

		public GameObject () {
			all.Add (this);
			transform = AddComponent<Transform> ();
		}

		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public void SetActive (bool value) { activeSelf = value; }
		public T GetComponent<T> () { return parts.OfType<T> ().FirstOrDefault (); }
		/// <summary>
		/// An undefined tag gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag (string tag) { return all.FirstOrDefault (g => g.activeSelf && g.tag == tag); }
		public void SendMessage (string name, params object[] args) { foreach (Component part in parts) Call (part, name, args); }

		public T AddComponent<T> () where T : Component, new() {
			T part = new T ();
			part.gameObject = this;
			parts.Add (part);
			Call (part, "Awake");
			return part;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class MonoBehaviour : Component { internal bool started; }
	public class Transform : Component { public Transform parent; }
	public class Collider : Component { }

	public class AudioSource : Component {
		public bool isPlaying;
		public void Play () { isPlaying = true; }
	}

	public class Animator : Component {
		public Dictionary<string, float> values = new ();
		public void SetBool (string name, bool value) { values[name] = value ? 1 : 0; }
		public bool GetBool (string name) { return values.GetValueOrDefault (name) != 0; }
		public void SetFloat (string name, float value) { values[name] = value; }
	}

	public class NavMeshAgent : Component {
		public float speed = 3.5f;
		public Vector3 destination, velocity;
		public void SetDestination (Vector3 target) {
			float scale = target.magnitude > 0 ? speed / target.magnitude : 0;
			destination = target;
			velocity = new Vector3 (target.x * scale, target.y * scale, target.z * scale);
		}
		public void Stop () { velocity = new Vector3 (); }
	}

	public class Camera : Component {
		public static Camera main;
		public Camera () { main = this; }
		/// <summary>
		/// The point maps straight to (x, 10, y) with no camera projection, unlike Unity.
		/// </summary>
		public Ray ScreenPointToRay (Vector3 point) { return new Ray { origin = new Vector3 (point.x, 10, point.y) }; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude { get { return MathF.Sqrt (x * x + y * y + z * z); } }
	}

	public struct Ray { public Vector3 origin; }
	public struct RaycastHit { public Vector3 point; }

	public static class Physics {
		public static bool Raycast (Ray ray, out RaycastHit hit) {
			hit.point = new Vector3 (ray.origin.x, 0, ray.origin.z);
			// The ray always hits the ground at height 0, while Unity returns false when nothing
			// is hit.
			return true;
		}
	}

	public enum KeyCode { None, Mouse0 }

	public static class Input {
		public static KeyCode down;
		public static Vector3 mousePosition;
		public static bool GetKeyDown (KeyCode key) { return key == down; }
	}

	public static class Time { public static float deltaTime; }

	public static class Application {
		public static Action[] scenes;
		public static bool quit;
		public static int loadedLevel;
		public static int levelCount { get { return scenes.Length; } }
		public static void Quit () { quit = true; }

		public static void LoadLevel (int level) {
			foreach (GameObject g in GameObject.all.ToArray ()) if (!g.kept) Object.Destroy (g);
			loadedLevel = level;
			scenes[level] ();
		}

		public static void Frame (float seconds) {
			Time.deltaTime = seconds;
			foreach (GameObject g in GameObject.all.ToArray ()) {
				foreach (MonoBehaviour part in g.parts.OfType<MonoBehaviour> ()) {
					if (!g || !g.activeSelf) break;
					if (!part.started) Object.Call (part, "Start");
					part.started = true;
					Object.Call (part, "Update");
				}
			}
			Input.down = KeyCode.None;
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component { public string text; }
}
