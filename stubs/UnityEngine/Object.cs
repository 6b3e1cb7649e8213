// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform, RectTransform.
// Destroyed objects compare equal to null; Destroy takes effect at the end of the frame; Instantiate clones field by field.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objName;
		internal bool destroyed;

		public virtual string name { get { return objName; } set { objName = value; } }

		public static bool operator == (Object a, Object b)
		{
			bool an = ReferenceEquals (a, null) || a.destroyed;
			bool bn = ReferenceEquals (b, null) || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return ReferenceEquals (this, o) || (o == null && destroyed); }
		public override int GetHashCode () { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode (this); }
		public override string ToString () { return name + " (" + GetType ().Name + ")"; }

		public static void Destroy (Object obj) { Destroy (obj, 0f); }
		public static void Destroy (Object obj, float t)
		{
			if (obj == null) return;
			Host.QueueDestroy (obj, t);
		}
		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component) go = ((Component)target).gameObject;
			if (go != null) go.transform.root.gameObject.keep = true;
		}
		/// <summary>
		/// Places the clone at the origin with no rotation; Unity's one-argument Instantiate keeps
		/// the original's position and rotation.
		/// </summary>
		public static Object Instantiate (Object original) { return Instantiate (original, Vector3.zero, Quaternion.identity); }
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			if (original == null) throw new ArgumentException ("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = Cloner.Clone (src);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Activate (copy);
			if (original is Component) return copy.GetComponent (original.GetType ());
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool activeSelfFlag = true;
		internal bool keep;
		internal bool isAsset;
		internal long order;
		/// <summary>
		/// Any string may be stored here; in Unity, assigning a tag that is not defined throws.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject () : this ("New Game Object") { }
		public GameObject (string name)
		{
			this.name = name;
			AddInternal (new Transform ());
			Host.Register (this);
		}

		public Transform transform { get { return (Transform)components [0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy {
			get {
				if (destroyed || !activeSelfFlag) return false;
				Transform p = transform.parent;
				return p == null || p.gameObject.activeInHierarchy;
			}
		}
		public bool CompareTag (string t) { return tag == t; }

		public void SetActive (bool value)
		{
			if (activeSelfFlag == value) return;
			bool before = activeInHierarchy;
			activeSelfFlag = value;
			bool after = activeInHierarchy;
			if (!before && after) Host.Activate (this);
			else if (before && !after) Host.Deactivate (this);
		}

		internal Component AddInternal (Component c)
		{
			c.go = this;
			components.Add (c);
			return c;
		}
		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }
		public Component AddComponent (Type t)
		{
			if (t == typeof (RectTransform) || t == typeof (Transform)) {
				if (t == typeof (RectTransform) && !(transform is RectTransform)) {
					Transform old = transform;
					RectTransform rt = new RectTransform ();
					rt.go = this;
					rt.TakeOver (old);
					components [0] = rt;
				}
				return transform;
			}
			Component c = (Component)Activator.CreateInstance (t, true);
			AddInternal (c);
			if (activeInHierarchy && !Host.loading) Host.Activate (this);
			return c;
		}

		public Component GetComponent (Type t)
		{
			foreach (Component c in components)
				if (t.IsInstanceOfType (c) && !c.destroyed) return c;
			return null;
		}
		public T GetComponent<T> () { return (T)(object)GetComponent (typeof (T)); }
		public T[] GetComponents<T> ()
		{
			List<T> r = new List<T> ();
			foreach (Component c in components) if (c is T && !c.destroyed) r.Add ((T)(object)c);
			return r.ToArray ();
		}
		public T GetComponentInChildren<T> () { return GetComponentInChildren<T> (false); }
		public T GetComponentInChildren<T> (bool includeInactive)
		{
			T[] all = GetComponentsInChildren<T> (includeInactive);
			return all.Length > 0 ? all [0] : default (T);
		}
		public T[] GetComponentsInChildren<T> () { return GetComponentsInChildren<T> (false); }
		public T[] GetComponentsInChildren<T> (bool includeInactive)
		{
			List<T> r = new List<T> ();
			Collect (this, includeInactive, r);
			return r.ToArray ();
		}
		static void Collect<T> (GameObject g, bool inactive, List<T> r)
		{
			if (!inactive && !g.activeInHierarchy) return;
			foreach (Component c in g.components) if (c is T && !c.destroyed) r.Add ((T)(object)c);
			foreach (Transform ch in g.transform.children) Collect (ch.gameObject, inactive, r);
		}
		public T GetComponentInParent<T> ()
		{
			for (Transform t = transform; t != null; t = t.parent) {
				T c = t.gameObject.GetComponent<T> ();
				if (c != null) return c;
			}
			return default (T);
		}
		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour) Host.Call ((MonoBehaviour)c, methodName, value == null ? null : new object[] { value });
		}
		/// <summary>
		/// Matches the whole name only; Unity treats a name that contains '/' as a path through the
		/// hierarchy.
		/// </summary>
		public static GameObject Find (string name)
		{
			foreach (GameObject go in Host.AllObjects ())
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public Component GetComponent (Type t) { return go.GetComponent (t); }
		public T GetComponent<T> () { return go.GetComponent<T> (); }
		public T[] GetComponents<T> () { return go.GetComponents<T> (); }
		public T GetComponentInChildren<T> () { return go.GetComponentInChildren<T> (); }
		public T GetComponentInChildren<T> (bool includeInactive) { return go.GetComponentInChildren<T> (includeInactive); }
		public T[] GetComponentsInChildren<T> () { return go.GetComponentsInChildren<T> (); }
		public T[] GetComponentsInChildren<T> (bool includeInactive) { return go.GetComponentsInChildren<T> (includeInactive); }
		public T GetComponentInParent<T> () { return go.GetComponentInParent<T> (); }
		public bool CompareTag (string t) { return go.tag == t; }
		public void SendMessage (string methodName, object value = null) { go.SendMessage (methodName, value); }
	}

	public class Behaviour : Component
	{
		bool enabledFlag = true;
		public bool enabled {
			get { return enabledFlag; }
			set {
				if (enabledFlag == value) return;
				enabledFlag = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null && mb.awoken && gameObject.activeInHierarchy) Host.Call (mb, value ? "OnEnable" : "OnDisable", null);
			}
		}
		public bool isActiveAndEnabled { get { return enabledFlag && go != null && go.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal List<Coroutine> routines = new List<Coroutine> ();

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine co = new Coroutine (this, routine);
			routines.Add (co);
			co.Step ();
			return co;
		}
		public void StopCoroutine (IEnumerator routine)
		{
			foreach (Coroutine c in routines) if (c.stack.Count > 0 && c.stack [0] == routine) c.done = true;
		}
		public void StopCoroutine (Coroutine routine) { if (routine != null) routine.done = true; }
		public void StopAllCoroutines ()
		{
			foreach (Coroutine c in routines) c.done = true;
			routines.Clear ();
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal List<Transform> children = new List<Transform> ();
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Vector3 localScl = Vector3.one;

		internal void TakeOver (Transform old)
		{
			localPos = old.localPos; localRot = old.localRot; localScl = old.localScl;
			parentT = old.parentT;
			if (parentT != null) parentT.children [parentT.children.IndexOf (old)] = this;
			children = old.children;
			foreach (Transform c in children) c.parentT = this;
		}

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }
		public Vector3 lossyScale { get { return parentT == null ? localScl : Vector3.Scale (parentT.lossyScale, localScl); } }

		public Vector3 position {
			get { return parentT == null ? localPos : parentT.TransformPoint (localPos); }
			set { localPos = parentT == null ? value : parentT.InverseTransformPoint (value); }
		}
		public Quaternion rotation {
			get { return parentT == null ? localRot : parentT.rotation * localRot; }
			set { localRot = parentT == null ? value : Quaternion.Inverse (parentT.rotation) * value; }
		}

		public Vector3 TransformPoint (Vector3 p) { return position + rotation * Vector3.Scale (lossyScale, p); }
		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 s = lossyScale;
			Vector3 r = Quaternion.Inverse (rotation) * (p - position);
			return new Vector3 (s.x == 0 ? 0 : r.x / s.x, s.y == 0 ? 0 : r.y / s.y, s.z == 0 ? 0 : r.z / s.z);
		}

		public Transform parent { get { return parentT; } set { SetParent (value); } }
		public Transform root { get { Transform t = this; while (t.parentT != null) t = t.parentT; return t; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int i) { return children [i]; }
		public IEnumerator GetEnumerator () { return children.ToArray ().GetEnumerator (); }

		public void SetParent (Transform p) { SetParent (p, true); }
		public void SetParent (Transform p, bool worldPositionStays)
		{
			Vector3 wp = position; Quaternion wr = rotation; Vector3 ws = lossyScale;
			bool wasActive = gameObject.activeInHierarchy;
			if (parentT != null) parentT.children.Remove (this);
			parentT = p;
			if (p != null) p.children.Add (this);
			if (worldPositionStays) {
				position = wp; rotation = wr;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				localScl = new Vector3 (ps.x == 0 ? ws.x : ws.x / ps.x, ps.y == 0 ? ws.y : ws.y / ps.y, ps.z == 0 ? ws.z : ws.z / ps.z);
			}
			bool isActive = gameObject.activeInHierarchy;
			if (!wasActive && isActive) Host.Activate (gameObject);
			else if (wasActive && !isActive) Host.Deactivate (gameObject);
		}
		public Transform Find (string path)
		{
			Transform t = this;
			foreach (string part in path.Split ('/')) {
				Transform found = null;
				foreach (Transform c in t.children) if (c.name == part) { found = c; break; }
				if (found == null) return null;
				t = found;
			}
			return t;
		}
	}

	public sealed class RectTransform : Transform
	{
		/// <summary>
		/// These three values are stored separately, so setting one leaves the others unchanged; in
		/// Unity they are linked, and setting offsetMax changes sizeDelta and anchoredPosition.
		/// </summary>
		public Vector2 anchoredPosition { get; set; }
		public Vector2 sizeDelta { get; set; }
		public Vector2 offsetMax { get; set; }
	}

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }
	[AttributeUsage (AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}
