using System;
using UnityEngine;
using UnityEngine.UI;

namespace GameHost
{
	/// <summary>
	/// The scene and prefab recipes: per scene, the GameObjects with the game's components and the field values a
	/// scene file would hold. Data only; fields a recipe leaves null are filled as a scene would (UnityEngine.Host).
	/// </summary>
	public static partial class Recipes
	{
		public static void RegisterAll ()
		{
			UnityEngine.Host.RegisterScene ("Home", Home);
			UnityEngine.Host.RegisterScene ("ChoseLevel", ChoseLevel);
			UnityEngine.Host.RegisterScene ("Loading", Loading);
			UnityEngine.Host.RegisterScene ("GamePlay", GamePlay);
			UnityEngine.Host.RegisterScene ("TrainPlay", TrainPlay);
			UnityEngine.Host.RegisterPrefab ("Prefab/Home/IndexTrapItem", TrapItem);
			UnityEngine.Host.RegisterPrefab ("Prefab/Home/IndexCatchItem", CatchItem);
			UnityEngine.Host.RegisterPrefab ("Prefab/Home/IndexFoodItem", FoodItem);
			UnityEngine.Host.RegisterPrefab ("Prefab/Home/IndexToolItem", ToolItem);
			UnityEngine.Host.RegisterPrefab ("Prefab/Home/IndexTinengItem", TinengItem);
			UnityEngine.Host.RegisterPrefab ("Prefab/Home/IndexTaskItem", TaskItem);
			UnityEngine.Host.RegisterPrefab ("Prefab/Home/HomeMusic", HomeMusic);
			UnityEngine.Host.RegisterPrefab ("Prefab/Home/IOSManager", () => Obj ("IOSManager").AddComponent<IOSManager> ().gameObject);
			RegisterWorldPrefabs ();
		}

		// ---- building blocks ----

		/// <summary>A plain object, under a parent when given.</summary>
		static GameObject Obj (string name, GameObject parent = null, bool active = true)
		{
			GameObject go = new GameObject (name);
			if (parent != null) go.transform.SetParent (parent.transform, false);
			go.SetActive (active);
			return go;
		}

		/// <summary>A UI object (RectTransform).</summary>
		static GameObject Ui (string name, GameObject parent = null, bool active = true)
		{
			GameObject go = new GameObject (name);
			go.AddComponent<RectTransform> ();
			if (parent != null) go.transform.SetParent (parent.transform, false);
			go.SetActive (active);
			return go;
		}

		static Text Label (string name, GameObject parent, string text, bool active = true)
		{
			Text t = Ui (name, parent, active).AddComponent<Text> ();
			t.text = text;
			return t;
		}

		static Image Picture (string name, GameObject parent, bool active = true)
		{
			return Ui (name, parent, active).AddComponent<Image> ();
		}

		/// <summary>A hidden picture with a number label (a reward or stat badge).</summary>
		static GameObject Badge (string name, GameObject parent, out Text num)
		{
			GameObject b = Picture (name, parent, false).gameObject;
			num = Label ("Num", b, "");
			return b;
		}

		static T With<T> (T c, Action<T> set) { set (c); return c; }

		static GameObject MainCamera ()
		{
			GameObject cam = Obj ("Main Camera");
			cam.tag = "MainCamera";
			cam.AddComponent<Camera> ();
			cam.AddComponent<AudioListener> ();
			cam.transform.position = new Vector3 (0f, 0f, -10f);
			return cam;
		}
	}
}
