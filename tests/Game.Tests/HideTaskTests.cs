/*
 * Checks the hidden tasks of levels 1 to 4 from start to finish. Each test starts a run and enters
 * a level. It then moves the player with Level.GoTo, puts items in hand or taps a button, and
 * reads the task's stage through HideTaskManager.GetTaskEnd. The small helpers read the tracker
 * rows, the finished-task icons and the player's spoken line from the scene. Trap and CarryTo call
 * the trap and carry methods directly, so a test doesn't have to go through touch input.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class HideTaskTests
	{
		/// <summary>
		/// A stage of 1 means the task has just started, and each completed step raises it; for
		/// example, HelpOldMan goes from 1 to 10, and 10 shows as finished.
		/// </summary>
		static int Stage (HideTask task) { return HideTaskManager.instance.GetTaskEnd (task); }

		/// <summary>The tracker's row texts and the finished tasks' icons.</summary>
		static string[] Rows () { return Level.Shown<HideTaskSmallItem> ().Select (r => r.contentText.text).ToArray (); }

		/// <summary>
		/// Counts the shown FinishHideTaskIcon components; the tests expect 1 once a task reaches
		/// its last stage in the run.
		/// </summary>
		static int FinishedIcons () { return Level.Shown<FinishHideTaskIcon> ().Length; }

		/// <summary>
		/// Reads the Text on LookTextManager's textShow, which holds the line the player last said;
		/// tests read it right after the action that should set it.
		/// </summary>
		static string Speech () { return LookTextManager.instance.textShow.GetComponent<UnityEngine.UI.Text> ().text; }

		static T Near<T> (Vector3 at) where T : Component
		{
			// Orders the shown components of type T by distance to the point; First throws when
			// none is shown, which fails the test at that call.
			return Level.Shown<T> ().OrderBy (c => Vector3.Distance (c.transform.position, at)).First ();
		}

		/// <summary>Walks away from a point, out of sight of its things, and back: what is there is shown anew.</summary>
		static void Revisit (Vector3 at)
		{
			// A 40-unit move along z takes the player far enough away that the point's things are
			// no longer shown, and the second GoTo shows them again; the sea star and crayfish
			// loops rely on each return showing the spot anew.
			Level.GoTo (at + new Vector3 (0f, 0f, 40f));
			Level.GoTo (at);
		}

		/// <summary>A trap the player set earlier (as a save restores it), holding the given catch.</summary>
		/// <summary>A new run whose save holds the old man's quest at that stage, then level 1 entered.</summary>
		static string EnterLevel1WithTheOldManAt (int stage)
		{
			// NewRun has already pointed GAME_DATA_DIR at a fresh folder, so InitDb creates the
			// database in this run's folder; the saved stage must be written before EnterLevel so
			// that level 1 reads it as saved state. The returned folder lets a caller start a
			// second run on the same save.
			string data = Play.NewRun ();
			SqliteUtil.InitDb ();
			SqliteUtil.SaveMyHideTasks (new System.Collections.Generic.Dictionary<HideTask, int> { { HideTask.HelpOldMan, stage } });
			GamePlayTests.EnterLevel (1);
			return data;
		}

		static BaseTrapWupi Trap (Wuping trap, Vector3 at, string catches)
		{
			// RebuildSaveData sets the trap up from a PlaceSave, as if it had been loaded. The
			// PlaceSave carries x and z, put days of 1, and catches as saveData, such as
			// "XiaolongxiaFresh:3" in the crayfish test, or empty for a trap that has caught
			// nothing yet.
			BaseTrapWupi t = PrefabUtil.ProducePrefab (Constants.traps [trap]).GetComponent<BaseTrapWupi> ();
			t.RebuildSaveData (new PlaceSave { wpName = trap.ToString (), x = at.x, z = at.z, saveData = catches, lastPutDay = 1, checkPutDay = 1 });
			return t;
		}

		[Fact]
		public void TheTrackerShowsRowsDetailsAndFinishedIconsRestoresThemAfterAReloadAndTheLevelDetailShowsThemFound ()
		{
			// Stage 10 is where the old man test ends with one finished icon, so this run starts
			// with HelpOldMan already finished.
			string data = EnterLevel1WithTheOldManAt (10);
			Assert.Equal (1, FinishedIcons ());
			// Clicking the icon makes the player say the HideTaskIsFinished format, filled with
			// the task's menu title.
			Play.Click ("FinishHideTaskIcon.ShowHideTaskFinishTip");
			Assert.Equal (string.Format (LangUtil.GetValue (LangKey.HideTaskIsFinished), HideTaskUtil.GetTaskNameMenuTitle (HideTask.HelpOldMan)), Speech ());
			// Looking at the turtle hole from here starts CatchTurtle; the 5.5 s wait lets the
			// spoken line run out before the big board is opened from the new row.
			Level.GoTo (new Vector3 (-140f, 0f, -7f));
			Level.Tap ("LookBtn");
			Play.Wait (5.5f);
			Play.Click ("HideTaskSmallItem.ShowBigBoard");
			Assert.Equal (HideTaskUtil.GetTaskNameContent (HideTask.CatchTurtle, 1), HideTaskManager.instance.bigTaskContent.text);
			Play.Click ("HideTaskManager.HideBigBoard");
			Assert.Null (Play.Obj ("HideTaskBoard"));
			// The save goes into the folder held in data, and NewRun(data) below reuses it, so the
			// second run reads this save rather than starting blank.
			GamePlayTests.SaveFromMenu ();

			Play.NewRun (data);
			GamePlayTests.EnterLevel (1);
			// After the reload, only the unfinished CatchTurtle row is listed; the finished
			// HelpOldMan shows only as its icon.
			Assert.Equal (new[] { HideTaskUtil.GetTaskNameTaskTitle (HideTask.CatchTurtle, 1) }, Rows ());
			Assert.Equal (1, FinishedIcons ());
			Play.Load ("ChoseLevel");
			Play.Click ("SceneItem@Level1.GoToDetail");
			// The detail panel is found through the parent of the shown HideTask1 object.
			IndexSceneDetail detail = Play.Obj ("HideTask1").GetComponentInParent<IndexSceneDetail> ();
			Assert.Equal (HideTaskUtil.GetTaskNameMenuTitle (HideTask.CatchTurtle), detail.hideTitle1.text);
			// Of the two check marks, only hideGou2 is on.
			Assert.False (detail.hideGou1.activeSelf);
			Assert.True (detail.hideGou2.activeSelf);
		}

		[Fact]
		public void TheTurtleHoleStartsTheTaskAndABigWaterTrapNearItCatchesTheTurtle ()
		{
			Play.NewRun ();
			GamePlayTests.EnterLevel (1);
			Level.GoTo (new Vector3 (-140f, 0f, -7f));
			Level.Tap ("LookBtn");
			Assert.Equal ("This is a big turtle hole.", Speech ());
			Play.Wait (5.5f);
			Assert.Equal (1, Stage (HideTask.CatchTurtle));
			Assert.Contains (HideTaskUtil.GetTaskNameTaskTitle (HideTask.CatchTurtle, 1), Rows ());

			// The player moves away from the hole first, so the traps are placed without the
			// player standing next to them.
			Level.GoTo (new Vector3 (-110f, 0f, 0f));
			// Places five empty BigWaterTrap traps one unit apart, at x = -146 to -142 and z =
			// -12, close to the turtle hole at (-140, -7).
			BaseTrapWupi[] traps = Enumerable.Range (0, 5).Select (i => Trap (Wuping.BigWaterTrap, new Vector3 (-146f + i, 0f, -12f), "")).ToArray ();
			// Reloading days 2, 3 and 4 in turn, with frames run in between, gives the traps days
			// on which to catch before their catches are collected.
			for (int day = 2; day <= 4; day++) {
				HealthManager.instance.ReloadDayData (day);
				Play.Wait (0.2f);
			}
			foreach (BaseTrapWupi t in traps) t.GetCatchThing ();
			// At least one JiayuFresh must reach the hand, and that catch is what takes
			// CatchTurtle to stage 2.
			Assert.True (HandWupingManager.instance.GetHandThingNum (Wuping.JiayuFresh) > 0);
			Assert.Equal (2, Stage (HideTask.CatchTurtle));
			Assert.Equal (1, FinishedIcons ());
		}

		[Fact]
		public void TheOldManGetsWaterHisDogWaterMeatAndABandageLeadsBackAndHeIsBuried ()
		{
			Play.NewRun ();
			GamePlayTests.EnterLevel (1);
			Vector3 oldMan = new Vector3 (-44f, 0f, 22f);
			// Standing one unit south of the old man starts HelpOldMan within the 2 s wait.
			Level.GoTo (oldMan + new Vector3 (0f, 0f, -1f));
			Play.Wait (2f);
			Assert.Equal (1, Stage (HideTask.HelpOldMan));
			// The water must be in hand before the button is tapped.
			HandWupingManager.instance.AddHandThing (Wuping.BambooBoxWithWater, 1);
			Level.Tap ("OldManWaterBtn");
			// every line stays up: the man's "please find it soon" is not replaced in the same frame
			Assert.True (Play.Until (() => Speech () == "Please..help me find it soon.", 40f));
			Play.Wait (1f);
			Assert.Equal ("Please..help me find it soon.", Speech ());
			// The stage only moves to 2 after his lines have played, so the test polls for it
			// rather than checking at once.
			Assert.True (Play.Until (() => Stage (HideTask.HelpOldMan) == 2, 10f));

			// Reaching the dog's spot moves the quest on to stage 3, and each item given to the
			// dog raises it by one: water to 4, meat to 5, then the Baoza materials to 6.
			Level.GoTo (new Vector3 (-80f, 0f, 15f));
			Assert.True (Play.Until (() => Stage (HideTask.HelpOldMan) == 3, 4f));
			HandWupingManager.instance.AddHandThing (Wuping.BambooBoxWithWater, 1);
			Level.Tap ("DogWaterBtn");
			Play.Wait (2.5f);
			Assert.Equal (4, Stage (HideTask.HelpOldMan));
			HandWupingManager.instance.AddHandThing (Wuping.LittleMeatFresh, 1);
			Level.Tap ("DogMeatBtn");
			Play.Wait (2.5f);
			Assert.Equal (5, Stage (HideTask.HelpOldMan));
			HandWupingManager.instance.AddHandThing (Wuping.Shengjiang, 2);
			HandWupingManager.instance.AddHandThing (Wuping.Tengtiao, 1);
			HandWupingManager.instance.AddHandThing (Wuping.BigLeaf, 2);
			Level.Tap ("DogBaozaBtn");
			Play.Wait (2.5f);
			Assert.Equal (6, Stage (HideTask.HelpOldMan));

			// Walking away and then coming back to 8 units south of him is what triggers stage 7.
			Level.GoTo (new Vector3 (-110f, 0f, 0f));
			Level.GoTo (oldMan + new Vector3 (0f, 0f, -8f));
			Assert.True (Play.Until (() => Stage (HideTask.HelpOldMan) == 7, 4f));
			Level.GoTo (oldMan + new Vector3 (0f, 0f, -1f));
			// Stages 8 and 9 come from his long lament, hence the 100 s limit; stage 9 offers
			// OldManMaizangBtn, and tapping it ends the quest at 10.
			Assert.True (Play.Until (() => Stage (HideTask.HelpOldMan) == 9, 100f));
			Level.Tap ("OldManMaizangBtn");
			Play.Wait (2.5f);
			Assert.Equal (10, Stage (HideTask.HelpOldMan));
			Assert.Equal (1, FinishedIcons ());
		}

		[Fact]
		public void TheThirstyDogMetTwiceGetsItsWaterButtonOnceAndNotAgainAfterTheWater ()
		{
			// Stage 2 is where the old man's water has been given, so the dog's scene is next.
			EnterLevel1WithTheOldManAt (2);
			Vector3 dog = new Vector3 (-80f, 0f, 15f);
			Level.GoTo (dog);
			Assert.Equal ("The dog looks very thirsty too.", Speech ());
			// out of the dog's reach and back within its three seconds
			PeoplePlayer.instance.transform.position = dog + new Vector3 (0f, 0f, -6f);
			Play.Wait (0.3f);
			PeoplePlayer.instance.transform.position = dog;
			Play.Wait (0.3f);
			// Stage 3 is expected once, even though the dog was met twice.
			Assert.True (Play.Until (() => Stage (HideTask.HelpOldMan) == 3, 2f));
			HandWupingManager.instance.AddHandThing (Wuping.BambooBoxWithWater, 1);
			Level.Tap ("DogWaterBtn");
			Play.Wait (2.5f);
			Assert.Equal (4, Stage (HideTask.HelpOldMan));
			// Once the dog has had its water, only the next step, the meat, is offered.
			Assert.Null (Play.Obj ("DogWaterBtn"));
			Assert.NotNull (Play.Obj ("DogMeatBtn"));
		}

		[Fact]
		public void TheOldMansLamentCutOffByWalkingAwayPlaysAgainAndOffersTheBurial ()
		{
			// Stage 7 is reached by coming back to the old man; going to him again starts the
			// lament at stage 8.
			EnterLevel1WithTheOldManAt (7);
			Vector3 oldMan = new Vector3 (-44f, 0f, 22f);
			Level.GoTo (oldMan + new Vector3 (0f, 0f, -1f));
			Assert.True (Play.Until (() => Stage (HideTask.HelpOldMan) == 8, 4f));
			// Revisit cuts the lament off partway through, yet it still has to reach 9, show the
			// burial button and leave the player not talking.
			Revisit (oldMan + new Vector3 (0f, 0f, -1f));
			Assert.True (Play.Until (() => Stage (HideTask.HelpOldMan) == 9, 100f));
			Assert.NotNull (Play.Obj ("OldManMaizangBtn"));
			Assert.False (PeoplePlayer.instance.isTalking);
		}

		/// <summary>Picks a floor thing up, drags it to a point and puts it down (the pick, drop and confirm buttons).</summary>
		static void CarryTo (BaseFloorWupi thing, Vector3 to)
		{
			thing.StartPick ();
			PeoplePlayer.instance.ToReadyDrop ();
			PeoplePlayer.instance.lastCarryObj.transform.position = to;
			PeoplePlayer.instance.ToDoingDrop ();
			Play.Wait (2f);
		}

		[Fact]
		public void BumpingTheDrySpringAndPuttingTheFourSignStonesOnItsPointsBringsTheSecretWater ()
		{
			Play.NewRun ();
			GamePlayTests.EnterLevel (2);
			// Bumping into the dry spring here starts SecretWater.
			Level.GoTo (new Vector3 (30f, 0f, 1f));
			Assert.Equal (1, Stage (HideTask.SecretWater));
			HideTaskWaterWupi spring = HideTaskManager.instance.waterSignPoint;
			HideTaskWaterSignStoneWupi[] stones = Level.Shown<HideTaskWaterSignStoneWupi> ();
			Assert.Equal (4, stones.Length);
			// Stone i goes to point i; the test only needs each of the four points to be covered
			// once.
			for (int i = 0; i < 4; i++) CarryTo (stones [i], spring.fourPoints [i].position);
			Assert.Equal (2, Stage (HideTask.SecretWater));
			// The spring swaps its empty object for its full one, and every stone's signObj turns
			// on.
			Assert.True (spring.fullWaterObj.activeSelf && !spring.emptyWaterObj.activeSelf);
			Assert.True (stones.All (s => s.signObj.activeSelf));
			Assert.Equal (1, FinishedIcons ());
		}

		[Fact]
		public void ThePangolinIsFreedWithTheStoneAxeInTheRain ()
		{
			Play.NewRun ();
			GamePlayTests.EnterLevel (2);
			// The weather is reloaded with 1 here, and this state makes the tap below refuse with
			// the hard-in-the-sun line; reloading it with 2.5 lets the second tap work.
			WeatherManager.instance.ReloadSaveData (1f, 600f);
			Level.GoTo (new Vector3 (-10f, 0f, 13f));
			Assert.Equal (1, Stage (HideTask.HelpChuansanjia));
			Assert.Equal ("Poor pangolin, stuck in stone.", Speech ());
			// The ax is enabled before the tap, because freeing the pangolin needs it.
			ToolDefaultManager.instance.ax.SetSaveDataEnable (100);
			Level.Tap ("HelpCsjBtn");
			Assert.Equal ("This stone is very hard in the sun.", Speech ());
			WeatherManager.instance.ReloadSaveData (2.5f, 600f);
			Level.Tap ("HelpCsjBtn");
			Play.Wait (5.5f);
			Assert.Equal (2, Stage (HideTask.HelpChuansanjia));
			// The marooned thing nearest the player must have its stone hidden once the pangolin
			// is free.
			Assert.False (Near<HideTaskChuansanjiaMaroonedWupi> (PeoplePlayer.instance.transform.position).maroonedStone.activeSelf);
			Assert.Equal (1, FinishedIcons ());
		}

		[Fact]
		public void TheFirstBigLobsterStartsTheSeafoodDinnerAndCookingTheDishFinishesIt ()
		{
			Play.NewRun ();
			GamePlayTests.EnterLevel (3);
			// Only getting a DalongxiaFresh in hand is enough to start CookHaixianDacan.
			HandWupingManager.instance.AddHandThing (Wuping.DalongxiaFresh, 1);
			Assert.Equal (1, Stage (HideTask.CookHaixianDacan));
			Assert.Contains (HideTaskUtil.GetTaskNameTaskTitle (HideTask.CookHaixianDacan, 1), Rows ());
			BuildEnity dish = BuildUtil.GetBuildEnity (65);
			// Adds every material the build needs except the DalongxiaFresh, which is already in
			// hand.
			foreach (var need in dish.needCailiao.Where (n => n.Key != Wuping.DalongxiaFresh))
				HandWupingManager.instance.AddHandThing (need.Key, need.Value);
			// what the dish's build button does once its checks pass
			HandWupingManager.instance.SureBuildThing (dish, null);
			// ReadyStayBuild starts the player's build of the recipe's thing, and the 6 s wait
			// lets it complete.
			HandWupingManager.instance.StartBuildThing ();
			PeoplePlayer.instance.ReadyStayBuild (dish.buildThing);
			Play.Wait (6f);
			// The cooked dish in hand is what moves the task to stage 2.
			Assert.Equal (1, HandWupingManager.instance.GetHandThingNum (Wuping.CookHaixianDacan));
			Assert.Equal (2, Stage (HideTask.CookHaixianDacan));
			Assert.Equal (1, FinishedIcons ());
		}

		[Fact]
		public void GatheringFiveSeaStarsCountsThemUpToTheEnd ()
		{
			Play.NewRun ();
			GamePlayTests.EnterLevel (3);
			// a sea star shows on 2 visits in 10: walk away and back until five are gathered
			for (int visit = 0; visit < 30 && HandWupingManager.instance.GetHandThingNum (Wuping.SeaStar) < 5; visit++) {
				Revisit (new Vector3 (2f, 0f, -3f));
				// Take limits the picks to the stars still missing, so no more than five are
				// gathered.
				foreach (BaseCaijiWupi star in Level.Shown<BaseCaijiWupi> ().Where (c => c.wupingName == Wuping.SeaStar).Take (5 - HandWupingManager.instance.GetHandThingNum (Wuping.SeaStar))) {
					star.StartCaiji ();
					Play.Wait (3f);
					// The first star picked must start FindSeaStar at stage 1 and add its row to
					// the tracker.
					if (HandWupingManager.instance.GetHandThingNum (Wuping.SeaStar) == 1) {
						Assert.Equal (1, Stage (HideTask.FindSeaStar));
						Assert.Contains (HideTaskUtil.GetTaskNameTaskTitle (HideTask.FindSeaStar, 1), Rows ());
					}
				}
			}
			// The stage tracks the number of stars, so five stars give stage 5, which is the
			// task's end.
			Assert.Equal (5, Stage (HideTask.FindSeaStar));
			Assert.Equal (1, FinishedIcons ());
		}

		[Fact]
		public void TouchingACrayfishStartsTheHundredAndCrayfishFromTrapsCountUpToIt ()
		{
			Play.NewRun ();
			GamePlayTests.EnterLevel (4);
			// Day 2 is set before the search for a crayfish begins.
			HealthManager.instance.ReloadDayData (2);
			// a crayfish is out on 3 visits in 10
			for (int visit = 0; visit < 30 && Level.Shown<HideTaskXiaolongxiaAI> ().Length == 0; visit++)
				Revisit (new Vector3 (16f, 0f, -2f));
			// Walking onto the first crayfish shown starts Catch100Longxia.
			Level.GoTo (Level.Shown<HideTaskXiaolongxiaAI> ().First ().transform.position);
			Assert.Equal (1, Stage (HideTask.Catch100Longxia));
			Trap (Wuping.XiaTrap, new Vector3 (20f, 0f, -10f), "XiaolongxiaFresh:3").GetCatchThing ();
			// Each crayfish in hand adds one to the stage; for example, three from the trap give 1
			// + 3 = 4.
			Assert.Equal (1 + HandWupingManager.instance.GetHandThingNum (Wuping.XiaolongxiaFresh), Stage (HideTask.Catch100Longxia));
			Assert.Contains (HideTaskUtil.GetTaskNameTaskTitle (HideTask.Catch100Longxia, Stage (HideTask.Catch100Longxia)), Rows ());

			// Jumps the count to 99 so the end can be tested without a hundred catches.
			HideTaskManager.instance.SetTaskToEnd (HideTask.Catch100Longxia, 99);
			Trap (Wuping.XiaTrap, new Vector3 (22f, 0f, -10f), "XiaolongxiaFresh:3").GetCatchThing ();
			// From stage 99, three more crayfish bring the stage to 101 rather than 102, and the
			// task counts as finished.
			Assert.Equal (101, Stage (HideTask.Catch100Longxia));
			Assert.Equal (1, FinishedIcons ());
		}

		[Fact]
		public void FlowersOnTheStoneSendTheBeesAndTheHoneyTheyBringIsTakenWithFireAndTheHighTool ()
		{
			Play.NewRun ();
			GamePlayTests.EnterLevel (4);
			// The hive nearest this point is used; its fengcao part starts the task, and its
			// fengmiStone part takes the flowers.
			HideTaskFengmiWupi hive = Near<HideTaskFengmiWupi> (new Vector3 (-14f, 0f, -2f));
			Level.GoTo (hive.fengcao.transform.position);
			Assert.Equal (1, Stage (HideTask.TasteOfHoney));
			Assert.Equal ("A hive...", Speech ());
			HandWupingManager.instance.AddHandThing (Wuping.ShuihuluHua, 3);
			Level.GoTo (hive.fengmiStone.transform.position);
			// Three ShuihuluHua are in hand when the flowers are put on the stone.
			Level.Tap ("FengmiPutHuaBtn");
			Play.Wait (1.5f);
			Assert.True (hive.fengmiStone.flowObjs.activeSelf && hive.mifengObj.activeSelf);
			// After 11 more seconds, the flowers and bees are gone and honey shows on the fengcao.
			Play.Wait (11f);
			Assert.False (hive.fengmiStone.flowObjs.activeSelf || hive.mifengObj.activeSelf);
			Assert.True (hive.fengcao.fengmiObj.activeSelf);

			// Taking the honey needs the high tool to be enabled and a fire from GetHuobaStart.
			ToolDefaultManager.instance.highTool.SetSaveDataEnable (100);
			ToolManager.instance.GetHuobaStart ();
			Level.GoTo (hive.fengcao.transform.position);
			Level.Tap ("FengmiCaijiBtn");
			Play.Wait (1.5f);
			Assert.Equal (1, HandWupingManager.instance.GetHandThingNum (Wuping.Fengmi));
			Assert.Equal (2, Stage (HideTask.TasteOfHoney));
			Assert.Equal (1, FinishedIcons ());
			Level.GoTo (hive.fengmiStone.transform.position);
			// The put-flowers button is still offered after the task has finished.
			Assert.NotNull (Play.Obj ("FengmiPutHuaBtn"));
		}

		[Fact]
		public void MaterialsAHiddenTaskNeedsAreTakenFromThePackAndTheCampNearby ()
		{
			Play.NewRun ();
			GamePlayTests.EnterLevel (4);
			HideTaskFengmiWupi hive = Near<HideTaskFengmiWupi> (new Vector3 (-14f, 0f, -2f));
			Level.GoTo (hive.fengcao.transform.position);
			Vector3 stone = hive.fengmiStone.transform.position;
			BaseYingdiWupi camp = PrefabUtil.ProducePrefab ("Prefab/Build/Yingdi1").GetComponent<BaseYingdiWupi> ();
			// The camp is placed 5 units south of the stone and holds two ShuihuluHua; with one
			// more in the pack, that makes the three that putting the flowers takes.
			camp.RebuildSaveData (new PlaceSave { wpName = "GreenHouse", x = stone.x, z = stone.z - 5f, saveData = "ShuihuluHua:2" });
			HandWupingManager.instance.AddHandThing (Wuping.ShuihuluHua, 1);
			Level.GoTo (stone);
			// The camp's stock only counts when the player's lastMyYingdi is this camp.
			Assert.Equal (camp, PeoplePlayer.instance.lastMyYingdi);
			Level.Tap ("FengmiPutHuaBtn");
			Play.Wait (1.5f);
			Assert.True (hive.fengmiStone.flowObjs.activeSelf);
			// Both stocks are empty afterwards, so the one flower came from the pack and the other
			// two from the camp.
			Assert.Equal (0, HandWupingManager.instance.GetHandThingNum (Wuping.ShuihuluHua));
			Assert.Equal (0, camp.GetNumByWuping (Wuping.ShuihuluHua));
		}
	}
}
