// Not a Unity API: the one class through which the host program and the tests play Unity's part
// (register scenes and prefabs, run frames, hold keys and the mouse, press a pointer, set ad or purchase results).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static readonly string[] layerNames = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Tree", "Button", "Floor", "DropThing" };

		static List<GameObject> objects = new List<GameObject> ();
		static long nextOrder;
		internal static bool loading;
		internal static bool buildingAsset;
		internal static long frameCount;
		static float fixedAcc;
		static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static Dictionary<string, Func<GameObject>> prefabRecipes = new Dictionary<string, Func<GameObject>> ();
		static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject> ();
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object> ();
		static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>> ();
		static string pendingScene;
		static AsyncOperation pendingOp;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		internal static bool mouse, mouseDown, mouseUp;
		internal static Vector3 mousePos;

		/// <summary>The name of the scene now running.</summary>
		public static string sceneName { get; private set; }
		/// <summary>What Unity Ads would answer: null while no ad is available (the default).</summary>
		public static Advertisements.ShowResult? adResult;
		/// <summary>Set by a test's own call only: the next purchase is paid.</summary>
		public static bool payNextPurchase;
		/// <summary>Addresses that Application.OpenURL was asked to open.</summary>
		public static List<string> openedUrls = new List<string> ();

		public static void RegisterScene (string name, Action build) { scenes [name] = build; }
		public static void RegisterPrefab (string path, Func<GameObject> build) { prefabRecipes [path] = build; prefabs.Remove (path); }
		public static void RegisterAsset (string path, Object asset) { assets [path] = asset; }
		public static bool HasScene (string name) { return scenes.ContainsKey (name); }
		/// <summary>A field a recipe leaves empty on purpose: it stays null, as an unset field in a scene file does.</summary>
		public static void LeaveEmpty (Component c, string field) { leftEmpty.Add (Tuple.Create ((object)c, field)); }
		static HashSet<Tuple<object, string>> leftEmpty = new HashSet<Tuple<object, string>> ();

		/// <summary>Forgets every object, scene and setting: a fresh engine for the next test.</summary>
		public static void Reset ()
		{
			foreach (GameObject go in objects) {
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			objects.Clear (); destroyQueue.Clear (); prefabs.Clear (); assets.Clear ();
			scenes.Clear (); prefabRecipes.Clear ();
			pendingScene = null; pendingOp = null; sceneName = null;
			keys.Clear (); keysDown.Clear (); mouse = mouseDown = mouseUp = false;
			adResult = null; payNextPurchase = false; openedUrls.Clear (); leftEmpty.Clear ();
			frameCount = 0; fixedAcc = 0;
			Time.Reset ();
			PlayerPrefs.Reload ();
			Physics.pairs.Clear ();
		}

		internal static void Register (GameObject go)
		{
			go.order = nextOrder++;
			if (buildingAsset) go.isAsset = true;
			else objects.Add (go);
		}

		public static IEnumerable<GameObject> AllObjects ()
		{
			return objects.Where (o => !o.destroyed).ToArray ();
		}

		// ---- life cycle ----

		internal static void Activate (GameObject root)
		{
			if (root.isAsset || loading) return;
			List<MonoBehaviour> list = new List<MonoBehaviour> ();
			CollectActive (root, list);
			foreach (AudioSource a in root.GetComponentsInChildren<AudioSource> ())
				if (a.playOnAwake && a.enabled && !a.isPlaying) a.Play ();
			foreach (MonoBehaviour mb in list) {
				if (mb.destroyed || !mb.gameObject.activeInHierarchy) continue;
				if (!mb.awoken) {
					mb.awoken = true;
					Call (mb, "Awake", null);
				}
				if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call (mb, "OnEnable", null);
			}
		}

		static void CollectActive (GameObject g, List<MonoBehaviour> list)
		{
			if (!g.activeInHierarchy) return;
			foreach (Component c in g.components) if (c is MonoBehaviour) list.Add ((MonoBehaviour)c);
			foreach (Transform t in g.transform.children.ToArray ()) CollectActive (t.gameObject, list);
		}

		internal static void Deactivate (GameObject root)
		{
			foreach (MonoBehaviour mb in root.GetComponentsInChildren<MonoBehaviour> (true)) {
				if (!mb.awoken || mb.gameObject.activeInHierarchy) continue;
				mb.routines.Clear ();
				if (mb.enabled) Call (mb, "OnDisable", null);
			}
		}

		static Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo> ();

		static MethodInfo FindMethod (Type t, string name, int argc)
		{
			string key = t.FullName + "." + name + "/" + argc;
			MethodInfo m;
			if (methodCache.TryGetValue (key, out m)) return m;
			for (Type s = t; s != null && s != typeof (MonoBehaviour); s = s.BaseType) {
				m = s.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault (x => x.Name == name && x.GetParameters ().Length == argc);
				if (m != null) break;
			}
			methodCache [key] = m;
			return m;
		}

		/// <summary>Sends a message by name to one behaviour, as Unity does (private methods too).</summary>
		public static bool Call (MonoBehaviour mb, string name, object[] args)
		{
			MethodInfo m = FindMethod (mb.GetType (), name, args == null ? 0 : args.Length);
			if (m == null) return false;
			try {
				object r = m.Invoke (mb, args);
				if (r is IEnumerator) mb.StartCoroutine ((IEnumerator)r);
			} catch (TargetInvocationException e) {
				Debug.LogException (e.InnerException);
			}
			return true;
		}

		// ---- frames ----

		/// <summary>Runs one frame of dt seconds of real time.</summary>
		public static void Frame (float dt)
		{
			// While a request is on its way, a frame takes its real time, as in a player.
			if (WWW.pending > 0) System.Threading.Thread.Sleep ((int)(dt * 1000f));
			frameCount++;
			Time.BeginFrame (dt);
			MonoBehaviour[] live = LiveBehaviours ();
			foreach (MonoBehaviour mb in live)
				if (!mb.started && Runs (mb)) { mb.started = true; Call (mb, "Start", null); }

			fixedAcc += Time.deltaTime;
			int steps = 0;
			float frameDelta = Time.deltaTime;
			while (fixedAcc >= Time.fixedDeltaTime && steps < 5) {
				fixedAcc -= Time.fixedDeltaTime;
				steps++;
				// deltaTime switches to the fixed step as in Unity. Time.time keeps the frame's
				// value, whereas Unity's Time.time inside FixedUpdate reads the fixed-step time.
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (MonoBehaviour mb in LiveBehaviours ()) if (mb.started && Runs (mb)) Call (mb, "FixedUpdate", null);
				Physics.Step (Time.fixedDeltaTime);
			}
			// After five fixed steps in one frame the rest of the gathered time is dropped, so a
			// frame longer than five steps (0.1 s at the default 0.02) loses physics time. Unity
			// bounds catch-up by Time.maximumDeltaTime instead.
			if (steps == 5) fixedAcc = 0;
			Time.deltaTime = frameDelta;

			foreach (MonoBehaviour mb in live) if (mb.started && Runs (mb)) Call (mb, "Update", null);
			RunCoroutines (false);
			foreach (MonoBehaviour mb in live) if (mb.started && Runs (mb)) Call (mb, "LateUpdate", null);
			// Coroutines waiting on WaitForEndOfFrame resume right after LateUpdate, since nothing
			// is rendered. In Unity they resume after rendering, just before the frame is shown.
			RunCoroutines (true);
			keysDown.Clear (); mouseDown = false; mouseUp = false;
			EndOfFrame ();
		}

		static bool Runs (MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.awoken && mb.gameObject.activeInHierarchy; }

		static MonoBehaviour[] LiveBehaviours ()
		{
			List<MonoBehaviour> r = new List<MonoBehaviour> ();
			foreach (GameObject go in objects.ToArray ())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray ())
						if (c is MonoBehaviour && !c.destroyed) r.Add ((MonoBehaviour)c);
			return r.ToArray ();
		}

		static void RunCoroutines (bool endOfFrame)
		{
			foreach (MonoBehaviour mb in LiveBehaviours ()) {
				foreach (Coroutine co in mb.routines.ToArray ()) {
					if (co.AtEndOfFrame != endOfFrame || !co.Ready ()) continue;
					if (mb.destroyed || !mb.gameObject.activeInHierarchy) break;
					co.Step ();
				}
				mb.routines.RemoveAll (c => c.done);
			}
		}

		/// <summary>Runs frames at 30 per second for the given seconds of real time.</summary>
		public static void Run (float seconds)
		{
			int n = Math.Max (1, (int)Math.Round (seconds * 30f));
			for (int i = 0; i < n; i++) Frame (1f / 30f);
		}

		internal static void QueueDestroy (Object obj, float t)
		{
			destroyQueue.Add (new KeyValuePair<Object, float> (obj, Time.time + t));
		}

		static void EndOfFrame ()
		{
			var due = destroyQueue.Where (p => p.Value <= Time.time).ToList ();
			destroyQueue.RemoveAll (p => p.Value <= Time.time);
			foreach (var p in due) DestroyNow (p.Key);
			if (pendingScene != null) {
				string name = pendingScene;
				AsyncOperation op = pendingOp;
				pendingScene = null; pendingOp = null;
				foreach (GameObject go in objects.ToArray ())
					if (go.transform.parent == null && !go.keep && !go.destroyed) DestroyNow (go);
				BuildScene (name);
				if (op != null) op.done = true;
			}
			objects.RemoveAll (o => o.destroyed);
		}

		static void DestroyNow (Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject) {
				GameObject go = (GameObject)obj;
				bool wasActive = go.activeInHierarchy;
				foreach (Transform c in go.transform.children.ToArray ()) DestroyNow (c.gameObject);
				foreach (Component c in go.components.ToArray ()) {
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.awoken) {
						if (wasActive && mb.enabled) Call (mb, "OnDisable", null);
						Call (mb, "OnDestroy", null);
						mb.routines.Clear ();
					}
					c.destroyed = true;
				}
				if (go.transform.parent != null) go.transform.parent.children.Remove (go.transform);
				go.destroyed = true;
			} else if (obj is Component) {
				Component c = (Component)obj;
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.awoken) {
					if (mb.isActiveAndEnabled) Call (mb, "OnDisable", null);
					Call (mb, "OnDestroy", null);
					mb.routines.Clear ();
				}
				c.destroyed = true;
				c.gameObject.components.Remove (c);
			} else {
				obj.destroyed = true;
			}
		}

		// ---- scenes and prefabs ----

		internal static AsyncOperation RequestScene (string name)
		{
			if (!scenes.ContainsKey (name)) {
				Debug.Log ("Scene '" + name + "' has no recipe yet; staying in " + sceneName + ".");
				return new AsyncOperation ();
			}
			pendingScene = name;
			pendingOp = new AsyncOperation ();
			return pendingOp;
		}

		/// <summary>Builds a registered scene now (the first scene, or in tests), then wakes its objects.</summary>
		public static void LoadScene (string name)
		{
			foreach (GameObject go in objects.ToArray ())
				if (go.transform.parent == null && !go.keep && !go.destroyed) DestroyNow (go);
			objects.RemoveAll (o => o.destroyed);
			BuildScene (name);
		}

		static void BuildScene (string name)
		{
			int first = objects.Count;
			loading = true;
			try {
				scenes [name] ();
			} finally {
				loading = false;
			}
			sceneName = name;
			List<GameObject> built = objects.Skip (first).ToList ();
			foreach (GameObject go in built) Wire (go, built);
			foreach (GameObject go in built) if (go.transform.parent == null) Activate (go);
		}

		/// <summary>The asset built from a registered prefab recipe, or null for a path nothing registered.</summary>
		internal static GameObject Prefab (string path)
		{
			GameObject p;
			if (prefabs.TryGetValue (path, out p)) return p;
			Func<GameObject> recipe;
			if (!prefabRecipes.TryGetValue (path, out recipe)) return null;
			bool was = buildingAsset;
			buildingAsset = true;
			List<GameObject> made = new List<GameObject> ();
			try {
				p = recipe ();
			} finally {
				buildingAsset = was;
			}
			p.name = path.Substring (path.LastIndexOf ('/') + 1);
			List<GameObject> all = new List<GameObject> ();
			foreach (Transform t in p.GetComponentsInChildren<Transform> (true)) all.Add (t.gameObject);
			foreach (GameObject go in all) Wire (go, all);
			prefabs [path] = p;
			return p;
		}

		/// <summary>
		/// What a scene file gives a field that a recipe leaves null: for a game script's type, the scene's own
		/// component of that type; for an engine type (Text, Image, Transform...), a child object holding it
		/// (GameObject fields: an inactive child). Null arrays and strings become empty, as Unity serialises them.
		/// </summary>
		static void Wire (GameObject go, List<GameObject> scope)
		{
			foreach (Component c in go.components.ToArray ()) {
				if (!(c is MonoBehaviour) || c.GetType ().Assembly == typeof (Host).Assembly) continue;
				foreach (FieldInfo f in Cloner.Fields (c.GetType ())) {
					if (!f.IsPublic || f.GetValue (c) != null || leftEmpty.Contains (Tuple.Create ((object)c, f.Name))) continue;
					Type ft = f.FieldType;
					if (ft == typeof (string)) {
						f.SetValue (c, string.Empty);
					} else if (ft.IsArray && typeof (Object).IsAssignableFrom (ft.GetElementType ())) {
						f.SetValue (c, Array.CreateInstance (ft.GetElementType (), 0));
					} else if (ft == typeof (GameObject)) {
						// Unity leaves a reference field that nobody assigned null. Here the field
						// gets a new child named after it, kept inactive so that nothing on it
						// wakes or shows.
						GameObject child = NewChild (go, f.Name);
						child.SetActive (false);
						f.SetValue (c, child);
					} else if (typeof (Component).IsAssignableFrom (ft) && !ft.IsAbstract) {
						Component found = null;
						bool engineType = ft.Assembly == typeof (Host).Assembly;
						if (!engineType)
							foreach (GameObject o in scope) { found = o.GetComponent (ft); if (found != null) break; }
						// Likewise, an engine component type gets a child holding a new one, where
						// Unity would leave the field null. A game script type is only looked up
						// among the scene's or prefab's objects and stays null if none has it.
						if (found == null && engineType) found = NewChild (go, f.Name).AddComponent (ft);
						if (found != null) f.SetValue (c, found);
					} else if (typeof (Object).IsAssignableFrom (ft) && !typeof (Component).IsAssignableFrom (ft) && ft != typeof (Object)) {
						// Art and other asset fields get a placeholder from Resources.Placeholder,
						// or null for types it does not make. Unity leaves an unassigned field
						// null.
						f.SetValue (c, Resources.Placeholder (ft, go.name + "/" + f.Name));
					}
				}
			}
		}

		static GameObject NewChild (GameObject parent, string name)
		{
			GameObject child = new GameObject (name);
			if (parent.transform is RectTransform) child.AddComponent<RectTransform> ();
			child.transform.SetParent (parent.transform, false);
			return child;
		}

		// ---- input ----

		public static void SetKey (KeyCode key, bool down)
		{
			if (down && !keys.Contains (key)) keysDown.Add (key);
			if (down) keys.Add (key); else keys.Remove (key);
		}

		public static void SetMouse (Vector3 position, bool down)
		{
			mousePos = position;
			if (down && !mouse) mouseDown = true;
			if (!down && mouse) mouseUp = true;
			mouse = down;
		}

		/// <summary>Presses a pointer on a UI component: down, dragged by (dx, dy) pixels while held for the seconds, then up.</summary>
		public static void Press (Component target, float seconds, float dx, float dy)
		{
			Vector2 start = UIPoints.ScreenPoint (target.transform as RectTransform);
			var data = new EventSystems.PointerEventData { position = start };
			// Handlers are called directly on the target's own components, so no raycast picks the
			// object on top and nothing bubbles to parents. Unity's EventSystem sends the press to
			// the topmost raycast target and up its hierarchy to the first object that handles it.
			foreach (var h in target.GetComponents<EventSystems.IPointerDownHandler> ()) h.OnPointerDown (data);
			int n = Math.Max (1, (int)Math.Round (seconds * 30f));
			for (int i = 1; i <= n; i++) {
				data.position = new Vector2 (start.x + dx * i / n, start.y + dy * i / n);
				if (dx != 0 || dy != 0)
					foreach (var h in target.GetComponents<EventSystems.IDragHandler> ()) h.OnDrag (data);
				Frame (1f / 30f);
			}
			foreach (var h in target.GetComponents<EventSystems.IPointerUpHandler> ()) h.OnPointerUp (data);
			Frame (1f / 30f);
		}
	}
}
