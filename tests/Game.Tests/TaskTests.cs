/*
 * Checks the task board across saves and scenes. Each test first writes the board for level 1 with
 * SqliteUtil, or starts it empty, and then enters the level. Gathering and eating raise the counts
 * on the cards. A finished task pays its gold radishes only after more time has passed, and then
 * moves to the finished history. Buying or swapping a task costs radishes, and with too few
 * radishes the offer falls back to a video ad. The Level helpers are shared with other test
 * classes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>Steps the task, hidden-task and message tests share.</summary>
	static class Level
	{
		/// <summary>
		/// Collects every T on objects that are active in the hierarchy, so inactive objects
		/// contribute nothing and an object holding several T's contributes each one.
		/// </summary>
		public static T[] Shown<T> () where T : Component
		{
			return UnityEngine.Host.AllObjects ().Where (g => g.activeInHierarchy).SelectMany (g => g.GetComponents<T> ()).ToArray ();
		}

		/// <summary>Puts the player at a point (as a walk there would) and lets the triggers, the camera and the world (1.2 s) catch up.</summary>
		public static void GoTo (Vector3 at)
		{
			PeoplePlayer.instance.transform.position = at;
			// The 1.5 s wait leaves 0.3 s beyond the 1.2 s the summary gives the world to catch
			// up.
			Play.Wait (1.5f);
		}

		/// <summary>Taps the world button so named, at its point on the screen (PlayerBeHidden dispatches it).</summary>
		public static void Tap (string button)
		{
			GameObject b = Play.Obj (button);
			// Fails the test with the button's name when Play.Obj finds nothing.
			Assert.True (b != null, button + " is not shown");
			// Pressing at the world point projected to the screen, waiting, then releasing at zero
			// gives separate frames in which the press and then the release are seen.
			UnityEngine.Host.SetMouse (Camera.main.WorldToScreenPoint (b.transform.position), true);
			Play.Wait (0.1f);
			UnityEngine.Host.SetMouse (Vector3.zero, false);
			Play.Wait (0.1f);
		}

		/// <summary>The level's board as an earlier session saved it.</summary>
		public static void Board (int level, params TaskParam[] tasks)
		{
			// The database is initialised before the tasks are written under the given level.
			SqliteUtil.InitDb ();
			SqliteUtil.SaveMyTasks (tasks.ToList (), level);
		}

		/// <summary>A board task.</summary>
		public static TaskParam Task (TaskType type, Wuping wp, int total, int current = 0, int gold = 2)
		{
			// Difficulty is always 1; the current count defaults to 0 and the pay to 2 gold
			// radishes.
			return new TaskParam { taskType = type, wp = wp, totalNum = total, currentNum = current, diff = 1, addGoldRadish = gold };
		}
	}

	public class TaskTests
	{
		static bool Active (string name) { return Play.Obj (name) != null; }

		[Fact]
		public void TasksArriveCountAndAFinishedTaskPaysAtOnceItsGoldAtTheAutosaveAndGoesToTheHistory ()
		{
			// The wood task needs 2 firewood and pays 3 radishes plus 40 addShiwu; the eat task
			// needs 2 and pays the default 2.
			Play.NewRun ();
			TaskParam wood = Level.Task (TaskType.GetSomeThing, Wuping.FireWood, 2, 0, 3);
			wood.addShiwu = 40;
			Level.Board (1, wood, Level.Task (TaskType.EatSomeThing, Wuping.GrassJiaobai, 2));
			PrefsUtil.SetTaskTime (598, 1);
			GamePlayTests.EnterLevel (1);
			Play.Wait (1f);
			Assert.True (Active ("SmallTask2"));
			Assert.False (Active ("NewTask"));
			// The first card starts at 0 of 2.
			Assert.Equal ("0 / 2", SmallNum (0));

			// The health values are reloaded so that the myShiwuNum check further down starts from
			// a set base.
			HealthManager.instance.ReloadSaveData (500f, 400f, 800f, 80f);
			// Picks the shown firewood nearest the player.
			BaseCaijiWupi firewood = Level.Shown<BaseCaijiWupi> ().Where (c => c.wupingName == Wuping.FireWood)
				.OrderBy (c => Vector3.Distance (c.transform.position, PeoplePlayer.instance.transform.position)).First ();
			firewood.StartCaiji ();
			Play.Wait (4f);
			// One gathering fills the wood task to 2 of 2, but the gold check below shows the
			// radishes are not paid yet.
			Assert.Equal ("2 / 2", SmallNum (0));
			Assert.True (HealthManager.instance.myShiwuNum > 515f);
			Assert.Equal (0, PrefsUtil.GetGoldLuoboNum ());

			HandWupingManager.instance.AddHandThing (Wuping.GrassJiaobai, 1);
			PeoplePlayer.instance.ToEat (Wuping.GrassJiaobai);
			Play.Wait (2f);
			Assert.Equal ("1 / 2", SmallNum (1));

			// Thread.Sleep lets real time pass between the game-time waits before the payment is
			// checked.
			Play.Wait (3f);
			Thread.Sleep (1000);
			Play.Wait (1f);
			// Only the wood task's 3 radishes are paid, and the eat task, still at 1 of 2, has
			// moved to the first card.
			Assert.Equal (3, PrefsUtil.GetGoldLuoboNum ());
			Assert.Equal ("1 / 2", SmallNum (0));
			Assert.Equal (1, SqliteUtil.ListMyFinishTasks ().Single ().level);

			// The level-select task index must show the finished wood task's introduction.
			Play.Load ("ChoseLevel");
			Play.Click ("SelectManager.OpenTaskIndex");
			Assert.Equal (TaskUtil.GetTaskIntroduce (wood), Play.Obj ("TaskIndex").GetComponentInChildren<IndexTaskItem> ().bigItem.introText.text);
		}

		[Fact]
		public void ATaskFinishedBeforeASaveIsNotOnTheBoardAgainNorPaidAgain ()
		{
			// The returned run data is passed back to Play.NewRun below so that the level is
			// entered again in the same run.
			string data = Play.NewRun ();
			// The wood task is saved already at 2 of 2, so the first card shows the eat task and
			// no second card is shown.
			Level.Board (1, Level.Task (TaskType.GetSomeThing, Wuping.FireWood, 2, 2, 5), Level.Task (TaskType.EatSomeThing, Wuping.GrassJiaobai, 2));
			GamePlayTests.EnterLevel (1);
			Assert.Equal ("0 / 2", SmallNum (0));
			Assert.False (Active ("SmallTask1"));
			GamePlayTests.SaveFromMenu ();
			Play.NewRun (data);
			GamePlayTests.EnterLevel (1);
			GamePlayTests.SaveFromMenu ();
			// No radishes are paid over either visit, history holds one task and the board one.
			Assert.Equal (0, PrefsUtil.GetGoldLuoboNum ());
			Assert.Single (SqliteUtil.ListMyFinishTasks ());
			Assert.Single (SqliteUtil.ListMyTasks (1));
		}

		[Fact]
		public void TheBoardOpensAndClosesAndANewOrSwappedTaskCostsGoldRadishes ()
		{
			Play.NewRun ();
			// A new task costs 2 of the 3 radishes and a swap costs 1 more, ending at 0.
			PrefsUtil.AddGoldLuoboNum (3);
			GamePlayTests.EnterLevel (1);
			Play.Click ("TaskManager.ShowTaskBig");
			// With an empty board, ShowTaskBig does not open the board.
			Assert.False (Active ("TaskBoard"));

			Play.Click ("LookAdTipManager.OpenNewTaskTip");
			Assert.Equal ("-2", LookAdTipManager.instance.goldNumText.text);
			Play.Click ("LookAdTipManager.CostGoldLuobo");
			Assert.Equal (1, PrefsUtil.GetGoldLuoboNum ());
			Assert.True (Active ("SmallTask0"));

			Play.Click ("TaskManager.ShowTaskBig");
			Assert.True (Active ("TaskBoard") && Active ("TaskMengban") && TaskManager.instance.isOpen);
			string before = Intro ();
			Play.Click ("TaskBigItem@BigTask0.ChangeTaskNow");
			Assert.Equal (LangUtil.GetValue (LangKey.SwitchAd), LookAdTipManager.instance.tipText.text);
			Play.Click ("LookAdTipManager.CostGoldLuobo");
			Assert.Equal (0, PrefsUtil.GetGoldLuoboNum ());
			// The swap must change the first big card's introduction.
			Assert.NotEqual (before, Intro ());
			Play.Click ("TaskManager.HideTaskBig");
			Assert.False (Active ("TaskBoard") || Active ("TaskMengban") || TaskManager.instance.isOpen);
		}

		[Fact]
		public void WithoutEnoughRadishesTheRechargeHintShowsAndTheVideoPaysOnlyForAFinishedAd ()
		{
			Play.NewRun ();
			// One radish is fewer than the 2 a new task costs, so the recharge hint replaces the
			// buy option.
			PrefsUtil.AddGoldLuoboNum (1);
			GamePlayTests.EnterLevel (1);
			Play.Click ("LookAdTipManager.OpenNewTaskTip");
			Assert.False (Active ("Buy"));
			Assert.True (Active ("RechargeHint"));
			Play.Click ("LookAdTipManager.PlayVideoAds");
			UnityEngine.Host.adResult = UnityEngine.Advertisements.ShowResult.Skipped;
			Play.Click ("LookAdTipManager.PlayVideoAds");
			// Neither the click before adResult is set nor the skipped ad adds a task.
			Assert.False (Active ("SmallTask0"));
			Assert.Equal (LangUtil.GetValue (LangKey.AdsIsGone), GMManager.instance.text.text);
			UnityEngine.Host.adResult = UnityEngine.Advertisements.ShowResult.Finished;
			Play.Click ("LookAdTipManager.PlayVideoAds");
			Assert.True (Active ("SmallTask0"));
			// A finished ad adds the task without spending the one radish.
			Assert.Equal (1, PrefsUtil.GetGoldLuoboNum ());

			Play.Click ("LookAdTipManager.OpenNewTaskTip");
			Play.Click ("LookAdTipManager.OpenBuyGoldLuobo");
			Assert.True (Active ("RechargeContent"));
		}

		static string Intro () { return TaskManager.instance.bigItems [0].introText.text; }

		/// <summary>
		/// Reads the count text of the i-th small card; an index past smallItems throws.
		/// </summary>
		static string SmallNum (int i)
		{
			return TaskManager.instance.smallItems [i].numText.text;
		}
	}
}
