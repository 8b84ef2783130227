// Stand-in for the Unity engine (namespace UnityEngine), which can't be had here. It draws, plays
// and simulates nothing: it holds only the members that the scripts in src/ call, plus the frame
// loop that the engine runs (Engine.Frame), which the example host drives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SocialPlatforms { }

namespace UnityEngine {

	public static class Engine {
		public static readonly List<GameObject> scene = new List<GameObject> ();

		// Start once before a script's first Update, then Update, on every script of every object
		// in the scene; an object leaves the scene once the time given to Destroy has passed.
		public static void Frame (float step) {
			Time.deltaTime = step;
			var scripts = scene.SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (var s in scripts) {
				if (!s.started) {
					s.started = true;
					s.Call ("Start", null);
				}
			}
			foreach (var s in scripts) {
				if (scene.Contains (s.gameObject)) {
					s.Call ("Update", null);
				}
			}
			Time.time += step;
			scene.RemoveAll (g => g.destroyAt <= Time.time);
		}
	}

	public class Object {
		public string name;

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			// Unlike Unity, which copies the object with its children and calls Awake on the copy,
			// this stub shallow-copies each component with MemberwiseClone, so reference fields
			// such as Animator's table of bools stay shared with the original; Start runs on the
			// copy at its first frame.
			var copy = new GameObject (original.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var c in original.components) {
				var k = (Component) c.MemberwiseClone ();
				k.gameObject = copy;
				if (k is MonoBehaviour m) {
					m.started = false;
				}
				copy.components.Add (k);
			}
			return copy;
		}

		public static void Destroy (GameObject obj, float t) {
			obj.destroyAt = Time.time + t;
		}
	}

	public class GameObject : Object {
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		internal float destroyAt = float.PositiveInfinity;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.scene.Add (this);
		}

		public GUIText guiText { get { return GetComponent<GUIText> (); } }

		public T AddComponent<T> () where T : Component, new () {
			// Unity calls Awake on the new script right away, but this stub calls nothing until
			// Engine.Frame runs Start.
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public static GameObject Find (string name) {
			return Engine.scene.FirstOrDefault (g => g.name == name);
		}

		// Calls that method, private ones too, on every script of the object.
		public void SendMessage (string methodName, object value = null) {
			bool received = false;
			foreach (var c in components.ToList ()) {
				received |= c.Call (methodName, value);
			}
			if (!received) {
				Debug.Log ("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		internal bool Call (string methodName, object value) {
			var method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) {
				return false;
			}
			method.Invoke (this, method.GetParameters ().Length == 0 ? null : new[] { value });
			return true;
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 eulerAngles;
		public Quaternion rotation;

		// Moves in the object's own space: turned about Y, its right is the world's turned alike.
		public void Translate (Vector3 translation) {
			// In Unity eulerAngles and rotation are one rotation, and Translate uses all three
			// axes; in this stub they are separate fields, and only eulerAngles.y turns the move.
			double angle = eulerAngles.y * Math.PI / 180;
			float cos = (float) Math.Cos (angle), sin = (float) Math.Sin (angle);
			position = new Vector3 (position.x + translation.x * cos + translation.z * sin,
				position.y + translation.y, position.z - translation.x * sin + translation.z * cos);
		}
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2 (0, 0); } }
		public static Vector2 right { get { return new Vector2 (1, 0); } }
		public static Vector2 up { get { return new Vector2 (0, 1); } }
		public static Vector2 operator * (Vector2 v, float d) { return new Vector2 (v.x * d, v.y * d); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion { }

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public class SpriteRenderer : Component {
		public Color color = new Color (1, 1, 1, 1);
	}

	public class GUIText : Component {
		public string text;
	}

	public class Animator : Component {
		private readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public void SetBool (string name, bool value) { bools[name] = value; }
		public bool GetBool (string name) { return bools.TryGetValue (name, out bool value) && value; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Component {
		public AudioClip clip;
		public void Play () { PlayOneShot (clip); }
		/// <summary>
		/// Prints the clip's name instead of playing sound, unlike Unity.
		/// </summary>
		public void PlayOneShot (AudioClip clip) { Debug.Log ("plays " + clip.name); }
	}

	public static class PlayerPrefs {
		private static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key) { return ints.TryGetValue (key, out int value) ? value : 0; }
		public static void SetInt (string key, int value) { ints[key] = value; }
		// Kept in memory for the run.
		public static void Save () { }
	}

	public static class Application {
		public static int loadedLevel;
		public static bool isLoadingLevel;
		public static event Action quitting;

		// The host loads the level after the frame.
		public static void LoadLevel (int index) {
			loadedLevel = index;
			isLoadingLevel = true;
		}

		public static void Quit () { quitting?.Invoke (); }
	}

	public static class Time {
		public static float deltaTime;
		public static float time;
	}

	public static class Random {
		private static readonly System.Random random = new System.Random ();
		public static int Range (int min, int max) { return random.Next (min, max); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public enum TouchPhase { Began, Moved, Ended, Canceled }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	public static class Input {
		// The touches of the next frame, set by the host.
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch (int index) { return touches[index]; }
	}

	public class Camera {
		public static readonly Camera main = new Camera ();
		// The host gives touches in world units.
		public Vector3 ScreenToWorldPoint (Vector3 position) { return position; }
	}

	public class Collider2D : Component {
		public Vector2 size = new Vector2 (1, 1);
	}

	public class Collision2D { }

	public struct RaycastHit2D {
		public Transform transform;
		public static implicit operator bool (RaycastHit2D hit) { return hit.transform != null; }
	}

	public static class Physics2D {
		// Only the zero direction the scripts use: hits the object whose collider box holds the point.
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction) {
			foreach (var g in Engine.scene) {
				var box = g.GetComponent<Collider2D> ();
				Vector3 p = g.transform.position;
				if (box != null && Math.Abs (origin.x - p.x) <= box.size.x / 2 && Math.Abs (origin.y - p.y) <= box.size.y / 2) {
					return new RaycastHit2D { transform = g.transform };
				}
			}
			return new RaycastHit2D ();
		}
	}
}
