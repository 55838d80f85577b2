// Stand-in for the Unity engine (not Unity's code): the scene list, the frame loop that calls the
// scripts' messages, coroutines and invokes, Instantiate and Destroy, and the typed commands that
// play the user's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float time;
			public int frame = frameCount;
		}

		class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public Stack<IEnumerator> stack = new Stack<IEnumerator> ();
			public float resumeAt;
			public AsyncOperation operation;
			public int frame = frameCount;
		}

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>> ();
		internal static readonly List<Invocation> invokes = new List<Invocation> ();
		internal static readonly List<AsyncOperation> loading = new List<AsyncOperation> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>> ();
		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo> ();

		internal static int sceneIndex = -1;
		internal static int? pendingScene;
		internal static Vector2? tap;
		internal static KeyCode keyDown, keyUp;
		static int frameCount;
		static bool building;
		public static bool quit;

		/// <summary>Registers a scene in build order; the builder creates its objects.</summary>
		public static void AddScene (string name, Action build) { scenes.Add (new KeyValuePair<string, Action> (name, build)); }

		public static string sceneName { get { return scenes [sceneIndex].Key; } }

		internal static int SceneIndex (string name) { return scenes.FindIndex (s => s.Key == name); }

		/// <summary>Starts a run: reads the saved preferences, seeds Random and loads scene 0.</summary>
		public static void Boot ()
		{
			PlayerPrefs.Load ();
			Random.Seed (1);
			Time.time = 0;
			Time.timeScale = 1;
			quit = false;
			tap = null;
			keyDown = keyUp = KeyCode.None;
			LoadScene (0);
		}

		/// <summary>Takes an object and its children out of the scene, as a prefab for Instantiate.</summary>
		public static GameObject Prefab (GameObject root)
		{
			root.inScene = false;
			objects.Remove (root);
			foreach (Transform child in root.transform.children)
				Prefab (child.gameObject);
			return root;
		}

		static void LoadScene (int index)
		{
			foreach (GameObject g in objects)
				MarkDestroyed (g);
			objects.Clear ();
			routines.Clear ();
			invokes.Clear ();
			destroyQueue.Clear ();
			loading.Clear ();
			Physics.Reset ();
			GUI.drawn.Clear ();
			sceneIndex = index;
			pendingScene = null;
			Console.WriteLine ("[scene] " + sceneName);
			building = true;
			scenes [index].Value ();
			building = false;
			foreach (GameObject g in objects.ToArray ())
				AwakeObject (g);
		}

		internal static void AwakeTree (GameObject g)
		{
			if (building || !g.inScene || !g.activeInHierarchy)
				return;
			AwakeObject (g);
			foreach (Transform child in g.transform.children.ToArray ())
				AwakeTree (child.gameObject);
		}

		static void AwakeObject (GameObject g)
		{
			foreach (Component c in g.components.ToArray ()) {
				MonoBehaviour script = c as MonoBehaviour;
				if (script != null && !script.awoken && !script.destroyed && g.activeInHierarchy) {
					script.awoken = true;
					Call (script, "Awake");
				}
			}
		}

		/// <summary>One frame: Start, Update, coroutines and invokes, physics, LateUpdate, OnGUI, then
		/// destroys and a pending scene switch.</summary>
		public static void Frame ()
		{
			frameCount++;
			// Time advances by a fixed timeScale / 60 each frame, while in Unity it advances by
			// the measured frame time.
			Time.time += Time.deltaTime;
			foreach (GameObject g in objects.ToArray ())
				foreach (Component c in g.components.ToArray ()) {
					MonoBehaviour script = c as MonoBehaviour;
					if (script != null && script.awoken && !script.started && script.enabled && !script.destroyed && g.activeInHierarchy) {
						script.started = true;
						Call (script, "Start");
					}
					AudioSource source = c as AudioSource;
					if (source != null) {
						bool on = source.isOn;
						if (on && !source.wasOn && source.playOnAwake)
							source.Play ();
						source.wasOn = on;
					}
				}
			ForEachScript ("Update");
			RunRoutines ();
			RunInvokes ();
			// Physics steps once per frame, after Update and coroutines; Unity instead runs its
			// fixed-timestep physics before Update, zero or more times a frame.
			Physics.Step ();
			ForEachScript ("LateUpdate");
			GUI.drawn.Clear ();
			// OnGUI runs once per frame here, while Unity calls it once per GUI event, several
			// times a frame.
			ForEachScript ("OnGUI");
			foreach (AsyncOperation operation in loading.ToArray ()) {
				if (operation.progress < 0.9f)
					operation.progress = Math.Min (0.9f, operation.progress + 0.3f);
				else {
					operation.isDone = true;
					pendingScene = operation.sceneIndex;
				}
			}
			foreach (KeyValuePair<Object, float> entry in destroyQueue.ToArray ())
				if (Time.time >= entry.Value) {
					destroyQueue.Remove (entry);
					DestroyNow (entry.Key);
				}
			if (pendingScene.HasValue)
				LoadScene (pendingScene.Value);
		}

		static void ForEachScript (string message)
		{
			foreach (GameObject g in objects.ToArray ())
				foreach (Component c in g.components.ToArray ()) {
					MonoBehaviour script = c as MonoBehaviour;
					if (script != null && script.started && script.enabled && !script.destroyed && g.activeInHierarchy)
						Call (script, message);
				}
		}

		internal static MethodInfo FindMethod (Type type, string name)
		{
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string> (type, name);
			MethodInfo method;
			if (methods.TryGetValue (key, out method))
				return method;
			for (Type t = type; method == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name) {
						method = m;
						break;
					}
			return methods [key] = method;
		}

		static void Call (MonoBehaviour script, string name, params object[] args)
		{
			MethodInfo method = FindMethod (script.GetType (), name);
			if (method == null)
				return;
			try {
				method.Invoke (script, method.GetParameters ().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				// Only the exception message is printed, whereas Unity logs the whole exception
				// with its stack trace.
				Report (script.GetType ().Name, name, e.InnerException);
			}
		}

		internal static void Report (string type, string method, Exception e)
		{
			Console.WriteLine ("[error] " + type + "." + method + ": " + e.Message);
		}

		internal static void SendMessage (GameObject g, string name, object argument)
		{
			foreach (Component c in g.components.ToArray ()) {
				MonoBehaviour script = c as MonoBehaviour;
				if (script != null && script.awoken && !script.destroyed)
					Call (script, name, argument);
			}
		}

		internal static Coroutine StartRoutine (MonoBehaviour owner, IEnumerator body, string name)
		{
			Routine routine = new Routine { owner = owner, name = name };
			routine.stack.Push (body);
			if (Step (routine))
				routines.Add (routine);
			return new Coroutine ();
		}

		/// <summary>Runs a coroutine to its next yield; false once it has ended.</summary>
		static bool Step (Routine routine)
		{
			routine.operation = null;
			routine.resumeAt = 0;
			while (true) {
				IEnumerator top = routine.stack.Peek ();
				bool more;
				try {
					more = top.MoveNext ();
				} catch (Exception e) {
					Report (routine.owner.GetType ().Name, routine.name, e);
					more = false;
					routine.stack.Clear ();
				}
				if (!more) {
					if (routine.stack.Count > 0)
						routine.stack.Pop ();
					if (routine.stack.Count == 0)
						return false;
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator) {
					routine.stack.Push ((IEnumerator)current);
					continue;
				}
				if (current is WaitForSeconds)
					routine.resumeAt = Time.time + ((WaitForSeconds)current).seconds;
				else if (current is AsyncOperation)
					routine.operation = (AsyncOperation)current;
				return true;
			}
		}

		static void RunRoutines ()
		{
			foreach (Routine routine in routines.ToArray ()) {
				bool alive = routine.owner && routine.owner.gameObject.activeInHierarchy;
				if (alive && (routine.frame == frameCount || Time.time < routine.resumeAt || (routine.operation != null && !routine.operation.isDone)))
					continue;
				routine.frame = frameCount;
				if (!alive || !Step (routine))
					routines.Remove (routine);
			}
		}

		static void RunInvokes ()
		{
			foreach (Invocation invocation in invokes.ToArray ()) {
				bool alive = invocation.owner && invocation.owner.gameObject.activeInHierarchy;
				if (alive && (invocation.frame == frameCount || Time.time < invocation.time))
					continue;
				invokes.Remove (invocation);
				if (alive)
					Call (invocation.owner, invocation.method);
			}
		}

		static void MarkDestroyed (GameObject g)
		{
			g.destroyed = true;
			foreach (Component c in g.components)
				c.destroyed = true;
			foreach (Transform child in g.transform.children)
				MarkDestroyed (child.gameObject);
		}

		static void DestroyNow (Object obj)
		{
			if (!obj)
				return;
			GameObject g = obj as GameObject;
			Component c = obj as Component;
			if (g != null) {
				if (g.transform.parentTransform != null)
					g.transform.parentTransform.children.Remove (g.transform);
				MarkDestroyed (g);
				objects.RemoveAll (o => o.destroyed);
			} else if (c != null) {
				// Destroying a Transform is silently skipped, while Unity logs an error that a
				// Transform cannot be destroyed.
				if (!(c is Transform)) {
					c.destroyed = true;
					c.gameObject.components.Remove (c);
				}
			} else
				obj.destroyed = true;
		}

		internal static Object Clone (Object original, Pose? pose)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : original as GameObject;
			if (source == null)
				return new Object { name = original.name + "(Clone)" };
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			GameObject root = CloneTree (source, null, map);
			root.name = source.name + "(Clone)";
			root.transform.position = pose.HasValue ? pose.Value.position : source.transform.position;
			root.transform.rotation = pose.HasValue ? pose.Value.rotation : source.transform.rotation;
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform)) {
					CopyFields ((Component)pair.Key, (Component)pair.Value, map);
					((Component)pair.Value).CopyFrom ((Component)pair.Key);
				}
			AwakeTree (root);
			return map [original];
		}

		static GameObject CloneTree (GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject (source.name) { tag = source.tag, activeSelfFlag = source.activeSelfFlag };
			map [source] = g;
			map [source.transform] = g.transform;
			g.transform.localPosition = source.transform.localPosition;
			g.transform.localRotation = source.transform.localRotation;
			g.transform.localScale = source.transform.localScale;
			if (parent != null) {
				g.transform.parentTransform = parent;
				parent.children.Add (g.transform);
			}
			foreach (Component c in source.components)
				if (!(c is Transform) && !c.destroyed) {
					Component copy = (Component)Activator.CreateInstance (c.GetType (), true);
					g.Attach (copy);
					map [c] = copy;
				}
			foreach (Transform child in source.transform.children)
				if (!child.destroyed)
					CloneTree (child.gameObject, g.transform, map);
			return g;
		}

		/// <summary>Copies what Unity serializes: an engine type's fields, a script's public and
		/// [SerializeField] fields; references inside the cloned hierarchy point at the clones.</summary>
		static void CopyFields (Component source, Component copy, Dictionary<Object, Object> map)
		{
			for (Type t = source.GetType (); t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					bool engineType = t.Assembly == typeof(Engine).Assembly;
					if (f.IsDefined (typeof(NonSerializedAttribute)) || f.IsInitOnly || (!engineType && !f.IsPublic && f.GetCustomAttribute<SerializeField> () == null))
						continue;
					object value = f.GetValue (source);
					Array array = value as Array;
					if (array != null && typeof(Object).IsAssignableFrom (array.GetType ().GetElementType ())) {
						array = (Array)array.Clone ();
						for (int i = 0; i < array.Length; i++)
							array.SetValue (Remap (array.GetValue (i), map), i);
						value = array;
					}
					f.SetValue (copy, Remap (value, map));
				}
		}

		static object Remap (object value, Dictionary<Object, Object> map)
		{
			Object mapped;
			return value is Object && map.TryGetValue ((Object)value, out mapped) ? mapped : value;
		}

		internal static GameObject FindActive (Predicate<GameObject> match)
		{
			foreach (GameObject g in objects)
				if (g.activeInHierarchy && match (g))
					return g;
			return null;
		}

		internal static List<T> Active<T> () where T : Component
		{
			List<T> found = new List<T> ();
			foreach (GameObject g in objects)
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is T && !c.destroyed)
							found.Add ((T)c);
			return found;
		}

		internal static List<Collider> ActiveColliders () { return Active<Collider> ().FindAll (c => c.enabled); }

		/// <summary>Runs typed commands until quit or the end of input, then quits.</summary>
		public static void Run (TextReader input)
		{
			string line;
			while (!quit && (line = input.ReadLine ()) != null)
				Command (line);
			if (!quit)
				Application.Quit ();
		}

		public static void Command (string line)
		{
			string[] words = line.Trim ().Split (new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				return;
			string argument = words.Length > 1 ? words [1].Trim () : "";
			switch (words [0]) {
			case "wait":
				int frames = (int)Math.Round (float.Parse (argument, CultureInfo.InvariantCulture) * 60);
				for (int i = 0; i < frames && !quit; i++)
					Frame ();
				break;
			case "click":
				GameObject button = FindActive (g => g.name == argument && g.GetComponent<Button> () != null);
				if (button == null) {
					Console.WriteLine ("no active button " + argument);
					break;
				}
				button.GetComponent<Button> ().onClick.Invoke ();
				Frame ();
				break;
			case "tap":
				string[] xy = argument.Split (' ');
				tap = new Vector2 (float.Parse (xy [0], CultureInfo.InvariantCulture), float.Parse (xy [1], CultureInfo.InvariantCulture));
				Frame ();
				tap = null;
				Frame ();
				break;
			case "key":
				KeyCode key;
				if (!Enum.TryParse (argument, true, out key)) {
					Console.WriteLine ("no key " + argument);
					break;
				}
				keyDown = key;
				Frame ();
				keyDown = KeyCode.None;
				keyUp = key;
				Frame ();
				keyUp = KeyCode.None;
				break;
			case "aim":
				GameObject target = FindActive (g => g.name == argument);
				if (target == null || Camera.main == null)
					Console.WriteLine ("nothing to aim at named " + argument);
				else
					Camera.main.transform.LookAt (target.transform);
				break;
			case "show":
				Show ();
				break;
			case "quit":
				Application.Quit ();
				break;
			default:
				Console.WriteLine ("unknown command " + words [0]);
				break;
			}
		}

		static void Show ()
		{
			Console.WriteLine ("scene " + sceneName);
			foreach (GameObject g in objects)
				if (g.activeInHierarchy)
					foreach (Component c in g.components) {
						if (c is Text && ((Text)c).enabled)
							Console.WriteLine ("Text " + g.name + ": " + ((Text)c).text + (((Text)c).color.ToString () == "white" ? "" : " (" + ((Text)c).color + ")"));
						else if (c is Button)
							Console.WriteLine ("Button " + g.name);
						else if (c is Slider)
							Console.WriteLine ("Slider " + g.name + ": " + ((Slider)c).value.ToString ("0.##", CultureInfo.InvariantCulture));
					}
			foreach (string drawn in GUI.drawn)
				Console.WriteLine ("gui " + drawn);
		}
	}
}
