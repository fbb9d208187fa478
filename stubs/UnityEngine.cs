// A plain stand-in of the Unity engine (UnityEngine), holding only what src/ calls: no renderer, physics
// engine or animation system. Objects, components and their messages run on the frame loop of
// UnityEngine.SceneManagement.SceneManager.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		public static implicit operator bool (Object obj)
		{
			return !ReferenceEquals (obj, null) && !obj.destroyed;
		}

		/// <summary>
		/// Copies the object with its children and their components; public fields are copied, and those
		/// that point inside the original point inside the copy.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			// Here the original must be a GameObject; Unity also accepts a component and returns
			// the copy's matching component.
			GameObject copy = Copy (original as GameObject, null, map);
			copy.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map) {
				for (Type type = pair.Key.GetType (); pair.Key is Component && type != typeof(Component); type = type.BaseType) {
					// Only public fields are copied; Unity also copies private fields marked
					// SerializeField, which start at their defaults here.
					foreach (var field in type.GetFields (System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public)) {
						field.SetValue (pair.Value, Remap (field.GetValue (pair.Key), map));
					}
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			SceneManager.Wake (copy);
			return (T)(Object)copy;
		}

		static GameObject Copy (GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject (original.name) { tag = original.tag, layer = original.layer, active = original.active };
			copy.transform.parent = parent;
			map [original] = copy;
			map [original.transform] = copy.transform;
			foreach (Component component in original.components.Skip (1)) {
				Component made = (Component)Activator.CreateInstance (component.GetType ());
				made.gameObject = copy;
				copy.components.Add (made);
				map [component] = made;
			}
			foreach (Transform child in original.transform) {
				Copy (child.gameObject, copy.transform, map);
			}
			return copy;
		}

		static object Remap (object value, Dictionary<Object, Object> map)
		{
			if (value is Object[] array) {
				Object[] copied = (Object[])array.Clone ();
				for (int i = 0; i < copied.Length; i++) {
					copied [i] = (Object)Remap (copied [i], map);
				}
				return copied;
			}
			return value is Object obj && map.ContainsKey (obj) ? map [obj] : value;
		}

		public static void Destroy (Object obj, float t = 0f)
		{
			// Unity delays every destruction until after the current Update loop; here a zero
			// delay removes the object at once.
			if (t > 0f) {
				SceneManager.StartRoutine (null, DestroyLater (obj, t));
			} else if (obj is GameObject gameObject) {
				SceneManager.Remove (gameObject);
			} else if (obj) {
				obj.destroyed = true;
				((Component)obj).gameObject.components.Remove ((Component)obj);
			}
		}

		static IEnumerator DestroyLater (Object obj, float t)
		{
			yield return new WaitForSeconds (t);
			Destroy (obj);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
			// The root is marked even for a child, where Unity only warns and keeps nothing.
			gameObject.transform.root.gameObject.kept = true;
		}

		/// <summary>
		/// The components of that type on active objects, in an array of that type.
		/// </summary>
		public static Object[] FindObjectsOfType (Type type)
		{
			Component[] found = SceneManager.objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components).Where (type.IsInstanceOfType).ToArray ();
			Object[] array = (Object[])Array.CreateInstance (type, found.Length);
			Array.Copy (found, array, found.Length);
			return array;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool active = true, kept, inScene = true;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			SceneManager.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && inScene && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			active = value;
			SceneManager.Wake (this);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			// Unity runs Awake inside AddComponent on an active object; here that waits until the
			// scene build finishes.
			SceneManager.Wake (this);
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> ()
		{
			return components.OfType<T> ().ToArray ();
		}

		/// <summary>
		/// Calls the method on each behaviour of this object that has it, private ones too.
		/// </summary>
		public void SendMessage (string methodName, object value = null)
		{
			bool received = false;
			foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour> ()) {
				received |= SceneManager.Send (behaviour, methodName, value);
			}
			if (!received) {
				// Unity reports a missing receiver as an error; this stub writes it to the
				// console.
				Debug.LogWarning ("SendMessage " + methodName + " has no receiver!");
			}
		}

		public static GameObject Find (string name)
		{
			// Names are matched whole, whereas Unity reads a name containing '/' as a path.
			return SceneManager.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			// An undefined tag gives an empty array here, unlike Unity, which throws.
			return SceneManager.objects.Where (g => g.tag == tag && g.activeInHierarchy).ToArray ();
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return FindGameObjectsWithTag (tag).FirstOrDefault ();
		}

		public static GameObject FindWithTag (string tag)
		{
			return FindGameObjectWithTag (tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInParent<T> ()
		{
			for (Transform t = transform; t; t = t.parent) {
				T found = t.gameObject.GetComponent<T> ();
				if (found != null) {
					return found;
				}
			}
			return default(T);
		}

		public T GetComponentInChildren<T> ()
		{
			// Inactive objects are searched here, whereas Unity by default returns only components
			// on active objects.
			T found = GetComponent<T> ();
			foreach (Transform child in transform) {
				if (found == null) {
					found = child.GetComponentInChildren<T> ();
				}
			}
			return found;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool awoken, started;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print (object message)
		{
			Console.WriteLine (message);
		}

		public void StartCoroutine (IEnumerator routine)
		{
			SceneManager.StartRoutine (this, routine);
		}

		public void StartCoroutine (string methodName)
		{
			SceneManager.Send (this, methodName, null);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			SceneManager.StartRoutine (this, Repeat (methodName, time, repeatRate));
		}

		IEnumerator Repeat (string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds (time);
			while (true) {
				SceneManager.Send (this, methodName, null);
				yield return new WaitForSeconds (repeatRate);
			}
		}
	}

	/// <summary>
	/// Children move and turn with their parent; scale is not inherited.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Vector3 position {
			get { return parent ? parent.position + parent.rotation * localPosition : localPosition; }
			set { localPosition = parent ? Quaternion.Inverse (parent.rotation) * (value - parent.position) : value; }
		}

		public Quaternion rotation {
			get { return parent ? parent.rotation * localRotation : localRotation; }
			set { localRotation = parent ? Quaternion.Inverse (parent.rotation) * value : value; }
		}

		public Vector3 forward { get { return rotation * new Vector3 (0, 0, 1); } }
		public Transform root { get { return parent ? parent.root : this; } }

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 keptPosition = position;
				Quaternion keptRotation = rotation;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = keptPosition;
				rotation = keptRotation;
			}
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public Transform FindChild (string name)
		{
			return children.FirstOrDefault (c => c.name == name);
		}

		public void LookAt (Transform target)
		{
			LookAt (target.position);
		}

		public void LookAt (Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			float yaw = MathF.Atan2 (d.x, d.z), pitch = -MathF.Atan2 (d.y, MathF.Sqrt (d.x * d.x + d.z * d.z));
			rotation = Quaternion.Euler (pitch * 180f / MathF.PI, yaw * 180f / MathF.PI, 0f);
		}

		public IEnumerator GetEnumerator ()
		{
			return children.ToList ().GetEnumerator ();
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public float magnitude { get { return MathF.Sqrt (x * x + y * y + z * z); } }
		public Vector3 normalized { get { return magnitude > 0f ? this * (1f / magnitude) : zero; } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public static float Distance (Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0) * Inverse (q);
			return new Vector3 (r.x, r.y, r.z);
		}

		public static Quaternion Inverse (Quaternion q)
		{
			return new Quaternion (-q.x, -q.y, -q.z, q.w);
		}

		/// <summary>
		/// Degrees about z, then x, then y.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z)
		{
			return Turn (0, 1, 0, y) * Turn (1, 0, 0, x) * Turn (0, 0, 1, z);
		}

		public static Quaternion Euler (Vector3 euler)
		{
			return Euler (euler.x, euler.y, euler.z);
		}

		static Quaternion Turn (float ax, float ay, float az, float degrees)
		{
			float half = degrees * MathF.PI / 360f;
			return new Quaternion (ax * MathF.Sin (half), ay * MathF.Sin (half), az * MathF.Sin (half), MathF.Cos (half));
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color red { get { return new Color { r = 1, a = 1 }; } }
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			// Every layer is tested here, whereas Unity's default mask leaves out Ignore Raycast.
			return Raycast (ray, out hitInfo, float.PositiveInfinity, ~0);
		}

		/// <summary>
		/// Each enabled collider of an active object is a box of its size around its transform's position.
		/// The nearest one ahead on the mask's layers is hit; one the ray starts in is not.
		/// </summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			Vector3 d = ray.direction.normalized;
			foreach (Collider collider in Object.FindObjectsOfType (typeof(Collider))) {
				Vector3 low = collider.transform.position - collider.size * 0.5f, high = collider.transform.position + collider.size * 0.5f;
				float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, dir = { d.x, d.y, d.z };
				float[] min = { low.x, low.y, low.z }, max = { high.x, high.y, high.z };
				float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
				for (int i = 0; i < 3; i++) {
					float t1 = (min [i] - o [i]) / dir [i], t2 = (max [i] - o [i]) / dir [i];
					if (dir [i] == 0f) {
						t1 = o [i] < min [i] || o [i] > max [i] ? float.PositiveInfinity : float.NegativeInfinity;
						t2 = float.PositiveInfinity;
					}
					enter = MathF.Max (enter, MathF.Min (t1, t2));
					exit = MathF.Min (exit, MathF.Max (t1, t2));
				}
				if (collider.enabled && (layerMask & 1 << collider.gameObject.layer) != 0 && enter >= 0f && enter <= exit && enter <= maxDistance) {
					maxDistance = enter;
					hitInfo = new RaycastHit { point = ray.origin + d * enter, collider = collider };
				}
			}
			return hitInfo.collider != null;
		}
	}

	public struct LayerMask
	{
		// The built-in layers, then this project's own from layer 8.
		static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Shootable" };

		public static int GetMask (params string[] layerNames)
		{
			return layerNames.Sum (n => 1 << Array.IndexOf (layers, n));
		}
	}

	public class Collider : Behaviour
	{
		// The box the stand-in's raycast tests, centred on the transform.
		public Vector3 size = new Vector3 (1, 1, 1);
	}

	public class CapsuleCollider : Collider
	{
	}

	public class SphereCollider : Collider
	{
	}

	public class Camera : Behaviour
	{
		public static Camera main {
			get { return Object.FindObjectsOfType (typeof(Camera)).Cast<Camera> ().FirstOrDefault (c => c.enabled && c.tag == "MainCamera"); }
		}

		/// <summary>
		/// Looks straight down: screen (x, y) is world (x, z).
		/// </summary>
		public Ray ScreenPointToRay (Vector3 position)
		{
			return new Ray (new Vector3 (position.x, 1000f, position.y), new Vector3 (0, -1, 0));
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, float> parameters = new Dictionary<string, float> ();

		public void SetBool (string name, bool value) { parameters [name] = value ? 1f : 0f; }
		/// <summary>
		/// The trigger stays set forever here; Unity resets it once a transition consumes it.
		/// </summary>
		public void SetTrigger (string name) { parameters [name] = 1f; }
		public void SetFloat (string name, float value) { parameters [name] = value; }
		public bool GetBool (string name) { return GetFloat (name) != 0f; }
		public float GetFloat (string name) { return parameters.GetValueOrDefault (name); }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			// isPlaying never turns false here, whereas Unity clears it when the clip ends.
			isPlaying = true;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class LineRenderer : Behaviour
	{
		/// <summary>
		/// The points are discarded.
		/// </summary>
		public void SetPosition (int index, Vector3 position)
		{
		}
	}

	public class Light : Behaviour
	{
	}

	public class Canvas : Behaviour
	{
	}

	public static class Time
	{
		internal static bool inFixedUpdate;
		public static float timeScale = 1f;
		// The length of one frame of the stand-in's host.
		public static float fixedDeltaTime = 0.02f;
		public static float deltaTime { get { return inFixedUpdate ? fixedDeltaTime : fixedDeltaTime * timeScale; } }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AsyncOperation
	{
		public bool allowSceneActivation;
		public bool isDone { get; internal set; }
	}

	public static class Input
	{
		internal static bool mouseDown;
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && mouseDown;
		}
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0) { return ints.GetValueOrDefault (key, defaultValue); }
		public static void SetInt (string key, int value) { ints [key] = value; }
		public static void DeleteAll () { ints.Clear (); }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static string persistentDataPath {
			// A folder under the system temp path, created on each read, instead of Unity's
			// per-application folder.
			get { return Directory.CreateDirectory (Path.Combine (Path.GetTempPath (), "unity-stand-in")).FullName; }
		}

		public static void LoadLevel (int index)
		{
			// The old scene goes and the new one is built before this returns, whereas Unity
			// completes the load in the next frame.
			SceneManager.LoadScene (index);
		}

		/// <summary>
		/// The scene loads at the start of the next frame.
		/// </summary>
		public static AsyncOperation LoadLevelAsync (int index)
		{
			SceneManager.pending = new KeyValuePair<int, AsyncOperation> (index, new AsyncOperation ());
			return SceneManager.pending.Value.Value;
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	public static class Debug
	{
		public static void LogWarning (object message)
		{
			Console.WriteLine (message);
		}

		public static void DrawRay (Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	/// <summary>
	/// The attribute is ignored: AddComponent adds no required component, unlike in Unity.
	/// </summary>
	public class RequireComponent : Attribute
	{
		public RequireComponent (Type requiredComponent)
		{
		}
	}
}
