// A plain stand-in for the Unity engine: what src/ and example/ call, printing what a phone would do.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.UI { }
namespace UnityEngine.Networking { }

namespace UnityEngine.SceneManagement {
	public struct Scene { public int buildIndex; }

	public static class SceneManager {
		public static void LoadScene (int sceneBuildIndex) { Engine.next = sceneBuildIndex; }
		public static void LoadScene (string sceneName) { LoadScene (Array.IndexOf (Engine.scenes, sceneName)); }
		public static Scene GetActiveScene () { return new Scene { buildIndex = Engine.active }; }
	}
}

namespace UnityEngine {
	public static class Engine {
		public static bool quit;
		internal static string[] scenes;
		internal static int frame, active, next = -1;
		internal static List<GameObject> objects = new (), doomed = new ();
		static List<(int due, Action call)> timers = new ();
		static Action<int> build;

		public static void Start (string[] sceneNames, Action<int> builder) {
			scenes = sceneNames;
			build = builder;
			quit = false;
			objects.Clear ();
			timers.Clear ();
			next = 0;
			Frame ();
		}

		/// <summary>
		/// Time runs at a fixed 30 frames a second, unlike Unity's variable frame rate.
		/// </summary>
		public static int Frames (float seconds) { return (int)Math.Round (seconds * 30); }

		internal static void Later (int frames, Action call) { timers.Add ((frame + frames, call)); }

		public static void Frame () {
			frame++;
			foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour> ())
				script.Step ();
			foreach (var timer in timers.Where (t => t.due <= frame).ToArray ()) {
				timers.Remove (timer);
				timer.call ();
			}
			if (next >= 0) {
				active = next;
				next = -1;
				Console.WriteLine ("Scene " + scenes[active]);
				doomed.AddRange (objects.Where (o => !o.kept));
				build (active);
			}
			foreach (GameObject gameObject in doomed) {
				gameObject.destroyed = true;
				objects.Remove (gameObject);
			}
			doomed.Clear ();
		}
	}

	public class Object {
		public string name;

		/// <summary>
		/// Only a GameObject can be destroyed here; a component throws InvalidCastException,
		/// whereas Unity removes just that component.
		/// </summary>
		public static void Destroy (Object obj) { Engine.doomed.Add ((GameObject)obj); }
		public static void DontDestroyOnLoad (Object target) { ((GameObject)target).kept = true; }
		/// <summary>
		/// Ignores position and rotation and copies no fields, unlike Unity, which clones the
		/// original.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object { return new GameObject (original.name).AddComponent (original.GetType ()) as T; }
		public static T FindObjectOfType<T> () where T : Object { return FindObjectsOfType<T> ().FirstOrDefault (); }
		public static T[] FindObjectsOfType<T> () where T : Object { return Engine.objects.Where (o => o.activeSelf).SelectMany (o => o.components).OfType<T> ().ToArray (); }
	}

	public class Component : Object { public GameObject gameObject; }

	public class GameObject : Object {
		public bool activeSelf = true;
		public Transform transform;
		internal bool kept, destroyed;
		internal List<Component> components = new ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}
		/// <summary>
		/// Activating an object never runs Awake, unlike Unity, which calls it when an inactive
		/// object first becomes active.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }
		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }
		public Component AddComponent (Type componentType) {
			Component component = (Component)Activator.CreateInstance (componentType);
			component.gameObject = this;
			component.name = name;
			components.Add (component);
			if (activeSelf)
				(component as MonoBehaviour)?.Call ("Awake");
			return component;
		}
	}

	public class MonoBehaviour : Component {
		bool started;

		public static void print (object message) { Console.WriteLine (message); }
		public void Invoke (string methodName, float time) { InvokeRepeating (methodName, time, 0); }
		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Engine.Later (Engine.Frames (time), () => {
				if (gameObject.destroyed)
					return;
				Call (methodName);
				if (repeatRate > 0)
					InvokeRepeating (methodName, repeatRate, repeatRate);
			});
		}
		internal void Step () {
			if (!started)
				Call ("Start");
			started = true;
			Call ("Update");
		}
		internal void Call (string methodName) { GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, null); }
	}

	public class Transform : Component {
		public Vector3 eulerAngles;

		public void Rotate (Vector3 eulers) { eulerAngles = new Vector3 (eulerAngles.x + eulers.x, eulerAngles.y + eulers.y, eulerAngles.z + eulers.z); }
		public void Rotate (float xAngle, float yAngle, float zAngle) { Rotate (new Vector3 (xAngle, yAngle, zAngle)); }
	}

	public struct Vector2 {
		public static readonly Vector2 zero;
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
	}

	public struct Vector3 {
		public static readonly Vector3 zero;
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion { public static readonly Quaternion identity; }

	public class AudioSource : Component {
		public void Play () { Console.WriteLine ("Sound " + name); }
	}

	public class TextMesh : Component {
		public string text { set { Console.WriteLine (name + ": " + value); } }
	}

	public static class Input {
		public static Vector3 mousePosition;
		public static bool released;

		/// <summary>
		/// The button number is ignored, unlike Unity, which checks which button was released.
		/// </summary>
		public static bool GetMouseButtonUp (int button) { return released; }
	}

	public class Camera {
		public static readonly Camera main = new ();

		/// <summary>
		/// Returns the point unchanged, whereas Unity maps it through the camera.
		/// </summary>
		public Vector3 ScreenToWorldPoint (Vector3 position) { return position; }
	}

	public class BoxCollider2D : Component { public Vector2 offset, size; }

	public struct RaycastHit2D {
		public BoxCollider2D collider;

		public static implicit operator bool (RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics2D {
		/// <summary>
		/// Ignores the direction and hits a box whose offset and size contain the origin, ignoring
		/// the object's position, unlike Unity.
		/// </summary>
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction) {
			return new RaycastHit2D { collider = Object.FindObjectsOfType<BoxCollider2D> ().FirstOrDefault (box =>
				Math.Abs (origin.x - box.offset.x) * 2 <= box.size.x && Math.Abs (origin.y - box.offset.y) * 2 <= box.size.y) };
		}
	}

	public static class Random {
		static System.Random generator = new ();

		public static int Range (int min, int max) { return generator.Next (min, max); }
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> values = new ();

		public static void SetInt (string key, int value) { values[key] = value; }
		public static int GetInt (string key, int defaultValue) { return values.GetValueOrDefault (key, defaultValue); }
		/// <summary>
		/// Values live only in memory for this process, whereas Unity keeps them between runs.
		/// </summary>
		public static void Save () { }
	}

	public static class Application {
		public static void Quit () {
			Console.WriteLine ("Quit");
			Engine.quit = true;
		}
		public static void OpenURL (string url) { Console.WriteLine ("Open " + url); }
	}

	public class HeaderAttribute : Attribute {
		public HeaderAttribute (string header) { }
	}

	public class SpaceAttribute : Attribute { }

	public class AndroidJavaObject {
		readonly string className;

		public AndroidJavaObject (string className, params object[] args) { this.className = className; }
		public void Call (string methodName, params object[] args) { Console.WriteLine (className + "." + methodName + "(" + string.Join (", ", args) + ")"); }
		public ReturnType Call<ReturnType> (string methodName, params object[] args) {
			Call (methodName, args);
			// Always returns the type's default, null for objects, whereas Unity returns the Java
			// method's result.
			return default (ReturnType);
		}
		public FieldType GetStatic<FieldType> (string fieldName) { return (FieldType)(object)new AndroidJavaObject (className + "." + fieldName); }
		public override string ToString () { return className; }
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base (className) { }
	}
}
