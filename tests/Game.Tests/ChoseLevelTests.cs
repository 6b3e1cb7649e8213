/*
 * Tests the level-select scene. Prefs and the task store are seeded first, then the scene loads
 * and its tiles, tips and panels are checked. Tile reads SelectManager.sceneItems by level number,
 * and index 0 is the training tile. Tip returns the tip manager's text, where refusals show up.
 * FinishOneTask writes a finished task for a level, which later makes the task count and the task
 * history show entries. Several tests go on to leave the scene, to Loading, Home or a detail
 * panel, and check where they arrive.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class ChoseLevelTests
	{
		static SceneItem Tile (int level) { return SelectManager.instance.sceneItems [level]; }

		static string Tip () { return ChoseTipManager.instance.text.text; }

		static void FinishOneTask (int level)
		{
			// A single GetSomeThing task whose currentNum equals totalNum, so it counts as done
			// and later shows as "2 / 2".
			SqliteUtil.SaveMyTasks (new System.Collections.Generic.List<TaskParam> {
				new TaskParam { taskType = TaskType.GetSomeThing, wp = Wuping.SharpStone, totalNum = 2, currentNum = 2, diff = 1 } }, level);
		}

		[Fact]
		public void LevelSelectShowsGoldFinishedTasksAndEachTileState ()
		{
			Play.NewRun ();
			PrefsUtil.AddGoldLuoboNum (150);
			// Level 1 gets status 2 with 12 days played, and level 2 gets nothing. Tile 2 then
			// shows it can be opened, and tile 3 shows locked.
			PrefsUtil.SetLevelStatus (1, 2);
			PrefsUtil.SetGameLevelDay (1, 12);
			// The task store is initialised before FinishOneTask writes to it.
			SqliteUtil.InitDb ();
			FinishOneTask (1);
			Play.Load ("ChoseLevel");
			Play.Wait (0.2f);

			Assert.Equal ("150", SelectManager.instance.goldNumText.GetComponent<Text> ().text);
			// The one finished task from FinishOneTask is counted here.
			Assert.Equal ("1", SelectManager.instance.taskNumText.GetComponent<Text> ().text);
			Assert.True (Tile (1).dayNumObj.activeSelf);
			Assert.Equal ("12", Tile (1).dayText.text);
			Assert.True (Tile (2).canOpenObj.activeSelf);
			Assert.Equal (Constants.sceneBuyMap [2].ToString (), Tile (2).buyGoldText.text);
			Assert.True (Tile (3).notOpenObj.activeSelf);
			Assert.True (Tile (3).lockObj.activeSelf);
			Assert.Equal (Constants.sceneInfoMap [1] [3], Tile (1).textTitle.text);
		}

		[Fact]
		public void ANewLevelIsMarkedNewAndTheTrainingTileStartsTraining ()
		{
			Play.NewRun ();
			Play.Load ("ChoseLevel");
			Assert.True (Tile (1).newObj.activeSelf);
			Assert.False (Tile (1).lockObj.activeSelf);
			// The training tile, index 0, goes straight to Loading after one 1/30 s frame, with
			// gameLevel 0 and toGamePlay set.
			Tile (0).GoToDetail ();
			UnityEngine.Host.Frame (1f / 30f);
			Assert.Equal ("Loading", UnityEngine.Host.sceneName);
			Assert.Equal (0, GameData.gameLevel);
			Assert.True (GameData.toGamePlay);
		}

		[Fact]
		public void BuyingALevelTakesGoldRadishesOrAsksForARechargeAndLockedLevelsGiveAHint ()
		{
			Play.NewRun ();
			PrefsUtil.SetLevelStatus (1, 2);
			// Gold is one short of level 2's price. If sceneBuyMap[2] is N, the seed is N-1, so
			// the buy is refused, the recharge tip shows and the status stays -1.
			PrefsUtil.AddGoldLuoboNum (Constants.sceneBuyMap [2] - 1);
			Play.Load ("ChoseLevel");
			Tile (2).GoToDetail ();
			Assert.Equal (LangUtil.GetValue (LangKey.PleaseRecharge), Tip ());
			Assert.Equal (-1, PrefsUtil.GetLevelStatus (2));

			Tile (3).GoToDetail ();
			// Level 3 is refused with a tip asking to finish the tasks before it.
			Assert.Equal (LangUtil.GetValue (LangKey.NeedFinishFrontTask), Tip ());

			// The one extra radish makes exactly N. Buying spends all of it, sets the status to 0
			// and marks the tile new.
			PrefsUtil.AddGoldLuoboNum (1);
			Tile (2).GoToDetail ();
			Play.Wait (0.2f);
			Assert.Equal (0, PrefsUtil.GetLevelStatus (2));
			Assert.Equal (0, PrefsUtil.GetGoldLuoboNum ());
			Assert.True (Tile (2).newObj.activeSelf);
			Assert.Equal ("0", SelectManager.instance.goldNumText.GetComponent<Text> ().text);
			// Once bought, the same tile opens the detail panel instead of buying again.
			Tile (2).GoToDetail ();
			Assert.NotNull (Play.Obj ("SceneDetail"));
		}

		[Fact]
		public void DetailPanelShowsTheLevelAndMovesItsStatusOnWhenGoalsAreMet ()
		{
			Play.NewRun ();
			PrefsUtil.SetLevelStatus (1, 1);
			PrefsUtil.SetLevelStatus (2, 0);
			// Level 1 is given enough days for its main task. Opening its detail ticks that task
			// and moves the status from 1 to 2.
			PrefsUtil.SetGameLevelDay (1, Constants.sceneMainTaskDayMap [1]);
			Play.Load ("ChoseLevel");
			Play.Click ("SceneItem@Level1.GoToDetail");
			IndexSceneDetail d = Play.Obj ("SceneDetail").GetComponent<IndexSceneDetail> ();
			Assert.Equal (Constants.sceneInfoMap [1] [3], d.sceneTitle.text);
			Assert.Equal (Constants.sceneInfoMap [1] [6], d.sceneContent.text);
			Assert.Equal (string.Format (LangUtil.GetValue (LangKey.MainTaskSurviceDay), Constants.sceneMainTaskDayMap [1]), d.mainTaskContent.text);
			Assert.True (d.mainTaskGou.activeSelf);
			Assert.Equal (LangUtil.GetValue (LangKey.UnFindAnyHideTask), d.hideTitle1.text);
			Assert.False (d.perfectGou.activeSelf);
			Assert.Equal (Constants.scenePerfectJiangliMap [1] [2], d.jiangliText.text);
			Assert.Equal (2, PrefsUtil.GetLevelStatus (1));

			HideTask[] hidden = Constants.sceneHideTaskMap [1];
			// Marks every hidden task of level 1 as ended. The detail is then closed and opened
			// again, with level 2's detail in between.
			SqliteUtil.SaveMyHideTasks (hidden.ToDictionary (h => h, h => HideTaskContants.hideTaskEnd [h]));
			Play.Click ("SelectManager.CloseIndex");
			Play.Click ("SceneItem@Level2.GoToDetail");
			Play.Click ("SelectManager.CloseIndex");
			Play.Click ("SceneItem@Level1.GoToDetail");
			Assert.True (d.hideGou1.activeSelf);
			Assert.True (d.perfectGou.activeSelf);
			// With the main task and all hidden tasks met, the perfect tick shows and the status
			// reaches 3.
			Assert.Equal (3, PrefsUtil.GetLevelStatus (1));
		}

		[Fact]
		public void ResettingALevelWipesItsSaveOnlyWhenConfirmed ()
		{
			Play.NewRun ();
			PrefsUtil.SetLevelStatus (1, 1);
			PrefsUtil.SetGameLevelDay (1, 4);
			PrefsUtil.SetPrefsPlayerInfo (PrefsPlayerInfo.PlayerInfo, 1, "saved");
			Play.Load ("ChoseLevel");
			Play.Click ("SceneItem@Level1.GoToDetail");
			Play.Click ("IndexSceneDetail.ShowResetBoard");
			// Cancelling the reset board leaves the 4 saved days in place.
			Play.Click ("IndexSceneDetail.CancelResetBoard");
			Assert.Equal (4, PrefsUtil.GetGameLevelDay (1));

			Play.Click ("IndexSceneDetail.ShowResetBoard");
			// A confirmed reset sets day back to 1 and status to 0, deletes the saved player info
			// and hides the tile's day counter.
			Play.Click ("IndexSceneDetail.SureResetLevel");
			Assert.Equal (1, PrefsUtil.GetGameLevelDay (1));
			Assert.Equal (0, PrefsUtil.GetLevelStatus (1));
			Assert.Null (PrefsUtil.GetPrefsPlayerInfo (PrefsPlayerInfo.PlayerInfo, 1));
			Assert.False (Tile (1).dayNumObj.activeSelf);
		}

		[Fact]
		public void TheGuidesListFoodsToolsTrapsCatchesAndBodyStats ()
		{
			Play.NewRun ();
			Play.Load ("ChoseLevel");
			Play.Click ("SelectManager.OpenFoodIndex");
			IndexFoodItem[] foods = Play.Obj ("FoodIndex").GetComponentsInChildren<IndexFoodItem> ();
			Assert.NotEmpty (foods);
			Assert.DoesNotContain (foods, f => string.IsNullOrEmpty (f.foodName.text));
			// At least one food row has an enable marker showing.
			Assert.Contains (foods, f => f.foodEnable.Any (e => e.activeSelf));
			Play.Click ("SelectManager.CloseIndex");
			Assert.Null (Play.Obj ("FoodIndex"));

			Play.Click ("SelectManager.OpenToolIndex");
			Assert.NotEmpty (Play.Obj ("ToolIndex").GetComponentsInChildren<IndexToolItem> ());
			Play.Click ("SelectManager.CloseIndex");

			Play.Click ("SelectManager.OpenTrapIndex");
			IndexTrap trap = Play.Obj ("TrapIndex").GetComponent<IndexTrap> ();
			Assert.Equal (8, trap.GetComponentsInChildren<IndexTrapItem> ().Length);
			Assert.Equal (LangUtil.GetValue (LangKey.HomeTrapTip1), trap.endTip.text);
			// The trap guide's closing tip changes from the first text to the second after 5.2 s.
			Play.Wait (5.2f);
			Assert.Equal (LangUtil.GetValue (LangKey.HomeTrapTip2), trap.endTip.text);
			Play.Click ("SelectManager.CloseIndex");

			Play.Click ("SelectManager.OpenCatchIndex");
			Play.Click ("IndexCatch.ShowContent2");
			Assert.Equal (11, Play.Obj ("CatchIndex").GetComponentsInChildren<IndexCatchItem> ().Length);
			Play.Click ("SelectManager.CloseIndex");

			Play.Click ("SelectManager.OpenTinengIndex");
			// There is one body-stat row for each entry in tinengSpriteMap.
			Assert.Equal (BuildUtil.tinengSpriteMap.Count, Play.Obj ("TinengIndex").GetComponentsInChildren<IndexTinengItem> ().Length);
		}

		[Fact]
		public void TaskHistoryOpensOnlyWhenTasksWereFinished ()
		{
			Play.NewRun ();
			Play.Load ("ChoseLevel");
			Play.Click ("SelectManager.OpenTaskIndex");
			// Without finished tasks, opening the task history leaves mengBanObj off.
			Assert.False (SelectManager.instance.mengBanObj.activeSelf);

			Play.NewRun ();
			SqliteUtil.InitDb ();
			FinishOneTask (2);
			Play.Load ("ChoseLevel");
			Play.Click ("SelectManager.OpenTaskIndex");
			IndexTaskItem item = Play.Obj ("TaskIndex").GetComponentInChildren<IndexTaskItem> ();
			// The finish time is shown as digits in a four-two-two pattern separated by hyphens.
			Assert.Matches (@"^\d{4}-\d{2}-\d{2}$", item.finishTime.text);
			Assert.Equal ("2 / 2", item.bigItem.numText.text);
		}

		[Fact]
		public void SettingsFromLevelSelectKeepTheLanguageRowHidden ()
		{
			Play.NewRun ();
			Play.Load ("ChoseLevel");
			Play.Click ("SelectManager.OpenSettingsIndex");
			Assert.Null (Play.Obj ("LanguageContent"));
			// Pressing the auto-finish choice once sets that setting to 0.
			Play.Click ("IndexSettingsManager.ChoseAutoFinishTask");
			Assert.Equal (0, PrefsUtil.GetAutoSaveFinishTask ());
			Play.Click ("SelectManager.CloseIndex");
			Assert.Null (Play.Obj ("SettingContent"));
		}

		[Fact]
		public void AShopPurchaseFailsAsUnpaidAndTheVideoRewardAddsTenGoldRadishes ()
		{
			Play.NewRun ();
			Play.Load ("ChoseLevel");
			Play.Click ("SelectManager.OpenRechargeIndex");
			Assert.Null (Play.Obj ("RechargeItem (1)"));
			// The purchase adds no gold and leaves the Recharging tip showing.
			Play.Click ("PurchaseManager.OnPurchaseClicked", "gold_10");
			Assert.Equal (0, PrefsUtil.GetGoldLuoboNum ());
			Assert.Equal (LangUtil.GetValue (LangKey.Recharging), Tip ());

			// Sends the completion message straight to RechargeManager. This adds 10 gold
			// radishes, updates the gold text and sets the map status of level 1 to 1.
			GameObject.Find ("RechargeManager").SendMessage ("doComplete2", "RechargeManager_doComplete2_s");
			Play.Wait (0.2f);
			Assert.Equal (10, PrefsUtil.GetGoldLuoboNum ());
			Assert.Equal ("10", SelectManager.instance.goldNumText.GetComponent<Text> ().text);
			Assert.Equal (1, PrefsUtil.GetDituStatus (1));
		}

		[Fact]
		public void BackGoesHome ()
		{
			Play.NewRun ();
			Play.Load ("ChoseLevel");
			Play.Click ("ToGameManager.ToHome");
			Assert.Equal ("Home", UnityEngine.Host.sceneName);
		}

		[Fact]
		public void PlayingALevelShowsTheLoadingScreenThenAsksForTheGameScene ()
		{
			Play.NewRun ();
			PrefsUtil.SetGameLevelDay (1, 7);
			Play.Load ("ChoseLevel");
			Play.Click ("SceneItem@Level1.GoToDetail");
			Play.Click ("IndexSceneDetail.GoToGamePlay");
			Assert.Equal ("Loading", UnityEngine.Host.sceneName);
			Play.Wait (0.1f);
			Assert.False (string.IsNullOrEmpty (Play.Text ("Tip")));
			Assert.Equal (Constants.sceneInfoMap [1] [3], Play.Text ("SceneTitle"));
			Assert.Equal ("7", Play.Text ("Day"));
			Assert.NotNull (Play.Obj ("Map"));
			// After a further 1.1 s the loading text carries one dot.
			Play.Wait (1.1f);
			Assert.Equal (LangUtil.GetValue (LangKey.Loading) + ".", Play.Text ("LoadingText"));
			int loads = 0;
			// Counts GamePlay loads from here on. Exactly one happens within the next 2 s.
			UnityEngine.Host.RegisterScene ("GamePlay", () => loads++);
			Play.Wait (2f);
			Assert.Equal (1, loads);
		}
	}
}
