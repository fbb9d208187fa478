// A plain stand-in of Unity's scene loading (UnityEngine.SceneManagement) and of the engine's player
// loop: the host registers a builder for each scene index, loads scenes, runs frames and clicks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wait;
			public int frame;
		}

		internal static List<GameObject> objects = new List<GameObject> ();
		internal static KeyValuePair<int, AsyncOperation>? pending;
		static Dictionary<int, Action> builders = new Dictionary<int, Action> ();
		static List<Routine> routines = new List<Routine> ();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		static bool loading;
		static int frameCount;

		public static void Register (int sceneBuildIndex, Action build)
		{
			builders [sceneBuildIndex] = build;
		}

		/// <summary>
		/// Removes every object not kept by DontDestroyOnLoad, builds the scene, then wakes its objects.
		/// </summary>
		public static void LoadScene (int sceneBuildIndex)
		{
			foreach (GameObject gameObject in objects.Where (g => g.transform.parent == null && !g.kept).ToList ()) {
				Remove (gameObject);
			}
			loading = true;
			builders [sceneBuildIndex] ();
			loading = false;
			Application.loadedLevel = sceneBuildIndex;
			foreach (GameObject gameObject in objects.Where (g => g.transform.parent == null).ToList ()) {
				Wake (gameObject);
			}
		}

		/// <summary>
		/// Takes the object and its children out of the scene, so that only copies of it are found.
		/// </summary>
		public static GameObject Prefab (GameObject gameObject)
		{
			objects.Remove (gameObject);
			gameObject.inScene = false;
			foreach (Transform child in gameObject.transform) {
				Prefab (child.gameObject);
			}
			return gameObject;
		}

		internal static void Remove (GameObject gameObject)
		{
			foreach (Transform child in gameObject.transform) {
				Remove (child.gameObject);
			}
			gameObject.transform.parent = null;
			objects.Remove (gameObject);
			gameObject.destroyed = true;
			gameObject.components.ForEach (c => c.destroyed = true);
		}

		/// <summary>
		/// Awake for each behaviour of an active object in the scene that has not had it.
		/// </summary>
		internal static void Wake (GameObject gameObject)
		{
			if (loading || !gameObject.activeInHierarchy) {
				return;
			}
			foreach (Behaviour behaviour in gameObject.GetComponents<Behaviour> ().Where (b => !b.awoken)) {
				behaviour.awoken = true;
				Send (behaviour, "Awake", null);
			}
			foreach (Transform child in gameObject.transform) {
				Wake (child.gameObject);
			}
		}

		/// <summary>
		/// Calls the named method, private ones and those of base classes too; one that returns an
		/// enumerator runs as a coroutine. False when there is no such method.
		/// </summary>
		internal static bool Send (Behaviour behaviour, string methodName, object value)
		{
			Type type = behaviour.GetType ();
			if (!methods.TryGetValue ((type, methodName), out MethodInfo method)) {
				for (Type t = type; method == null && t != null; t = t.BaseType) {
					method = t.GetMethod (methodName, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				}
				methods [(type, methodName)] = method;
			}
			if (method == null) {
				return false;
			}
			ParameterInfo[] parameters = method.GetParameters ();
			try {
				object[] args = parameters.Length == 0 ? null : new[] { value is IConvertible ? Convert.ChangeType (value, parameters [0].ParameterType) : value };
				if (method.Invoke (behaviour, args) is IEnumerator routine) {
					StartRoutine ((MonoBehaviour)behaviour, routine);
				}
			} catch (TargetInvocationException e) {
				Console.WriteLine (e.InnerException);
			}
			return true;
		}

		/// <summary>
		/// Runs the coroutine up to its first yield; frames go on with it while its owner is active.
		/// </summary>
		internal static void StartRoutine (MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			routines.Add (routine);
			Step (routine);
		}

		static void Step (Routine routine)
		{
			routine.frame = frameCount;
			try {
				if (!routine.body.MoveNext ()) {
					routines.Remove (routine);
				}
				routine.wait = routine.body.Current is WaitForSeconds wait ? wait.seconds : 0f;
			} catch (Exception e) {
				routines.Remove (routine);
				Console.WriteLine (e);
			}
		}

		/// <summary>
		/// Runs frames of Time.fixedDeltaTime for about that many seconds, at least one.
		/// </summary>
		public static void Run (float seconds)
		{
			for (int i = Math.Max (1, (int)MathF.Round (seconds / Time.fixedDeltaTime)); i > 0; i--) {
				Frame ();
			}
		}

		/// <summary>
		/// One frame with the mouse pressed at screen (x, z), which is that point of the ground.
		/// </summary>
		public static void Click (float x, float z)
		{
			Input.mousePosition = new Vector3 (x, z, 0);
			Input.mouseDown = true;
			Frame ();
			Input.mouseDown = false;
		}

		static void Frame ()
		{
			frameCount++;
			if (pending.HasValue) {
				LoadScene (pending.Value.Key);
				pending.Value.Value.isDone = true;
				pending = null;
			}
			List<Behaviour> behaviours = objects.SelectMany (g => g.GetComponents<Behaviour> ()).ToList ();
			Func<Behaviour, bool> live = b => b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;
			foreach (Behaviour behaviour in behaviours.Where (b => !b.started)) {
				if (live (behaviour)) {
					behaviour.started = true;
					Send (behaviour, "Start", null);
				}
			}
			foreach (string message in Time.timeScale > 0f ? new[] { "FixedUpdate", "Update" } : new[] { "Update" }) {
				Time.inFixedUpdate = message == "FixedUpdate";
				foreach (Behaviour behaviour in behaviours) {
					if (live (behaviour) && behaviour.started) {
						Send (behaviour, message, null);
					}
				}
			}
			Time.inFixedUpdate = false;
			foreach (Routine routine in routines.ToList ()) {
				if (routine.owner != null && (routine.owner.destroyed || !routine.owner.gameObject.activeInHierarchy)) {
					routines.Remove (routine);
				} else if (routine.frame != frameCount && !(routine.body.Current is AsyncOperation operation && !operation.isDone)) {
					routine.wait -= Time.deltaTime;
					if (routine.wait <= 0.0001f) {
						Step (routine);
					}
				}
			}
		}
	}
}
