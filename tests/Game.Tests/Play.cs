using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Engine state is static: tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace Game.Tests
{
	/// <summary>Starts the game as a player would: a fresh data folder, the host's recipes, a scene loaded.</summary>
	static class Play
	{
		/// <summary>A new run of the program on a fresh data folder (or the given one: a second run).</summary>
		public static string NewRun (string dataDir = null)
		{
			dataDir = dataDir ?? Path.Combine (Path.GetTempPath (), "game-tests-" + Guid.NewGuid ().ToString ("N"));
			Directory.CreateDirectory (dataDir);
			Environment.SetEnvironmentVariable ("GAME_DATA_DIR", dataDir);
			UnityEngine.Host.Reset ();
			GameHost.Recipes.RegisterAll ();
			// The statics a new run of the program starts with.
			GameData.gameLevel = 0;
			GameData.toGamePlay = false;
			GameData.lang = PrefsUtil.GetLanguage ();
			GameData.loadTip = string.Empty;
			GameData.hasCheckUpdate = false;
			GameData.needUpdate = false;
			GameData.homeTalkTip = false;
			GameData.testModel = false;
			GameData.homeMusic = null;
			GameData.iosManager = null;
			return dataDir;
		}

		/// <summary>Loads a scene and runs its first frame.</summary>
		public static void Load (string scene)
		{
			UnityEngine.Host.LoadScene (scene);
			UnityEngine.Host.Frame (1f / 30f);
		}

		/// <summary>What a button does (see the host's click command).</summary>
		public static void Click (string target, string arg = null)
		{
			GameHost.Program.Click (target, arg);
			UnityEngine.Host.Frame (1f / 30f);
		}

		public static void Wait (float seconds) { UnityEngine.Host.Run (seconds); }

		/// <summary>Runs frames until the condition holds (at most the given seconds).</summary>
		public static bool Until (Func<bool> done, float seconds)
		{
			for (float t = 0; t < seconds && !done (); t += 0.1f) Wait (0.1f);
			return done ();
		}

		/// <summary>The active object so named in the scene, or null.</summary>
		public static GameObject Obj (string name)
		{
			foreach (GameObject go in UnityEngine.Host.AllObjects ())
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public static string Text (string name) { return Obj (name).GetComponent<Text> ().text; }
	}
}
