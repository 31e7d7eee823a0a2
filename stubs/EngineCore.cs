// Stand-in for the Unity engine's object model: Object, GameObject, Component, MonoBehaviour, Transform,
// and the Engine class, the part that the host (example/) drives: scene building, frames, coroutines,
// Invoke and level loads. No rendering; it only does what the scripts in src/ rely on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal virtual bool Alive { get { return !destroyed; } }

		public static bool operator ==(Object a, Object b) {
			bool aNull = ReferenceEquals(a, null) || !a.Alive;
			bool bNull = ReferenceEquals(b, null) || !b.Alive;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return o != null; }

		/// <summary>
		/// Unity delays destruction until the end of the current frame and then calls OnDestroy.
		/// This stub marks the object destroyed at once and never calls OnDestroy.
		/// </summary>
		public static void Destroy(Object o) {
			if (o == null) return;
			if (o is GameObject) Engine.DestroyObject((GameObject)o);
			else if (o is Component) Engine.DestroyComponent((Component)o);
			else o.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object o) {
			GameObject go = o is Component ? ((Component)o).gameObject : o as GameObject;
			if (go != null) go.keep = true;
		}

		/// <summary>
		/// Only a GameObject can be copied here, and a component passed as original throws
		/// InvalidCastException. Unity's Instantiate also clones a component together with its
		/// object.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = Engine.Clone((GameObject)original, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.WakeTree(copy);
			return copy;
		}

		internal Object ShallowCopy() { return (Object)MemberwiseClone(); }

		public override string ToString() { return name; }
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		bool active = true;

		/// <summary>
		/// Any string is accepted as a tag in this stub, while Unity throws when the tag is not
		/// defined in the project.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name, params Type[] types) {
			this.name = name;
			transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
			foreach (Type t in types) if (t != typeof(RectTransform)) AddComponent(t);
		}

		internal override bool Alive { get { return !destroyed; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			if (active == value) return;
			List<GameObject> tree = Engine.Tree(this);
			List<bool> before = tree.Select(g => g.activeInHierarchy).ToList();
			active = value;
			for (int i = 0; i < tree.Count; i++) {
				if (before[i] != tree[i].activeInHierarchy) Engine.ActiveChanged(tree[i], !before[i]);
			}
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component GetComponent(Type type) {
			foreach (Component c in components) if (type.IsInstanceOfType(c) && c.Alive) return c;
			return null;
		}

		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().Where(c => c.Alive).ToArray(); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }

		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			bool received = false;
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList()) {
				if (mb.Alive && Engine.Call(mb, methodName, value)) received = true;
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		/// <summary>
		/// Only the object's own name is matched here. Unity's Find also accepts a path, such as a
		/// parent and child separated by a slash.
		/// </summary>
		public static GameObject Find(string name) {
			return Engine.objects.FirstOrDefault(g => g.Alive && g.name == name && g.activeInHierarchy);
		}

		/// <summary>
		/// An undefined tag gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.objects.Where(g => g.Alive && g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		internal override bool Alive { get { return !destroyed && gameObject != null && gameObject.Alive; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }

		public AudioSource audio { get { return gameObject.audio; } }
		public Collider2D collider2D { get { return gameObject.collider2D; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
	}

	public class Behaviour : Component {
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value) return;
				isEnabled = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null && mb.awoken && gameObject.activeInHierarchy) Engine.Call(mb, value ? "OnEnable" : "OnDisable", null);
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Pending(this, methodName, Time.time + time)); }

		public Coroutine StartCoroutine(string methodName) {
			MethodInfo m = Engine.Method(GetType(), methodName, 0);
			return StartCoroutine((IEnumerator)m.Invoke(this, null));
		}

		public Coroutine StartCoroutine(IEnumerator routine) {
			Coroutine c = new Coroutine(this, routine);
			if (Engine.Step(c)) Engine.routines.Add(c);
			return c;
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component {
		Vector3 worldPosition, euler;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localScale = Vector3.one;

		public Vector3 position {
			get { return worldPosition; }
			set {
				Vector3 delta = value - worldPosition;
				worldPosition = value;
				foreach (Transform child in children) child.position = child.position + delta;
			}
		}

		public Vector3 eulerAngles {
			get { return euler; }
			set { euler = value; }
		}

		/// <summary>
		/// Setting a parent's rotation here changes only its own angles, so its children neither
		/// turn nor move. In Unity they rotate with it.
		/// </summary>
		public Quaternion rotation {
			get { return Quaternion.Euler(euler.x, euler.y, euler.z); }
			set { euler = value.eulerAngles; }
		}

		public Transform parent {
			get { return parentTransform != null && parentTransform.Alive ? parentTransform : null; }
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}
	}

	public class RectTransform : Transform {
		public Vector2 anchoredPosition;
	}

	public class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object waitingFor;
		internal float resumeAt;
		internal int steppedFrame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }
	}

	/// <summary>
	/// The engine's loop, driven by the host: it builds scenes, runs frames and loads levels.
	/// </summary>
	public static class Engine {
		internal class Pending {
			public MonoBehaviour owner; public string method; public float at;
			public Pending(MonoBehaviour owner, string method, float at) { this.owner = owner; this.method = method; this.at = at; }
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static bool building;
		internal static string pendingLevel;
		static int frame;

		/// <summary>Seconds of game time in one frame (before Time.timeScale).</summary>
		public static float frameStep = 0.02f;
		/// <summary>Builds the named scene's objects; called by LoadLevel at the end of a frame.</summary>
		public static Action<string> sceneBuilder;
		/// <summary>The host's per-frame part of the physics step (triggers, animations of the scene's assets).</summary>
		public static Action onPhysics;
		public static bool quitRequested;
		/// <summary>How many levels have loaded since the start.</summary>
		public static int levelsLoaded;

		public static IList<GameObject> Objects { get { return objects.Where(g => g.Alive).ToList(); } }

		/// <summary>Builds objects as one scene: their Awake and OnEnable run once all of them exist.</summary>
		public static void BuildScene(Action build) {
			building = true;
			try { build(); } finally { building = false; }
			foreach (GameObject go in objects.ToList()) if (go.Alive && go.activeInHierarchy) Wake(go);
		}

		/// <summary>Destroys every object and clears time, input and pending work (a fresh start).</summary>
		public static void Reset() {
			foreach (GameObject go in objects.ToList()) DestroyObject(go);
			objects.Clear(); invokes.Clear(); routines.Clear(); loads.Clear(); keys.Clear();
			pendingLevel = null; quitRequested = false; frame = 0;
			Time.time = 0; Time.timeSinceLevelLoad = 0; Time.timeScale = 1;
			Application.loadedLevelName = string.Empty;
			AudioListener.volume = 1; AudioListener.pause = false;
		}

		public static void PressKey(KeyCode key) { keys.Add(key); }
		internal static bool KeyDown(KeyCode key) { return keys.Contains(key); }

		/// <summary>Runs one frame; input, when given, is handled before the scripts' Update, as the engine handles taps.</summary>
		public static void Frame(Action input = null) {
			frame++;
			Time.deltaTime = frameStep * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			foreach (MonoBehaviour mb in Running()) {
				if (!mb.started && mb.Alive && mb.enabled && mb.gameObject.activeInHierarchy) { mb.started = true; Call(mb, "Start", null); }
			}
			foreach (GameObject go in objects.ToList()) {
				Rigidbody2D body = go.GetComponent<Rigidbody2D>();
				if (body != null && go.activeInHierarchy) body.Simulate(Time.deltaTime);
			}
			if (onPhysics != null) onPhysics();
			if (input != null) input();
			foreach (MonoBehaviour mb in Running()) {
				if (mb.started && mb.Alive && mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "Update", null);
			}
			foreach (Pending p in invokes.Where(p => p.at <= Time.time).ToList()) {
				invokes.Remove(p);
				if (p.owner.Alive) Call(p.owner, p.method, null);
			}
			Resume(false);
			Resume(true);
			keys.Clear();
			if (pendingLevel != null) LoadPending();
		}

		static IEnumerable<MonoBehaviour> Running() {
			return objects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList()).Where(mb => mb.awoken);
		}

		static void Resume(bool endOfFrame) {
			foreach (Coroutine c in routines.ToList()) {
				if (!c.owner.Alive || !c.owner.gameObject.activeInHierarchy) { routines.Remove(c); continue; }
				if (c.steppedFrame == frame || (c.waitingFor is WaitForEndOfFrame) != endOfFrame) continue;
				WaitForSeconds wait = c.waitingFor as WaitForSeconds;
				AsyncOperation load = c.waitingFor as AsyncOperation;
				if ((wait != null && Time.time < c.resumeAt) || (load != null && !load.isDone)) continue;
				if (!Step(c)) routines.Remove(c);
			}
		}

		internal static bool Step(Coroutine c) {
			c.steppedFrame = frame;
			if (!c.routine.MoveNext()) return false;
			c.waitingFor = c.routine.Current;
			WaitForSeconds wait = c.waitingFor as WaitForSeconds;
			if (wait != null) c.resumeAt = Time.time + wait.seconds;
			return true;
		}

		internal static AsyncOperation RequestLoad(string level) {
			pendingLevel = level;
			AsyncOperation op = new AsyncOperation(level);
			loads.Add(op);
			return op;
		}

		static void LoadPending() {
			string level = pendingLevel;
			pendingLevel = null;
			foreach (GameObject go in objects.ToList()) if (go.Alive && Root(go).keep == false && go.transform.parent == null) DestroyObject(go);
			objects.RemoveAll(g => !g.Alive);
			Application.loadedLevelName = level;
			levelsLoaded++;
			Time.timeSinceLevelLoad = 0;
			if (sceneBuilder != null) BuildScene(() => sceneBuilder(level));
			foreach (AsyncOperation op in loads.Where(o => o.level == level).ToList()) { op.isDone = true; loads.Remove(op); }
		}

		static GameObject Root(GameObject go) {
			while (go.transform.parent != null) go = go.transform.parent.gameObject;
			return go;
		}

		internal static List<GameObject> Tree(GameObject go) {
			List<GameObject> tree = new List<GameObject> { go };
			foreach (Transform child in go.transform.children.ToList()) tree.AddRange(Tree(child.gameObject));
			return tree;
		}

		internal static void Added(Component c) {
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && !building && c.gameObject.activeInHierarchy) { mb.awoken = true; Call(mb, "Awake", null); if (mb.enabled) Call(mb, "OnEnable", null); }
		}

		static void Wake(GameObject go) {
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList()) {
				if (mb.awoken || !mb.Alive || !go.activeInHierarchy) continue;
				mb.awoken = true;
				Call(mb, "Awake", null);
				if (mb.enabled && mb.Alive) Call(mb, "OnEnable", null);
			}
		}

		internal static void WakeTree(GameObject go) { foreach (GameObject g in Tree(go)) if (g.activeInHierarchy) Wake(g); }

		internal static void ActiveChanged(GameObject go, bool nowActive) {
			if (building) return;
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList()) {
				if (!mb.Alive) continue;
				if (nowActive && !mb.awoken) { mb.awoken = true; Call(mb, "Awake", null); if (mb.enabled && mb.Alive) Call(mb, "OnEnable", null); }
				else if (mb.awoken && mb.enabled) Call(mb, nowActive ? "OnEnable" : "OnDisable", null);
			}
			if (!nowActive) routines.RemoveAll(c => c.owner.gameObject == go);
		}

		internal static void DestroyObject(GameObject go) {
			if (go.destroyed) return;
			foreach (Transform child in go.transform.children.ToList()) DestroyObject(child.gameObject);
			bool active = go.activeInHierarchy;
			go.destroyed = true;
			if (active) foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>()) if (mb.awoken && mb.enabled) Call(mb, "OnDisable", null);
			go.transform.parent = null;
			objects.Remove(go);
		}

		internal static void DestroyComponent(Component c) {
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && mb.awoken && mb.enabled && c.gameObject.activeInHierarchy) Call(mb, "OnDisable", null);
			c.destroyed = true;
			c.gameObject.components.Remove(c);
		}

		internal static GameObject Clone(GameObject source, Transform parent) {
			GameObject go = new GameObject(parent == null ? source.name + "(Clone)" : source.name);
			go.tag = source.tag;
			// Only position and scale are copied here, not rotation, so cloned objects start
			// unrotated apart from the root that Instantiate turns afterwards. Unity copies the
			// whole transform of every object.
			go.transform.position = source.transform.position;
			go.transform.localScale = source.transform.localScale;
			go.transform.parent = parent;
			foreach (Component c in source.components.Where(c => !(c is Transform))) {
				// Components are copied field by field, so a field that refers to another object
				// of the copied hierarchy still points into the original. Unity's Instantiate
				// remaps such references to the new copies.
				Component copy = (Component)c.ShallowCopy();
				copy.gameObject = go;
				MonoBehaviour mb = copy as MonoBehaviour;
				if (mb != null) { mb.awoken = false; mb.started = false; }
				go.components.Add(copy);
			}
			foreach (Transform child in source.transform.children) Clone(child.gameObject, go.transform);
			if (!source.activeSelf) go.SetActive(false);
			return go;
		}

		internal static MethodInfo Method(Type type, string name, int args) {
			string key = type.FullName + ":" + name + ":" + args;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType) {
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
			}
			methods[key] = m;
			return m;
		}

		/// <summary>Calls a script's method by name, private ones too, with the argument if it takes one; false when it has none.</summary>
		public static bool Call(MonoBehaviour mb, string name, object arg) {
			MethodInfo m = arg != null ? Method(mb.GetType(), name, 1) : null;
			if (m == null) m = Method(mb.GetType(), name, 0);
			if (m == null && arg == null) m = Method(mb.GetType(), name, 1);
			if (m == null) return false;
			object[] args = m.GetParameters().Length == 0 ? null : new object[] { Convert(arg, m.GetParameters()[0].ParameterType) };
			// An exception from the script is rethrown to the caller and stops the rest of the
			// frame. Unity logs an exception from a script callback and goes on with the other
			// scripts.
			try { m.Invoke(mb, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
			return true;
		}

		static object Convert(object arg, Type type) {
			if (arg == null || type.IsInstanceOfType(arg)) return arg;
			if (arg is string && type != typeof(string)) return System.Convert.ChangeType(arg, type, System.Globalization.CultureInfo.InvariantCulture);
			return System.Convert.ChangeType(arg, type);
		}
	}
}
