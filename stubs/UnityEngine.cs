// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI and the Android Java bridge). It is not the
// engine: it holds the members that the scripts in src/ call, and the frame loop (Engine) that a host uses
// to run them by their method names as the engine does. Nothing is drawn; sounds, URLs and logs are printed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// The host's part: the open scene's objects, the build list, frames and contacts.
	/// </summary>
	public static class Engine {
		public static string[] levels = new string[0];
		public static Action<int> build = delegate { };
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<GameObject> destroyed = new List<GameObject> ();
		internal static int pending = -1;
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();

		public static List<GameObject> Active () {
			return objects.Where (o => o.activeSelf).ToList ();
		}

		/// <summary>
		/// Empties the scene and has the host build the level of that build index; static fields keep their values.
		/// </summary>
		public static void Load (int index) {
			objects.Clear ();
			destroyed.Clear ();
			started.Clear ();
			pending = -1;
			Application.loadedLevel = index;
			build (index);
		}

		/// <summary>
		/// One frame: Start before a script's first Update, Update on enabled scripts of active objects (at
		/// timeScale 0 too), then the frame's Destroy and LoadLevel take effect.
		/// </summary>
		public static void Frame (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			StartScripts ();
			foreach (MonoBehaviour script in Scripts ())
				if (script.enabled && script.gameObject.activeSelf) Send (script, "Update");
			objects.RemoveAll (destroyed.Contains);
			destroyed.Clear ();
			if (pending >= 0) Load (pending);
		}

		/// <summary>
		/// a and b touch: OnCollisionEnter on the scripts of both, after the Start of scripts not yet started,
		/// unless either one's collider is off or missing, or time is stopped (no physics step runs then).
		/// </summary>
		public static void Touch (GameObject a, GameObject b) {
			StartScripts ();
			Collider first = a.GetComponent<Collider> (), second = b.GetComponent<Collider> ();
			if (Time.timeScale == 0 || first == null || second == null || !first.enabled || !second.enabled) return;
			foreach (MonoBehaviour script in a.GetComponents<MonoBehaviour> ())
				Send (script, "OnCollisionEnter", new Collision { gameObject = b });
			foreach (MonoBehaviour script in b.GetComponents<MonoBehaviour> ())
				Send (script, "OnCollisionEnter", new Collision { gameObject = a });
		}

		static void StartScripts () {
			foreach (MonoBehaviour script in Scripts ())
				if (started.Add (script)) Send (script, "Start");
		}

		static List<MonoBehaviour> Scripts () {
			return Active ().SelectMany (o => o.GetComponents<MonoBehaviour> ()).Where (s => s.enabled).ToList ();
		}

		static void Send (MonoBehaviour script, string message, params object[] args) {
			MethodInfo method = script.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) method.Invoke (script, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class Object {
		public string name;

		/// <summary>
		/// A copy of the object and its components there; for a component, the copy's component.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = new GameObject (source.name + "(Clone)") { tag = source.tag };
			copy.SetActive (source.activeSelf);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component component in source.components.Skip (1)) {
				Component clone = (Component)component.MemberwiseClone ();
				clone.gameObject = copy;
				copy.components.Add (clone);
			}
			return original is GameObject ? copy : copy.components[source.components.IndexOf ((Component)original)];
		}

		/// <summary>
		/// The object leaves the scene at the end of the frame.
		/// </summary>
		public static void Destroy (Object obj) {
			Engine.destroyed.Add ((GameObject)obj);
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf { get; private set; } = true;

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () {
			return components.OfType<T> ().ToArray ();
		}

		public static GameObject Find (string name) {
			return Engine.Active ().FirstOrDefault (o => o.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.Active ().FirstOrDefault (o => o.tag == tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 forward { get { return rotation * new Vector3 (0, 0, 1); } }

		/// <summary>
		/// Faces the point, keeping the world's up: a turn about the vertical, then a tilt.
		/// </summary>
		public void LookAt (Vector3 worldPosition) {
			Vector3 d = worldPosition - position;
			if (d.magnitude == 0) return;
			double yaw = Math.Atan2 (d.x, d.z), pitch = -Math.Atan2 (d.y, Math.Sqrt (d.x * d.x + d.z * d.z));
			rotation = Quaternion.AngleAxis ((float)(yaw * 180 / Math.PI), Vector3.up)
				* Quaternion.AngleAxis ((float)(pitch * 180 / Math.PI), new Vector3 (1, 0, 0));
		}

		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
			Quaternion turn = Quaternion.AngleAxis (angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}

		public Vector3 TransformDirection (Vector3 direction) {
			return rotation * direction;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public static float Distance (Vector3 a, Vector3 b) {
			return (a - b).magnitude;
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			float distance = Distance (current, target);
			if (distance <= maxDistanceDelta || distance == 0) return target;
			return current + (target - current) * (maxDistanceDelta / distance);
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		public static Quaternion AngleAxis (float angle, Vector3 axis) {
			Vector3 a = axis * (1 / axis.magnitude);
			double half = angle * Math.PI / 360;
			float s = (float)Math.Sin (half);
			return new Quaternion (a.x * s, a.y * s, a.z * s, (float)Math.Cos (half));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 t = Cross (new Vector3 (q.x, q.y, q.z), v) * 2;
			return v + t * q.w + Cross (new Vector3 (q.x, q.y, q.z), t);
		}

		static Vector3 Cross (Vector3 a, Vector3 b) {
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }

		/// <summary>
		/// Takes effect at the end of the frame; a name is looked up in the host's build list.
		/// </summary>
		public static void LoadLevel (int index) {
			Engine.pending = index;
		}

		public static void LoadLevel (string name) {
			LoadLevel (Array.IndexOf (Engine.levels, name));
		}

		public static void OpenURL (string url) {
			Console.WriteLine ("url: " + url);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine ("log: " + message);
		}
	}

	public enum KeyCode { Escape }

	public static class Input {
		/// <summary>
		/// The host delivers no key presses.
		/// </summary>
		public static bool GetKeyDown (KeyCode key) {
			return false;
		}
	}

	public class AudioClip : Object {
	}

	public static class AudioListener {
		public static bool pause;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		bool playing;

		public bool isPlaying { get { return playing && !AudioListener.pause; } }

		public void Play () {
			playing = true;
			Sound (clip);
		}

		public void PlayOneShot (AudioClip clip) {
			Sound (clip);
		}

		static void Sound (AudioClip clip) {
			if (!AudioListener.pause) Console.WriteLine ("sound: " + clip.name);
		}
	}

	public class Animation : Behaviour {
		/// <summary>
		/// The clip that it plays.
		/// </summary>
		public string playing;

		public void Play (string animation) {
			playing = animation;
		}

		public void CrossFade (string animation) {
			playing = animation;
		}
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class CapsuleCollider : Collider {
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public class AndroidJavaException : Exception {
		public AndroidJavaException (string message) : base (message) {
		}
	}

	/// <summary>
	/// A Java object: Call invokes its public method of that name with the arguments, as JNI does.
	/// </summary>
	public class AndroidJavaObject {
		internal object target;

		public void Call (string methodName, params object[] args) {
			Invoke (methodName, args);
		}

		public ReturnType Call<ReturnType> (string methodName, params object[] args) {
			return (ReturnType)Invoke (methodName, args);
		}

		object Invoke (string methodName, object[] args) {
			MethodInfo method = target.GetType ().GetMethod (methodName, args.Select (a => a.GetType ()).ToArray ());
			if (method == null) throw new AndroidJavaException ("java.lang.NoSuchMethodError: no method with name='" + methodName + "'");
			return method.Invoke (target, args);
		}
	}

	/// <summary>
	/// A Java class, looked up by its full name among the stand-ins in stubs/.
	/// </summary>
	public class AndroidJavaClass {
		readonly Type type;

		public AndroidJavaClass (string className) {
			type = Type.GetType (className) ?? throw new AndroidJavaException ("java.lang.ClassNotFoundException: " + className);
		}

		public FieldType GetStatic<FieldType> (string fieldName) {
			object value = type.GetField (fieldName).GetValue (null);
			return (FieldType)(typeof (FieldType) == typeof (AndroidJavaObject) ? new AndroidJavaObject { target = value } : value);
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}
}
