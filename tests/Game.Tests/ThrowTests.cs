using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	/// <summary>Set-up shared by the throwing and animal tests: a level entered with its dice seeded, steps, throws, taps.</summary>
	static class Hunt
	{
		/// <summary>
		/// A new run that enters a level as the loading screen does, with the dice seeded and these tasks on the board from an
		/// earlier visit. The dice decide which animals come out: while `cameOut` (given the level) says no, the next seed is tried.
		/// </summary>
		public static void EnterLevel (int level, int seed, System.Func<bool> cameOut, params TaskParam[] tasks)
		{
			for (int tries = 0; ; tries++, seed++) {
				Play.NewRun ();
				SqliteUtil.InitDb ();
				SqliteUtil.SaveMyTasks (tasks.ToList (), level);
				UnityEngine.Random.InitState (seed);
				GameData.gameLevel = level;
				GameData.toGamePlay = true;
				Play.Load ("GamePlay");
				Play.Wait (2f);
				if (cameOut == null || cameOut () || tries == 200) return;
			}
		}

		public static bool Out<T> () where T : BaseAI { return Animal<T> () != null; }

		public static TaskParam Task (TaskType type, Wuping wp, int total)
		{
			return new TaskParam { taskType = type, wp = wp, totalNum = total, diff = 1 };
		}

		/// <summary>The first task's count as its card shows it.</summary>
		public static string TaskNum { get { return TaskManager.instance.smallItems [0].numText.text; } }

		public static T Animal<T> () where T : BaseAI
		{
			return UnityEngine.Host.AllObjects ().Select (g => g.GetComponent<T> ()).FirstOrDefault (a => a != null && a.isActiveAndEnabled);
		}

		/// <summary>Level 1's frog once it rests (10 s, when its dice give no step).</summary>
		public static FrogAI RestingFrog ()
		{
			FrogAI frog = Animal<FrogAI> ();
			for (int n = 0; n < 1800 && (frog.preMoveX != 0f || frog.preMoveY != 0f); n++) UnityEngine.Host.Frame (1f / 30f);
			return frog;
		}

		/// <summary>Level 1's frog, killed with a stone thrown from 4 units to its left.</summary>
		public static FrogAI KillFrog (params TaskParam[] tasks)
		{
			EnterLevel (1, 1, Out<FrogAI>, tasks);
			ToolManager.instance.toolStone.SetSaveDataEnable (1);
			Play.Click ("ToolManager.Switch", "2");
			FrogAI frog = RestingFrog ();
			StandAt (frog.transform.position + new Vector3 (-4f, 0f, 0f));
			Throw ();
			Play.Wait (1f);
			return frog;
		}

		/// <summary>The player stands here (walking there is another job).</summary>
		public static void StandAt (Vector3 p)
		{
			PeoplePlayer.instance.transform.position = p;
			Play.Wait (0.1f);
		}

		/// <summary>Aims with the throw button and releases: a flat throw to the right.</summary>
		public static void Throw ()
		{
			UnityEngine.Host.Press (OnShootStayPressed.instance, 0.6f, 100f, 20f);
		}

		/// <summary>Taps a world button: the mouse held on its point on screen, once the camera has caught up with the player.</summary>
		public static void Tap (GameObject button)
		{
			Play.Wait (2f);
			UnityEngine.Host.SetMouse (Camera.main.WorldToScreenPoint (button.transform.position), true);
			Play.Wait (0.1f);
			UnityEngine.Host.SetMouse (Vector3.zero, false);
			Play.Wait (0.1f);
		}

		public static GameObject Button (Component owner, string name)
		{
			return owner.GetComponentsInChildren<Transform> ().Select (t => t.gameObject).FirstOrDefault (g => g.name == name);
		}

		/// <summary>The picture LookImageManager shows now (its Resources path).</summary>
		public static string Bubble { get { return LookImageManager.instance.iconHeightImage.GetComponent<Image> ().sprite.name; } }
	}

	public class ThrowTests
	{
		[Fact]
		public void AStoneThrownAtAFrogFliesKillsItCountsTheCatchAndLiesThereToBePickedUp ()
		{
			Hunt.EnterLevel (1, 1, Hunt.Out<FrogAI>, Hunt.Task (TaskType.CatchThingByStone, Wuping.FrogObject, 2));
			ToolManager.instance.toolStone.SetSaveDataEnable (2);
			Play.Click ("ToolManager.Switch", "2");
			Assert.Equal (2, ToolManager.instance.GetToolId ());
			Assert.True (ActionManager.instance.throwBtn.activeSelf);

			FrogAI frog = Hunt.RestingFrog ();
			Hunt.StandAt (frog.transform.position + new Vector3 (-4f, 0f, 0f));
			UnityEngine.Random.InitState (1);
			Hunt.Throw ();
			Play.Wait (1f);
			Assert.Equal ("1", ToolManager.instance.toolStone.numText.text);
			Assert.True (frog.isDie);
			Assert.Equal ("1 / 2", Hunt.TaskNum);

			Play.Wait (1.5f);
			Transform landed = ThrowManager.instance.stones.Single (s => s.gameObject.activeSelf);
			Assert.True (landed.position.x > frog.transform.position.x);
			Hunt.StandAt (landed.position);
			Hunt.Tap (Hunt.Button (landed, "PickThrowBtn"));
			Assert.Equal ("2", ToolManager.instance.toolStone.numText.text);
			Assert.False (landed.gameObject.activeSelf);
		}

		[Fact]
		public void AStoneThrownWithAPlainTapFliesFlatAheadAndOneThrownStraightUpFallsAtTheFeet ()
		{
			Hunt.EnterLevel (1, 1, null);
			ToolManager.instance.toolStone.SetSaveDataEnable (2);
			Play.Click ("ToolManager.Switch", "2");
			float x = PeoplePlayer.instance.transform.position.x;
			UnityEngine.Random.InitState (1);
			UnityEngine.Host.Press (OnShootStayPressed.instance, 0.6f, 0f, 0f);
			Play.Wait (3f);
			Transform ahead = ThrowManager.instance.stones.Single (s => s.gameObject.activeSelf);
			Assert.True (ahead.position.x > x + 5f);

			UnityEngine.Host.Press (OnShootStayPressed.instance, 0.6f, 0f, 100f);
			Play.Wait (5f);
			Assert.False (PeopleActionTail.instance.throwStone.gameObject.activeSelf);
			Transform feet = ThrowManager.instance.stones.Single (s => s.gameObject.activeSelf && s != ahead);
			Assert.True (Mathf.Abs (feet.position.x - x) < 0.1f);
		}

		[Fact]
		public void AnAimButtonPlacedInAScreenCornerAimsFromItsOwnCentre ()
		{
			Hunt.EnterLevel (1, 1, Hunt.Out<FrogAI>);
			ToolManager.instance.toolStone.SetSaveDataEnable (1);
			Play.Click ("ToolManager.Switch", "2");
			// The aim button as a scene may place it, towards the bottom right of the screen.
			((RectTransform)OnShootStayPressed.instance.transform).anchoredPosition = new Vector2 (500f, -250f);
			OnShootStayPressed corner = (OnShootStayPressed)Object.Instantiate (OnShootStayPressed.instance);
			FrogAI frog = Hunt.RestingFrog ();
			Hunt.StandAt (frog.transform.position + new Vector3 (-4f, 0f, 0f));
			UnityEngine.Host.Press (corner, 0.6f, 100f, 20f);
			Play.Wait (1f);
			Assert.True (frog.isDie);
		}

		[Fact]
		public void AForkOnAFrogAlreadyDeadCountsNothingAgain ()
		{
			Hunt.EnterLevel (1, 1, Hunt.Out<FrogAI>, Hunt.Task (TaskType.CatchThingByZhucha, Wuping.FrogObject, 2));
			ToolManager.instance.toolZuzi.SetSaveDataEnable (2);
			Play.Click ("ToolManager.Switch", "3");
			FrogAI frog = Hunt.RestingFrog ();
			for (int i = 0; i < 2; i++) {
				Hunt.StandAt (frog.transform.position + new Vector3 (-4f, 0f, 0f));
				Hunt.Throw ();
				Play.Wait (2f);
				Assert.True (frog.isDie);
				Assert.Equal ("1 / 2", Hunt.TaskNum);
			}
			Assert.False (ToolManager.instance.toolZuzi.gameObject.activeSelf);
			Assert.False (ActionManager.instance.throwBtn.activeSelf);
		}

		[Fact]
		public void AnArrowIsShotAndAShotWithNoArrowLeftIsRefused ()
		{
			Hunt.EnterLevel (1, 1, null);
			ToolManager.instance.toolGong.SetSaveDataEnable (1);
			Play.Click ("ToolManager.Switch", "4");
			Hunt.Throw ();
			Play.Wait (0.5f);
			Assert.Equal ("0", ToolManager.instance.toolGong.numText.text);
			Assert.True (PeopleActionTail.instance.throwArrow.gameObject.activeSelf);
			Assert.False (PeoplePlayer.instance.GetComponent<LineRenderer> ().enabled);
			AudioSource bow = PeoplePlayer.instance.toolSound.GetComponent<AudioSource> ();
			Assert.True (bow.isPlaying && bow.clip == PeoplePlayer.instance.toolSound.gongEnd);
			Play.Wait (2f);
			Assert.Single (ThrowManager.instance.arrows, a => a.gameObject.activeSelf);

			Hunt.Throw ();
			Play.Wait (0.5f);
			Assert.Equal ("IconUI/arrowIcon", Hunt.Bubble);
			Assert.False (PeopleActionTail.instance.throwArrow.gameObject.activeSelf);
			Assert.True (ActionManager.instance.throwBtn.activeSelf);
		}

		static BaseCaijiWupi[] Plants (System.Func<BaseCaijiWupi, bool> needs)
		{
			return UnityEngine.Host.AllObjects ().Where (g => g.activeInHierarchy).Select (g => g.GetComponent<BaseCaijiWupi> ())
				.Where (c => c != null && c.isShow && needs (c)).OrderBy (c => c.transform.position.x).ToArray ();
		}

		/// <summary>The player steps up to the plant and taps its gather button.</summary>
		internal static void Gather (BaseCaijiWupi plant)
		{
			Hunt.StandAt (plant.transform.position);
			Hunt.Tap (plant.caijiBtn);
			Play.Wait (2f);
		}

		static float Bar (Component tool) { return ((RectTransform)tool.GetComponentsInChildren<Image> ().Single ().transform).sizeDelta.x; }

		[Fact]
		public void TheKnifeAndAxeBarsFallWithUse ()
		{
			Hunt.EnterLevel (1, 1, null);
			ToolDefaultManager tools = ToolDefaultManager.instance;
			tools.knife.SetSaveDataEnable (100);
			tools.ax.SetSaveDataEnable (100);
			Assert.Equal (25f, Bar (tools.knife));
			Gather (Plants (c => c.needStoneKnife) [0]);
			Gather (Plants (c => c.needStoneAx) [0]);
			Assert.Equal (23f, Bar (tools.knife));
			Assert.Equal (23f, Bar (tools.ax));
			Assert.Equal (1, HandWupingManager.instance.GetHandThingNum (Wuping.Shupi));
		}

		[Fact]
		public void AThrownStoneCanBreakIntoPiecesAndAnAxeWornToZeroIsGone ()
		{
			Hunt.EnterLevel (1, 1, null);
			// Most stones land whole (6 in 7): the dice are seeded until one breaks.
			for (int seed = 5; Play.Obj ("BrokenStone") == null && seed < 50; seed++) {
				ToolManager.instance.toolStone.SetSaveDataEnable (1);
				Play.Click ("ToolManager.Switch", "2");
				UnityEngine.Random.InitState (seed);
				Hunt.Throw ();
				Play.Wait (3f);
			}
			Assert.NotNull (Play.Obj ("BrokenStone"));
			Assert.Equal (LangUtil.GetValue (LangKey.StoneIsBroken), LookTextManager.instance.textShow.GetComponent<Text> ().text);

			ToolDefaultManager.instance.ax.SetSaveDataEnable (8);
			BaseCaijiWupi[] bamboo = Plants (c => c.needStoneAx);
			Gather (bamboo [0]);
			Assert.False (ToolDefaultManager.instance.ax.gameObject.activeSelf);
			Gather (bamboo [1]);
			Assert.Equal ("IconUI/stoneAxIcon", Hunt.Bubble);
			Assert.True (bamboo [1].caijiBtn.activeSelf);
		}
	}
}
