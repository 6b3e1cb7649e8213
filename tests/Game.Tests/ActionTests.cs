/*
 * Drives level 1 through the game's own inputs, as a player would, then reads the managers'
 * singletons to check the result. Each test starts a new run with Play.NewRun and EnterLevel,
 * finds the nearest shown object of a kind with Nearest, puts the player beside it with StandAt
 * and presses its world button with Tap, which goes through the host's mouse command at the
 * button's screen point. Play.Click names a handler as Class.Method, with an optional argument
 * string, for the pack and drop buttons, and Play.Wait lets game time pass so timed actions can
 * finish. Pack counts, the last picture message (Icon) and PlaceManager's per-tag status are the
 * checked outcomes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.GamePlayTests;

namespace Game.Tests
{
	/// <summary>Gathering, looking, carrying, breaking down and the pack, on level 1 from the start command's scene.</summary>
	public class ActionTests
	{
		/// <summary>
		/// Only active objects whose T component reports isShow and passes the filter are
		/// considered; they are ordered by distance from the player, and First throws when none
		/// match, so a test fails here rather than acting on nothing.
		/// </summary>
		internal static T Nearest<T> (Func<T, bool> which) where T : BaseWupi
		{
			Vector3 at = PeoplePlayer.instance.transform.position;
			return UnityEngine.Host.AllObjects ().Where (g => g.activeInHierarchy).Select (g => g.GetComponent<T> ())
				.Where (w => w != null && w.isShow && which (w)).OrderBy (w => Vector3.Distance (w.transform.position, at)).First ();
		}

		/// <summary>Walks the player to a spot (as the keys would) and lets the camera catch up.</summary>
		internal static void StandAt (Vector3 at)
		{
			PeoplePlayer.instance.transform.position = at;
			// Tap projects through Camera.main, so this wait must come before any Tap that follows
			// a move.
			Play.Wait (1f);
		}

		/// <summary>A tap on a world button where it shows on screen (the host's mouse command).</summary>
		internal static void Tap (GameObject button, float dx = 0f, float dy = 0f, float seconds = 0.1f)
		{
			// Fails with the button's name when it or any parent is inactive.
			Assert.True (button.activeInHierarchy, button.name + " is not shown");
			Vector3 s = Camera.main.WorldToScreenPoint (button.transform.position);
			// The command carries the screen x and y, how long the press lasts and a drag offset;
			// the invariant culture keeps a decimal point whatever the machine's locale. For
			// example, the log test passes 0, -144 and 1 second to drag downwards.
			GameHost.Program.Run (string.Format (CultureInfo.InvariantCulture, "mouse {0} {1} {2} {3} {4}", s.x, s.y, seconds, dx, dy));
		}

		/// <summary>The icon of the last picture message (LookImageManager), e.g. "IconUI/daizi" for a full pack.</summary>
		internal static string Icon ()
		{
			// Reads the sprite's name, so it throws if the icon image has no sprite.
			return LookImageManager.instance.iconHeightImage.GetComponent<Image> ().sprite.name;
		}

		internal static int Pack (Wuping wp) { return HandWupingManager.instance.GetHandThingNum (wp); }

		[Fact]
		public void GatheringNeedsItsToolCostsStaminaFillsThePackAndLeavesTheThingGathered ()
		{
			Play.NewRun ();
			EnterLevel (1);
			// This source needs the stone knife, so the first tap, made without one, must be
			// refused with the knife icon and add nothing.
			BaseCaijiWupi bark = Nearest<BaseCaijiWupi> (c => c.needStoneKnife);
			StandAt (bark.transform.position + new Vector3 (0f, 0f, -0.8f));
			Tap (bark.caijiBtn);
			Assert.Equal ("IconUI/stoneKnifeIcon", Icon ());
			Assert.Equal (0, Pack (bark.wupingName));

			ToolDefaultManager.instance.SetKnifeEnable ();
			// Knife wear and stamina are read after enabling the knife, as the baseline for the
			// second tap.
			int wear = ToolDefaultManager.instance.knife.num;
			float stamina = HealthManager.instance.myTiliNum;
			Tap (bark.caijiBtn);
			// Stamina is checked straight after the tap, at least 30 lower; the pack is checked
			// only after the 2-second wait, once gathering has ended.
			Assert.True (HealthManager.instance.myTiliNum <= stamina - 30f);
			Play.Wait (2f);
			Assert.Equal (bark.caijiNum, Pack (bark.wupingName));
			// Each gather takes 8 from the knife's count: 50 before would leave 42.
			Assert.Equal (wear - 8, ToolDefaultManager.instance.knife.num);
			// Status 1 under the object's nameTag in changeObjs records it as gathered, and its
			// gather button is then hidden.
			Assert.Equal (1, PlaceManager.instance.changeObjs [bark.nameTag].status);
			Assert.False (bark.caijiBtn.activeSelf);

			// A different item still showing its gather button is used to check that its look text
			// equals BuildUtil.GetWupingMsg for that item.
			BaseCaijiWupi plant = Nearest<BaseCaijiWupi> (c => c.caijiBtn.activeSelf && c.wupingName != bark.wupingName);
			StandAt (plant.transform.position + new Vector3 (0f, 0f, -0.8f));
			Tap (plant.lookBtn);
			Assert.Equal (BuildUtil.GetWupingMsg (plant.wupingName), LookTextManager.instance.textShow.GetComponent<Text> ().text);
		}

		[Fact]
		public void AGatheredThingNotYetDueStaysGatheredAfterASaveWhenItsPlaceComesBackIntoView ()
		{
			Play.NewRun ();
			EnterLevel (1);
			// A plant needing no tool, so one tap gathers it.
			BaseCaijiWupi plant = Nearest<BaseCaijiWupi> (c => c.caijiBtn.activeSelf && !c.needStoneKnife && !c.needStoneAx && !c.needWadiqi && !c.needHighTool);
			string tag = plant.nameTag;
			StandAt (plant.transform.position + new Vector3 (0f, 0f, -0.8f));
			Tap (plant.caijiBtn);
			Play.Wait (2f);
			// Saving and then holding A and then D for 12 seconds each walks the player away and
			// back.
			SaveFromMenu ();
			Hold (KeyCode.A, 12f);
			Hold (KeyCode.D, 12f);
			// All objects are searched, active or not, but only a gather button that is active in
			// the hierarchy fails the check.
			Assert.DoesNotContain (UnityEngine.Host.AllObjects ().Select (g => g.GetComponent<BaseCaijiWupi> ()),
				c => c != null && c.nameTag == tag && c.caijiBtn.activeInHierarchy);
		}

		[Fact]
		public void AFloorLogIsCarriedDraggedAndPutDownElsewhereOrKeptAndBrokenDownWithAnAx ()
		{
			Play.NewRun ();
			EnterLevel (1);
			ActionManager actions = ActionManager.instance;
			BaseFloorWupi log = Nearest<BaseFloorWupi> (f => f.wupingName == Wuping.FloorTree);
			string tag = log.nameTag;
			StandAt (log.transform.position + new Vector3 (0f, 0f, 0.8f));
			// Picking up hides the log's object and shows the drop button.
			Tap (log.pickBtn);
			Assert.False (log.gameObject.activeSelf);
			Assert.True (actions.dropBtn.activeSelf);

			// Drop followed by DropNot cancels: the log stays carried and hidden.
			Play.Click ("ActionManager.Drop");
			Play.Click ("ActionManager.DropNot");
			Assert.False (log.gameObject.activeSelf);
			Assert.True (actions.dropBtn.activeSelf);

			Play.Click ("ActionManager.Drop");
			Assert.True (log.gameObject.activeSelf);
			Vector3 from = log.transform.position;
			// A one-second press on the log's ChildBoxInput dragged 144 pixels down must move the
			// log more than 1.5 towards -z while x stays within 0.5.
			Tap (log.boxInput.GetComponentInChildren<ChildBoxInput> ().gameObject, 0f, -144f, 1f);
			Vector3 to = log.transform.position;
			Assert.True (to.z < from.z - 1.5f && Mathf.Abs (to.x - from.x) < 0.5f);
			// DropOk ends the carry: no carried object, none of the three drop buttons shown and
			// the log still active.
			Play.Click ("ActionManager.DropOk");
			Play.Wait (1f);
			Assert.Null (PeoplePlayer.instance.lastCarryObj);
			Assert.False (actions.dropBtn.activeSelf || actions.dropOkBtn.activeSelf || actions.dropNotBtn.activeSelf);
			Assert.True (log.gameObject.activeSelf);

			// Walked away and back, the log lies where it was put, once.
			Hold (KeyCode.A, 12f);
			Hold (KeyCode.D, 12f);
			BaseFloorWupi[] logs = UnityEngine.Host.AllObjects ().Where (g => g.activeInHierarchy)
				.Select (g => g.GetComponent<BaseFloorWupi> ()).Where (f => f != null && f.nameTag == tag).ToArray ();
			// Single fails if a second active log with the same tag was built when the place came
			// back.
			Assert.Single (logs);
			Assert.True (Vector3.Distance (to, logs [0].transform.position) < 0.01f);

			log = logs [0];
			StandAt (log.transform.position + new Vector3 (0f, 0f, 0.8f));
			// Without the ax, breaking down is refused with the ax icon.
			Tap (log.fenjieBtn);
			Assert.Equal ("IconUI/stoneAxIcon", Icon ());
			ToolDefaultManager.instance.SetAxEnable ();
			int wood = Pack (Wuping.FireWood);
			Tap (log.fenjieBtn);
			// 5.5 seconds let the breaking down finish: 5 firewood, the log hidden and its tag at
			// status 1.
			Play.Wait (5.5f);
			Assert.Equal (wood + 5, Pack (Wuping.FireWood));
			Assert.False (log.gameObject.activeSelf);
			Assert.Equal (1, PlaceManager.instance.changeObjs [tag].status);
		}

		/// <summary>Opens the pack (when it is not) and taps the item's slot.</summary>
		internal static void Select (Wuping wp)
		{
			// Clicks the list open only while it is hidden, so repeated Select calls do not press
			// it again.
			if (!HandWupingManager.instance.handWupingList.activeSelf) Play.Click ("HandWupingManager.ShowHandThingList", "false");
			HandWupingManager.instance.handThingsItems [wp].SelectThis ();
			Play.Wait (0.1f);
		}

		[Fact]
		public void ThePackOpensOnAnItemAndEatingItFeedsRecordsTheMealAndCountsTheEatTask ()
		{
			Play.NewRun ();
			SqliteUtil.InitDb ();
			// The task is saved before the level is entered, so the task row shown later reads its
			// total of 3.
			SqliteUtil.SaveMyTasks (new List<TaskParam> { new TaskParam { taskType = TaskType.EatFruit, totalNum = 3 } }, 1);
			EnterLevel (1);
			HealthManager h = HealthManager.instance;
			// The first two values set food to 500 and water to 300, so eating must raise both, to
			// at least 518 and 313.
			h.ReloadSaveData (500f, 300f, 800f, 100f);
			HandWupingManager.instance.AddHandThing (Wuping.GrassYecaomei, 1);
			Play.Click ("HandWupingManager.ShowHandThingList", "false");
			Play.Click ("HandWupingManager.SelectLookOne", "1");
			// After SelectLookOne with "1", the Shiban slot must be hidden.
			Assert.False (HandWupingManager.instance.handThingsItems [Wuping.Shiban].gameObject.activeSelf);
			Play.Click ("HandWupingItem.SelectThis");
			Assert.True (HandWupingManager.instance.eatBtn.activeSelf);
			Play.Click ("HandWupingManager.GoToEat");
			// After 3 seconds the fruit is gone, foodHistory for 1 holds 20 fruit food and the
			// first task row reads 1 / 3.
			Play.Wait (3f);
			Assert.Equal (0, Pack (Wuping.GrassYecaomei));
			Assert.True (h.myShiwuNum >= 518f && h.myWaterNum >= 313f);
			Assert.Equal (20f, PlaceManager.instance.foodHistory [1].fruitFoodValue);
			Assert.Equal ("1 / 3", TaskManager.instance.smallItems [0].numText.text);
		}

		[Fact]
		public void DrinkingAtThePondOrFromAFilledContainerAddsWaterButNotWhenAlmostFull ()
		{
			Play.NewRun ();
			EnterLevel (1);
			HealthManager h = HealthManager.instance;
			GameObject drink = PeoplePlayer.instance.waterBtn;
			Assert.False (drink.activeSelf);
			WaterEnter pond = UnityEngine.Host.AllObjects ().Select (g => g.GetComponent<WaterEnter> ()).First (w => w != null && w.isActiveAndEnabled);
			StandAt (pond.transform.position);
			Tap (drink);
			// At the starting water level the tap must not start drinking.
			Assert.False (PeoplePlayer.instance.ifDrinking ());

			// Water lowered to 300 with food kept lets drinking start: at least 339 after 1
			// second, and after 6 more it has stopped at 600 / 600.
			h.ReloadSaveData (h.myShiwuNum, 300f, 800f, 100f);
			Tap (drink);
			Assert.True (PeoplePlayer.instance.ifDrinking ());
			Play.Wait (1f);
			Assert.True (h.myWaterNum >= 339f);
			Play.Wait (6f);
			Assert.False (PeoplePlayer.instance.ifDrinking ());
			Assert.Equal ("600 / 600", h.waterTineng.showNum.text);

			// Filled beside the pond, the empty box becomes one filled box.
			HandWupingManager.instance.AddHandThing (Wuping.BambooBox, 1);
			Select (Wuping.BambooBox);
			Assert.True (HandWupingManager.instance.putWaterBtn.activeSelf);
			Play.Click ("HandWupingManager.GoToPutWater");
			Assert.Equal (1, Pack (Wuping.BambooBoxWithWater));
			Assert.Equal (0, Pack (Wuping.BambooBox));

			// Eight units back from the pond, drinking from the box must lift water from 300 to at
			// least 375 and give the empty box back.
			StandAt (pond.transform.position + new Vector3 (0f, 0f, -8f));
			h.ReloadSaveData (h.myShiwuNum, 300f, 800f, 100f);
			Select (Wuping.BambooBoxWithWater);
			Play.Click ("HandWupingManager.GoToDrinkWater");
			Play.Wait (2.5f);
			Assert.True (h.myWaterNum >= 375f);
			Assert.Equal (1, Pack (Wuping.BambooBox));
			Select (Wuping.BambooBox);
			Play.Click ("HandWupingManager.GoToPutWater");
			// Filling away from the pond is refused with the river icon and the box stays empty.
			Assert.Equal ("IconUI/drinkInRiverIcon", Icon ());
			Assert.Equal (1, Pack (Wuping.BambooBox));
		}

		[Fact]
		public void DirtyWaterIsPouredOutANutOpenedABirdKilledWithAKnifeAndAStoneDropped ()
		{
			Play.NewRun ();
			EnterLevel (1);
			HandWupingManager hand = HandWupingManager.instance;
			hand.AddHandThing (Wuping.BambooBoxWithDirtyWater, 1);
			hand.AddHandThing (Wuping.YeziGuoshi, 1);
			hand.AddHandThing (Wuping.BirdObject, 1);

			Select (Wuping.BambooBoxWithDirtyWater);
			// Pouring out needs no wait: the box is empty again at once.
			Play.Click ("HandWupingManager.GoToDropWater");
			Assert.Equal (0, Pack (Wuping.BambooBoxWithDirtyWater));
			Assert.Equal (1, Pack (Wuping.BambooBox));

			Select (Wuping.YeziGuoshi);
			Assert.True (hand.openBtn.activeSelf);
			Play.Click ("HandWupingManager.GoToOpen");
			// Opening takes a 1.5-second wait before the nut is swapped for its flesh.
			Play.Wait (1.5f);
			Assert.Equal (0, Pack (Wuping.YeziGuoshi));
			Assert.Equal (1, Pack (Wuping.YeziGuorou));

			Select (Wuping.BirdObject);
			Assert.True (hand.killBtn.activeSelf);
			Play.Click ("HandWupingManager.GoToKill");
			// Killing without the knife is refused with the knife icon; with it, 2.5 seconds give
			// one fresh small meat.
			Assert.Equal ("IconUI/stoneKnifeIcon", Icon ());
			ToolDefaultManager.instance.SetKnifeEnable ();
			Play.Click ("HandWupingManager.GoToKill");
			Play.Wait (2.5f);
			Assert.Equal (0, Pack (Wuping.BirdObject));
			Assert.Equal (1, Pack (Wuping.LittleMeatFresh));

			Select (Wuping.Shiban);
			Play.Click ("HandWupingManager.DropLastSelectThing");
			// One Shiban remains, so two were held; the total falls from 6 to 5 because each
			// exchange above kept the count unchanged.
			Assert.Equal (1, Pack (Wuping.Shiban));
			Assert.Equal ("5 / 30", hand.wupingNumText.text);
		}

		[Fact]
		public void AFullPackRefusesWhatWouldNotFitWithItsMessage ()
		{
			Play.NewRun ();
			EnterLevel (1);
			// 27 slabs on top of the 3 starting items reach the 30 limit.
			HandWupingManager.instance.AddHandThing (Wuping.Shiban, 27);
			Assert.Equal ("30 / 30", HandWupingManager.instance.wupingNumText.text);
			BaseCaijiWupi plant = Nearest<BaseCaijiWupi> (c => c.caijiBtn.activeSelf && !c.needStoneKnife && !c.needStoneAx && !c.needWadiqi && !c.needHighTool);
			StandAt (plant.transform.position + new Vector3 (0f, 0f, -0.8f));
			Tap (plant.caijiBtn);
			Play.Wait (2f);
			// With the pack full, the gather is refused with the bag icon, the count stays 30 and
			// the plant keeps its button.
			Assert.Equal ("IconUI/daizi", Icon ());
			Assert.Equal ("30 / 30", HandWupingManager.instance.wupingNumText.text);
			Assert.True (plant.caijiBtn.activeSelf);
		}
	}
}
