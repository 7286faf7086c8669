// A stand-in for Unity's engine, which is not to be had here: what the scripts call and what the host needs.
// No physics, renderer or speaker: the host says what touches what, and sounds and splashes are printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;
using Numerics = System.Numerics;

namespace UnityEngine {
	public class Object {
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			// Copies only the object's own components, and none of its children, unlike Unity.
			GameObject source = (GameObject)original, copy = new GameObject (source.name) { tag = source.tag };
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation.value;
			foreach (Component component in source.components)
				copy.Add ((Component)component.MemberwiseClone ());
			return copy;
		}

		/// <summary>
		/// Removes the object at once, where Unity waits until the frame ends.
		/// </summary>
		public static void Destroy (Object obj) { SceneManager.loaded.Remove ((GameObject)obj); }
		public static void DontDestroyOnLoad (Object target) { (target as GameObject ?? ((Component)target).gameObject).kept = true; }
		public static T FindObjectOfType<T> () where T : Object { return (T)FindObjectOfType (typeof(T)); }

		public static Object FindObjectOfType (Type type) {
			return SceneManager.loaded.SelectMany (o => o.components).FirstOrDefault (type.IsInstanceOfType);
		}
	}

	public class GameObject : Object {
		public string name, tag;
		internal bool kept;
		internal List<Component> components = new List<Component> ();
		public Transform transform { get; }

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			SceneManager.loaded.Add (this);
		}

		public T AddComponent<T> () where T : Component, new () { return (T)Add (new T ()); }

		internal Component Add (Component component) {
			component.gameObject = this;
			components.Add (component);
			(component as MonoBehaviour)?.Send ("Awake", null);
			return component;
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }
		public static GameObject[] FindGameObjectsWithTag (string tag) { return SceneManager.loaded.Where (o => o.tag == tag).ToArray (); }

		/// <summary>
		/// A message that no script handles is silently dropped, while Unity's default logs an
		/// error.
		/// </summary>
		public void SendMessage (string methodName, object value) {
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToArray ())
				behaviour.Send (methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		internal void Send (string methodName, object value) {
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (this, method.GetParameters ().Length == 0 ? null : new[] { value });
		}
	}

	public class Transform : Component, IEnumerable {
		List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		internal Numerics.Quaternion localRotation = Numerics.Quaternion.Identity;

		public Transform parent { get; private set; }
		Numerics.Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
		}
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + Turn (parent.rotation, localPosition); }
			set { localPosition = parent == null ? value : Turn (Numerics.Quaternion.Inverse (parent.rotation), value + -parent.position); }
		}
		public Vector3 up {
			get { return Turn (rotation, Vector3.up); }
		}

		// Unity's Euler angles, in degrees, are the yaw, pitch and roll of System.Numerics.
		public void Rotate (float xAngle, float yAngle, float zAngle) {
			float radians = MathF.PI / 180.0f;
			localRotation *= Numerics.Quaternion.CreateFromYawPitchRoll (yAngle * radians, xAngle * radians, zAngle * radians);
		}

		static Vector3 Turn (Numerics.Quaternion rotation, Vector3 point) {
			Numerics.Vector3 turned = Numerics.Vector3.Transform (new Numerics.Vector3 (point.x, point.y, point.z), rotation);
			return new Vector3 (turned.X, turned.Y, turned.Z);
		}

		/// <summary>
		/// Keeps localPosition, so the world position changes, where Unity's default keeps the
		/// world position.
		/// </summary>
		public void SetParent (Transform parent) {
			this.parent = parent;
			parent.children.Add (this);
		}

		public Transform GetChild (int index) { return children[index]; }
		public Transform Find (string name) { return children.Find (child => child.gameObject.name == name); }
		public IEnumerator GetEnumerator () { return children.GetEnumerator (); }
	}

	public class Collider : Component { }

	public class Rigidbody : Component {
		public Vector3 velocity, force;

		/// <summary>
		/// Only sums the force, ignoring the position and moving nothing, unlike Unity's physics.
		/// </summary>
		public void AddForceAtPosition (Vector3 force, Vector3 position) { this.force = this.force + force; }
	}

	public class AudioSource : Behaviour {
		public float pitch = 1.0f;
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
			Console.WriteLine (gameObject.name + " sounds");
		}
	}

	public class ParticleSystem : Component {
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
			Console.WriteLine (gameObject.name + " splashes");
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3 (0.0f, 1.0f, 0.0f); } }
		public static Vector3 zero { get { return new Vector3 (); } }
		public Vector3 normalized { get { return 1.0f / MathF.Sqrt (Dot (this, this)) * this; } }

		public static float Dot (Vector3 lhs, Vector3 rhs) { return lhs.x * rhs.x + lhs.y * rhs.y + lhs.z * rhs.z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator * (float d, Vector3 a) { return new Vector3 (d * a.x, d * a.y, d * a.z); }
		public static Vector3 operator - (Vector3 a) { return -1.0f * a; }
	}

	public struct Quaternion {
		internal Numerics.Quaternion value;

		public static Quaternion identity { get { return new Quaternion { value = Numerics.Quaternion.Identity }; } }
	}

	public static class Random {
		static System.Random generator = new System.Random ();

		public static float value { get { return (float)generator.NextDouble (); } }

		public static float Range (float min, float max) { return min + (max - min) * value; }
	}

	public static class Mathf {
		public static float Sqrt (float f) { return MathF.Sqrt (f); }
		public static float Max (float a, float b) { return MathF.Max (a, b); }
		public static float Log (float f) { return MathF.Log (f); }
	}

	public static class Time {
		/// <summary>
		/// Fixed at 0.02 s, where Unity's varies with each frame.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public static class Debug {
		public static void Log (object message) { Console.Error.WriteLine (message); }
	}

	public static class Resources {
		public static Dictionary<string, Object> assets = new Dictionary<string, Object> ();

		/// <summary>
		/// A missing path throws here, while Unity returns null.
		/// </summary>
		public static Object Load (string path) { return assets[path]; }
	}

	public static class Input {
		public static HashSet<string> keysDown = new HashSet<string> ();
		public static Dictionary<string, float> axes = new Dictionary<string, float> ();

		public static bool GetKeyDown (string name) { return keysDown.Contains (name); }
		public static float GetAxis (string axisName) { return axes.GetValueOrDefault (axisName); }
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static List<GameObject> loaded = new List<GameObject> ();
		public static Action[] scenes;

		/// <summary>
		/// Swaps scenes at once, where Unity finishes loading in the next frame.
		/// </summary>
		public static void LoadScene (int sceneBuildIndex) {
			loaded.RemoveAll (o => !o.kept);
			Time.timeSinceLevelLoad = 0.0f;
			scenes[sceneBuildIndex] ();
		}

		// One frame: Start for what is new, then FixedUpdate and Update, on the objects still loaded.
		public static void Step () {
			Time.timeSinceLevelLoad += Time.deltaTime;
			List<MonoBehaviour> behaviours = loaded.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
			foreach (string message in new[] { "Start", "FixedUpdate", "Update" })
				foreach (MonoBehaviour behaviour in behaviours)
					if (loaded.Contains (behaviour.gameObject) && (message != "Start" || !behaviour.started)) {
						behaviour.started = true;
						behaviour.Send (message, null);
					}
			Input.keysDown.Clear ();
		}
	}
}
