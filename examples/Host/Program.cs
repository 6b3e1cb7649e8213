using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace GameHost
{
	/// <summary>
	/// The start: registers the scene and prefab recipes, loads Home, and runs frames at 30 per second of game time
	/// while it reads one command a line from standard input (see README.md).
	/// </summary>
	public static class Program
	{
		const float Frame = 1f / 30f;

		public static int Main (string[] args)
		{
			Recipes.RegisterAll ();
			// GAME_SEED fixes the dice (which animals come out, where they wander), so a session can be played again.
			string seed = Environment.GetEnvironmentVariable ("GAME_SEED");
			if (!string.IsNullOrEmpty (seed)) UnityEngine.Random.InitState (int.Parse (seed, CultureInfo.InvariantCulture));
			UnityEngine.Host.LoadScene ("Home");
			UnityEngine.Host.Frame (Frame);
			Console.WriteLine ("Scene " + UnityEngine.Host.sceneName + " is running. Commands: click, press, key, mouse, wait, show, quit.");
			string line;
			while (!Application.quitRequested && (line = Console.ReadLine ()) != null) {
				line = line.Trim ();
				if (line.Length == 0 || line.StartsWith ("#")) continue;
				if (line == "quit") break;
				try {
					Run (line);
				} catch (Exception e) {
					Console.WriteLine ("! " + (e is TargetInvocationException ? e.InnerException : e));
				}
			}
			return 0;
		}

		/// <summary>Carries out one command line.</summary>
		public static void Run (string line)
		{
			string[] p = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			switch (p [0]) {
			case "click":
				Click (p [1], p.Length > 2 ? string.Join (" ", p.Skip (2)) : null);
				// Two frames: a scene the click loads is built at the end of the first and started in the second.
				UnityEngine.Host.Frame (Frame);
				UnityEngine.Host.Frame (Frame);
				break;
			case "press":
				UnityEngine.Host.Press (Find (p [1]), F (p [2]), p.Length > 4 ? F (p [3]) : 0f, p.Length > 4 ? F (p [4]) : 0f);
				break;
			case "key":
				KeyCode key = (KeyCode)Enum.Parse (typeof (KeyCode), p [1], true);
				UnityEngine.Host.SetKey (key, true);
				UnityEngine.Host.Run (F (p [2]));
				UnityEngine.Host.SetKey (key, false);
				UnityEngine.Host.Frame (Frame);
				break;
			case "mouse":
				Vector3 at = new Vector3 (F (p [1]), F (p [2]), 0f);
				Vector3 by = p.Length > 5 ? new Vector3 (F (p [4]), F (p [5]), 0f) : Vector3.zero;
				UnityEngine.Host.SetMouse (at, true);
				if (by == Vector3.zero) {
					UnityEngine.Host.Run (F (p [3]));
				} else {
					// Dragged by (dx, dy) pixels while held (moving a thing being put down).
					int n = Math.Max (1, (int)Math.Round (F (p [3]) / Frame));
					for (int i = 1; i <= n; i++) {
						UnityEngine.Host.Frame (Frame);
						UnityEngine.Host.SetMouse (at + by * ((float)i / n), true);
					}
				}
				UnityEngine.Host.SetMouse (at + by, false);
				UnityEngine.Host.Frame (Frame);
				break;
			case "wait":
				UnityEngine.Host.Run (F (p [1]));
				break;
			case "show":
				Show ();
				break;
			default:
				Console.WriteLine ("? unknown command: " + p [0]);
				break;
			}
		}

		static float F (string s) { return float.Parse (s, CultureInfo.InvariantCulture); }

		/// <summary>Type.Method [arg], or Type@Name.Method [arg]: what a button does.</summary>
		public static void Click (string target, string arg)
		{
			int dot = target.LastIndexOf ('.');
			Component c = Find (target.Substring (0, dot));
			string method = target.Substring (dot + 1);
			MethodInfo m = c.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public)
				.FirstOrDefault (x => x.Name == method && x.GetParameters ().Length == (arg == null ? 0 : 1));
			if (m == null) throw new ArgumentException ("no public method " + method + " on " + c.GetType ().Name);
			object[] args = null;
			if (arg != null) {
				Type t = m.GetParameters () [0].ParameterType;
				args = new object[] { t == typeof (string) ? arg : Convert.ChangeType (arg, t, CultureInfo.InvariantCulture) };
			}
			m.Invoke (c, args);
		}

		/// <summary>
		/// The active component of that type nearest the main camera (Type@Name: on the object so named or under it;
		/// Type:Text: the one that shows that text, _ for a space).
		/// </summary>
		public static Component Find (string spec)
		{
			string typeName = spec, objName = null, shown = null;
			int colon = spec.IndexOf (':');
			if (colon >= 0) { typeName = spec.Substring (0, colon); shown = spec.Substring (colon + 1).Replace ('_', ' '); }
			int at = typeName.IndexOf ('@');
			if (at >= 0) { objName = typeName.Substring (at + 1); typeName = typeName.Substring (0, at); }
			Type type = typeof (HomeManager).Assembly.GetType (typeName) ?? typeof (GameObject).Assembly.GetTypes ().FirstOrDefault (t => t.Name == typeName);
			if (type == null) throw new ArgumentException ("no type " + typeName);
			Camera cam = Camera.main;
			Vector3 from = cam != null ? cam.transform.position : Vector3.zero;
			Component best = UnityEngine.Host.AllObjects ()
				.Where (g => g.activeInHierarchy && (objName == null || Under (g.transform, objName)))
				.Select (g => g.GetComponent (type))
				.Where (c => c != null && (!(c is Behaviour) || ((Behaviour)c).enabled))
				.Where (c => shown == null || c.GetComponentsInChildren<Text> ().Any (t => t.text == shown))
				.OrderBy (c => Vector3.Distance (c.transform.position, from))
				.FirstOrDefault ();
			if (best == null) throw new ArgumentException ("no active " + spec + " in scene " + UnityEngine.Host.sceneName);
			return best;
		}

		static bool Under (Transform t, string name)
		{
			for (; t != null; t = t.parent) if (t.name == name) return true;
			return false;
		}

		/// <summary>
		/// Prints the scene's name, the text of every active Text and the pictures that answer the player (with their
		/// alpha when faded), the world buttons on screen, and the player and animals there.
		/// </summary>
		public static void Show ()
		{
			Console.WriteLine ("[scene " + UnityEngine.Host.sceneName + "]");
			foreach (GameObject root in UnityEngine.Host.AllObjects ().Where (g => g.transform.parent == null))
				foreach (Graphic t in root.GetComponentsInChildren<Graphic> ()) {
					string said = t is Text ? ((Text)t).text : Picture (t as Image);
					if (!t.enabled || string.IsNullOrEmpty (said)) continue;
					string fade = t.color.a < 0.99f ? string.Format (CultureInfo.InvariantCulture, "  (alpha {0:0.##})", t.color.a) : "";
					Console.WriteLine ("  " + (t.transform.parent != null ? t.transform.parent.name + "/" : "") + t.name + ": " + said.Replace ("\n", " / ") + fade);
				}
			// The world buttons on screen (PlayerBeHidden's taps), with the point a `mouse` command taps.
			Camera cam = Camera.main;
			int buttonLayer = LayerMask.NameToLayer (Layers.Button);
			if (cam != null)
				foreach (GameObject b in UnityEngine.Host.AllObjects ().Where (g => g.activeInHierarchy && g.layer == buttonLayer)) {
					Vector3 s = cam.WorldToScreenPoint (b.transform.position);
					if (s.x < 0 || s.y < 0 || s.x > Screen.width || s.y > Screen.height) continue;
					Console.WriteLine (string.Format (CultureInfo.InvariantCulture, "  {0}/{1}: mouse {2:0} {3:0}", b.transform.parent.parent.name, b.name, s.x, s.y));
				}
			// The player and the animals on screen, at their point on the ground (a throw flies along the thrower's row).
			if (cam != null)
				foreach (GameObject g in UnityEngine.Host.AllObjects ().Where (g => g.activeInHierarchy && (g.GetComponent<PeoplePlayer> () != null || g.GetComponent<BaseAI> () != null))) {
					Vector3 s = cam.WorldToScreenPoint (g.transform.position);
					if (s.x < 0 || s.y < 0 || s.x > Screen.width || s.y > Screen.height) continue;
					bool dead = g.GetComponent<BaseAI> () != null && g.GetComponent<BaseAI> ().isDie;
					Console.WriteLine (string.Format (CultureInfo.InvariantCulture, "  {0}{1}: at {2:0} {3:0}", g.name, dead ? " (dead)" : "", s.x, s.y));
				}
		}

		/// <summary>
		/// A picture that answers the player: the icon bubble's icon and badge, a popup row's sign and item, a build
		/// material's item (their resource path), a tool's wear bar (a quarter of the wear left, 25 when new). Null
		/// for any other picture.
		/// </summary>
		static string Picture (Image i)
		{
			Transform up = i != null ? i.transform.parent : null;
			if (up == null) return null;
			LookImageManager bubble = up.GetComponent<LookImageManager> ();
			TalkShowWupingItem row = up.GetComponent<TalkShowWupingItem> ();
			CailiaoItem material = up.GetComponent<CailiaoItem> ();
			if ((bubble != null && (i.transform == bubble.iconHeightImage || i == bubble.dangerTypeImage))
				|| (row != null && (i == row.typeIcon || i == row.icon)) || (material != null && i == material.cailiaoImage))
				return i.sprite != null ? "picture " + i.sprite.name : null;
			// a tool's loadImage (the only picture under the tools)
			if (up.parent != null && up.parent.GetComponent<ToolDefaultManager> () != null)
				return string.Format (CultureInfo.InvariantCulture, "wear bar {0:0}% left", ((RectTransform)i.transform).sizeDelta.x * 4);
			return null;
		}
	}
}
