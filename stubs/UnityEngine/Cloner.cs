// Part of the engine stand-in: Object.Instantiate's copy. A new object is built (so private fields get their
// initial values), then serialized fields are copied as Unity does: public ones of game scripts, every field of
// engine components; references into the copied hierarchy point at the copy's own objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	static class Cloner
	{
		static Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]> ();

		internal static FieldInfo[] Fields (Type t)
		{
			FieldInfo[] r;
			if (fieldCache.TryGetValue (t, out r)) return r;
			List<FieldInfo> list = new List<FieldInfo> ();
			for (Type s = t; s != null && s != typeof (Object); s = s.BaseType)
				foreach (FieldInfo f in s.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					list.Add (f);
			fieldCache [t] = r = list.ToArray ();
			return r;
		}

		internal static GameObject Clone (GameObject src)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object> (ReferenceComparer.Instance);
			GameObject copy = CopyTree (src, null, map);
			foreach (KeyValuePair<Object, Object> p in map)
				if (p.Key is Component) CopyFields ((Component)p.Key, (Component)p.Value, map);
			return copy;
		}

		static GameObject CopyTree (GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			bool was = Host.buildingAsset;
			Host.buildingAsset = false;
			GameObject go = new GameObject (src.name);
			Host.buildingAsset = was;
			go.tag = src.tag;
			go.layer = src.layer;
			go.activeSelfFlag = src.activeSelfFlag;
			map [src] = go;
			if (src.transform is RectTransform) go.AddComponent<RectTransform> ();
			map [src.transform] = go.transform;
			for (int i = 1; i < src.components.Count; i++) {
				Component c = (Component)Activator.CreateInstance (src.components [i].GetType (), true);
				go.AddInternal (c);
				map [src.components [i]] = c;
			}
			if (parent != null) {
				go.transform.parentT = parent;
				parent.children.Add (go.transform);
			}
			foreach (Transform child in src.transform.children) CopyTree (child.gameObject, go.transform, map);
			return go;
		}

		static void CopyFields (Component from, Component to, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in Fields (from.GetType ())) {
				bool engine = f.DeclaringType.Assembly == typeof (Object).Assembly;
				if (f.DeclaringType == typeof (Component) || f.DeclaringType == typeof (MonoBehaviour)) continue;
				if (f.DeclaringType == typeof (Transform) && (f.Name == "parentT" || f.Name == "children")) continue;
				if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField> () == null) continue;
				if (f.IsNotSerialized || f.IsInitOnly) continue;
				f.SetValue (to, Copy (f.GetValue (from), map, engine));
			}
		}

		static object Copy (object v, Dictionary<Object, Object> map, bool engine)
		{
			if (v == null) return null;
			Object o = v as Object;
			if (o != null) {
				Object m;
				return map.TryGetValue (o, out m) ? m : o;
			}
			Type t = v.GetType ();
			if (t.IsPrimitive || t.IsEnum || v is string || t.IsValueType) return v;
			if (t.IsArray) {
				Array a = (Array)v;
				Array r = Array.CreateInstance (t.GetElementType (), a.Length);
				for (int i = 0; i < a.Length; i++) r.SetValue (Copy (a.GetValue (i), map, engine), i);
				return r;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition () == typeof (List<>)) {
				IList l = (IList)Activator.CreateInstance (t);
				foreach (object e in (IList)v) l.Add (Copy (e, map, engine));
				return l;
			}
			if (engine || t.IsSerializable) {
				if (v is Delegate) return v;
				object r = Activator.CreateInstance (t, true);
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					f.SetValue (r, Copy (f.GetValue (v), map, engine));
				return r;
			}
			// A class instance that is not marked Serializable is handed over by reference, so the
			// original and the copy share it. Unity does not serialise such a field, so its copy
			// would keep the value the new object was built with.
			return v;
		}

		class ReferenceComparer : IEqualityComparer<Object>
		{
			internal static readonly ReferenceComparer Instance = new ReferenceComparer ();
			public bool Equals (Object a, Object b) { return ReferenceEquals (a, b); }
			public int GetHashCode (Object o) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode (o); }
		}
	}
}
