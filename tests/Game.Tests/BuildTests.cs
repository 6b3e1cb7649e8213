/*
 * Drives building through the game's own menu buttons and checks what each recipe costs, what it
 * leaves in the world and how it is taken back. Give fills the pack, and Make clicks through the
 * build menu to start a recipe by list number and id. All then finds what was built among the
 * active scene objects. BuildFire and BuildCamp chain these helpers into ready-made buildings.
 * Other test classes import them statically, together with Use. Each test here begins with
 * Play.NewRun and EnterLevel before anything is given or built.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game.Tests.GamePlayTests;

namespace Game.Tests
{
	public class BuildTests
	{
		/// <summary>
		/// Reads HandWupingManager.instance on every access, so it always points at the instance of
		/// the scene that is loaded at that moment.
		/// </summary>
		internal static HandWupingManager Pack { get { return HandWupingManager.instance; } }

		/// <summary>
		/// Adds each (item, count) pair in the order given through AddHandThing. Called with no
		/// pairs, it adds nothing.
		/// </summary>
		internal static void Give (params (Wuping wp, int num)[] things)
		{
			foreach (var t in things) Pack.AddHandThing (t.wp, t.num);
		}

		/// <summary>Opens a recipe from its list and starts it, as the menu's buttons do.</summary>
		internal static void Make (int list, int id)
		{
			// The big menu box is clicked only while boxMune is inactive, so a second Make in the
			// same test does not click that toggle again.
			if (!BuildManager.instance.boxMune.activeSelf) Play.Click ("BuildManager.ShowBigMenuBox");
			// The list number is built into the button name: list 1 clicks
			// "BuildManager.ShowBox1List". The recipe id goes to ShowBuildDetail as a string
			// argument.
			Play.Click ("BuildManager.ShowBox" + list + "List");
			Play.Click ("BuildManager.ShowBuildDetail", id.ToString ());
			// StartBuild is clicked whether or not the materials are there. Turning the recipe
			// down is left to the game, which the refusal test checks.
			Play.Click ("BuildManager.StartBuild");
		}

		internal static T[] All<T> () where T : Component
		{
			// Keeps only objects active in the hierarchy, takes one T from each through
			// GetComponent and drops those that have none.
			return UnityEngine.Host.AllObjects ().Where (g => g.activeInHierarchy).Select (g => g.GetComponent<T> ()).Where (c => c != null).ToArray ();
		}

		/// <summary>A campfire built from the menu in front of the player, lit.</summary>
		internal static FireWupi BuildFire ()
		{
			// These are the campfire materials that the first test shows are used up. After the
			// build, FireWood and HardLittleWood both read 0.
			Give ((Wuping.HardLittleWood, 1), (Wuping.FireGrass, 1), (Wuping.FireWood, 3));
			Make (1, 0);
			// Recipe 1/0 is placed only on BuildOk. The 3 s wait lets the fire light, because the
			// first test sees fireObj turn on only after 3 s.
			Play.Click ("ActionManager.BuildOk");
			Play.Wait (3f);
			// Single throws when there is no fire or more than one, so callers must not have built
			// one already.
			return All<FireWupi> ().Single ();
		}

		/// <summary>
		/// A Green Shack built from the menu in front of the player, who then steps in: the five floor logs it takes
		/// lie where a player would have carried them, the rest is in the pack.
		/// </summary>
		internal static BaseYingdiWupi BuildCamp ()
		{
			Vector3 at = PeoplePlayer.instance.transform.position;
			// The five logs lie in a row behind the player: i = 0..4 gives x offsets from -4 to 0
			// at z -3. Log 2, for example, sits at at + (-2, 0, -3). Each log is tagged "log0" to
			// "log4".
			for (int i = 0; i < 5; i++) {
				GameObject log = PrefabUtil.ProducePrefab ("Prefab/Tree/FloorTree1");
				log.transform.position = at + new Vector3 (-4f + i, 0f, -3f);
				log.GetComponent<BaseWupi> ().nameTag = "log" + i;
			}
			Give ((Wuping.BigLeaf, 13), (Wuping.Tengtiao, 3));
			Make (1, 1);
			Play.Click ("ActionManager.BuildOk");
			// Waits 7 s for recipe 1/1 to finish building, then holds D for 0.6 s to walk into the
			// shack.
			Play.Wait (7f);
			Hold (KeyCode.D, 0.6f);
			// Compares the exact type, so subclasses of BaseYingdiWupi are not counted and Single
			// finds only the shack.
			return All<BaseYingdiWupi> ().Single (y => y.GetType () == typeof (BaseYingdiWupi));
		}

		/// <summary>Opens the pack, picks that item's row and presses a use button.</summary>
		internal static void Use (Wuping wp, string button)
		{
			// Opens the pack list with the argument "false", selects the row that handThingsItems
			// holds for the item, then presses the named HandWupingManager button.
			Play.Click ("HandWupingManager.ShowHandThingList", "false");
			Pack.handThingsItems [wp].SelectThis ();
			Play.Click ("HandWupingManager." + button);
		}

		[Fact]
		public void ACampfireIsPlacedItsMaterialsSpentOnceAndCancellingSpendsNothing ()
		{
			Play.NewRun ();
			EnterLevel (1);
			Give ((Wuping.HardLittleWood, 1), (Wuping.FireGrass, 1), (Wuping.FireWood, 3));
			// Stamina is read before any build. Cancelling may cost at most 5, and a finished
			// campfire costs between 150 and 155.
			float stamina = HealthManager.instance.myTiliNum;

			Make (1, 0);
			// BuildOk showing means the fire waits for placement, and nothing has been spent yet:
			// FireWood is still 3.
			Assert.True (Play.Obj ("BuildOk") != null);
			Assert.Equal (3, Pack.GetHandThingNum (Wuping.FireWood));
			Play.Click ("ActionManager.BuildNot");
			Play.Wait (0.5f);
			Assert.Empty (All<FireWupi> ());
			Assert.Equal (3, Pack.GetHandThingNum (Wuping.FireWood));
			Assert.InRange (HealthManager.instance.myTiliNum, stamina - 5f, stamina);

			Make (1, 0);
			Play.Wait (0.5f);
			// Materials are spent at BuildOk, before the fire lights. fireObj stays off until the
			// 3 s wait has passed.
			Play.Click ("ActionManager.BuildOk");
			Assert.Equal (0, Pack.GetHandThingNum (Wuping.FireWood));
			FireWupi fire = All<FireWupi> ().Single ();
			Assert.False (fire.fireObj.activeSelf);
			Play.Wait (3f);
			Assert.True (fire.fireObj.activeSelf);
			// Once lit, the fire becomes the player's lastMyFire, the placement buttons go away
			// and the player is free again.
			Assert.Same (fire, PeoplePlayer.instance.lastMyFire);
			Assert.Null (Play.Obj ("BuildNot"));
			Assert.False (PeoplePlayer.instance.DoingSomething ());
			Assert.Equal (0, Pack.GetHandThingNum (Wuping.HardLittleWood));
			Assert.InRange (HealthManager.instance.myTiliNum, stamina - 155f, stamina - 150f);
		}

		[Fact]
		public void ATiredPlayerSleepsInTheCampUntilRestedAndCanThenSkipTheNight ()
		{
			Play.NewRun ();
			EnterLevel (1);
			BuildCamp ();
			// A rested player is refused: ifSleeping stays false, and the text shows the SoBusyNow
			// string.
			Level.Tap ("SleepBtn");
			Assert.False (PeoplePlayer.instance.ifSleeping ());
			Assert.Equal (LangUtil.GetValue (LangKey.SoBusyNow), LookTextManager.instance.textShow.GetComponent<UnityEngine.UI.Text> ().text);

			HealthManager health = HealthManager.instance;
			// After these two calls, the same SleepBtn tap is accepted.
			health.CostTineng (2, 300f, false);
			DayManager.instance.ReloadSaveData (2, 200f);
			Level.Tap ("SleepBtn");
			Assert.True (PeoplePlayer.instance.ifSleeping ());
			Play.Wait (16f);
			Assert.False (PeoplePlayer.instance.ifSleeping ());
			// Sleep has ended after 16 s, and stamina then equals food plus water.
			Assert.Equal (health.myShiwuNum + health.myWaterNum, health.myTiliNum);
			Assert.NotNull (Play.Obj ("FastPlay"));
			Assert.NotNull (Play.Obj ("SleepBtn"));
		}

		[Fact]
		public void ThingsStoredInTheCampCanBeTakenBackAndRawMeatHangsOnItsRack ()
		{
			Play.NewRun ();
			EnterLevel (1);
			BaseYingdiWupi camp = BuildCamp ();
			Give ((Wuping.FrogMeatFresh, 2), (Wuping.Tengtiao, 1));
			Level.Tap ("StoreBtn");
			Assert.True (StoreWupingManager.instance.storeWupingList.activeSelf);
			Pack.handThingsItems [Wuping.FrogMeatFresh].SelectThis ();
			// Stores one of the two meats. The first rack slot shows, the second stays hidden, and
			// the count reads "1 / 200".
			Play.Click ("HandWupingManager.StoreLastSelectThing");
			Assert.Equal (1, Pack.GetHandThingNum (Wuping.FrogMeatFresh));
			Assert.Equal (1, camp.GetNumByWuping (Wuping.FrogMeatFresh));
			Assert.True (camp.homeMeats [0].gameObject.activeSelf);
			Assert.False (camp.homeMeats [1].gameObject.activeSelf);
			Assert.Equal ("1 / 200", Play.Text ("StoreNum"));

			// StoreAllThings empties the whole pack, the Tengtiao too, and the second stored meat
			// fills the second rack slot.
			Play.Click ("HandWupingManager.StoreAllThings");
			Assert.Equal (0, Pack.wupingNum);
			Assert.True (camp.homeMeats [1].gameObject.activeSelf);
			// The stored row is told apart from the pack row by its storeThing flag.
			HandWupingItem stored = All<HandWupingItem> ().Single (h => h.storeThing && h.itemWp == Wuping.FrogMeatFresh);
			stored.SelectThis ();
			Play.Click ("StoreWupingManager.GetLastSelectThing");
			// After these two clicks, one meat is back in the pack, the camp holds none and the
			// first rack slot is hidden again.
			Play.Click ("StoreWupingManager.DropLastSelectThing");
			Assert.Equal (1, Pack.GetHandThingNum (Wuping.FrogMeatFresh));
			Assert.Equal (0, camp.GetNumByWuping (Wuping.FrogMeatFresh));
			Assert.False (camp.homeMeats [0].gameObject.activeSelf);
			Play.Click ("StoreWupingManager.CloseStoreList");
			Assert.False (StoreWupingManager.instance.storeWupingList.activeSelf);
		}

		[Fact]
		public void AToolAndAnItemAreMadeFromTheMenuAndARecipeWithoutItsMaterialsIsRefused ()
		{
			Play.NewRun ();
			EnterLevel (1);
			float stamina = HealthManager.instance.myTiliNum;
			Play.Click ("BuildManager.ShowBigMenuBox");
			Play.Click ("BuildManager.ShowBox2List");
			// Recipe 2/10 is opened with an empty pack, so its first material reads "0 / 1".
			Play.Click ("BuildManager.ShowBuildDetail", "10");
			Assert.Equal ("Stone Knife", BuildManager.instance.buildName.text);
			Assert.Equal ("0 / 1", BuildManager.instance.cailiaoItems [0].cailiaoNum.text);
			Play.Click ("BuildManager.CheckIfLoseCailiao");
			Assert.False (BuildManager.instance.buildDetail.activeSelf);
			// Starting without materials closes the detail and starts no work. Stamina moves by at
			// most 5, and no knife appears.
			Make (2, 10);
			Assert.False (BuildManager.instance.buildDetail.activeSelf);
			Assert.False (PeoplePlayer.instance.DoingSomething ());
			Assert.False (ToolDefaultManager.instance.knife.gameObject.activeSelf);
			Assert.InRange (HealthManager.instance.myTiliNum, stamina - 5f, stamina);

			Give ((Wuping.SharpStone, 1), (Wuping.Shiban, 1));
			// Shiban is counted here because the pack starts the level with some. The knife takes
			// one of them and all of the SharpStone.
			int shiban = Pack.GetHandThingNum (Wuping.Shiban);
			Make (2, 10);
			Assert.True (PeoplePlayer.instance.DoingSomething ());
			Play.Wait (3.5f);
			Assert.True (ToolDefaultManager.instance.knife.gameObject.activeSelf);
			Assert.Equal (0, Pack.GetHandThingNum (Wuping.SharpStone));
			Assert.Equal (shiban - 1, Pack.GetHandThingNum (Wuping.Shiban));

			Give ((Wuping.Shupi, 1));
			// Recipe 4/31 turns one Shupi into two ShuLine within the 3.5 s wait.
			Make (4, 31);
			Play.Wait (3.5f);
			Assert.Equal (2, Pack.GetHandThingNum (Wuping.ShuLine));
			Assert.Equal (0, Pack.GetHandThingNum (Wuping.Shupi));
			Assert.False (PeoplePlayer.instance.DoingSomething ());
		}

		[Fact]
		public void TheStoneAxeIsMadeOnLevel2FromWhatTheLevelOffers ()
		{
			Play.NewRun ();
			EnterLevel (2);
			// Gathers from the nearest source of each item that does not need a high tool, so the
			// axe's materials come only from the level.
			foreach (Wuping wp in new[] { Wuping.Tengtiao, Wuping.SharpStone, Wuping.FireWood })
				ThrowTests.Gather (ActionTests.Nearest<BaseCaijiWupi> (c => c.wupingName == wp && !c.needHighTool));
			Make (2, 11);
			Play.Wait (4f);
			Assert.True (ToolDefaultManager.instance.ax.gameObject.activeSelf);
		}

		[Fact]
		public void DirtyWaterIsFilteredAtABuiltFilterWithATorchUntilTheFilterWearsOutAndIsTakenBack ()
		{
			Play.NewRun ();
			EnterLevel (1);
			Give ((Wuping.ZhuziTree, 3), (Wuping.BigLeaf, 8), (Wuping.ShuLine, 3), (Wuping.Tengtiao, 1), (Wuping.BambooBoxWithDirtyWater, 3));
			// Builds the filter with recipe 1/9, then holds D for 0.6 s to stand at it.
			Make (1, 9);
			Play.Click ("ActionManager.BuildOk");
			Play.Wait (4.5f);
			GuolvqiWupi filter = All<GuolvqiWupi> ().Single ();
			Hold (KeyCode.D, 0.6f);
			Use (Wuping.BambooBoxWithDirtyWater, "GoToGuolvWater");
			Play.Wait (3.5f);
			// Without a lit torch, filtering changes nothing: all three dirty boxes remain.
			Assert.Equal (3, Pack.GetHandThingNum (Wuping.BambooBoxWithDirtyWater));

			Play.Click ("HandWupingManager.HideHandThingList");
			Give ((Wuping.FireWood, 1), (Wuping.Shuzhi, 1), (Wuping.Shupi, 1));
			// Recipe 1/2 makes the torch, and IfHuobaFire confirms it is lit before filtering
			// again.
			Make (1, 2);
			Play.Wait (3.5f);
			Assert.True (ToolManager.instance.toolHuoba.IfHuobaFire ());
			Use (Wuping.BambooBoxWithDirtyWater, "GoToGuolvWater");
			Assert.True (filter.fireObj.activeSelf);
			Play.Wait (3.5f);
			Assert.Equal (2, Pack.GetHandThingNum (Wuping.BambooBoxWithDirtyWater));
			Assert.Equal (1, Pack.GetHandThingNum (Wuping.BambooBoxWithWater));
			// The take-back button is absent while the filter still works.
			Assert.Null (Play.Obj ("HuishouGuolvqiBtn"));

			// worn by its twentieth filtering, it breaks on the next and then refuses
			filter.guolvNum = 20;
			Use (Wuping.BambooBoxWithDirtyWater, "GoToGuolvWater");
			Play.Wait (3.5f);
			Assert.True (filter.brokenObj.activeSelf);
			Assert.Equal (LangUtil.GetValue (LangKey.IsBroken), LookTextManager.instance.textShow.GetComponent<UnityEngine.UI.Text> ().text);
			Use (Wuping.BambooBoxWithDirtyWater, "GoToGuolvWater");
			Play.Wait (3.5f);
			// Over the breaking use and the refused one together, only one box is converted: dirty
			// goes from 2 to 1 and clean from 1 to 2.
			Assert.Equal (1, Pack.GetHandThingNum (Wuping.BambooBoxWithDirtyWater));
			Assert.Equal (2, Pack.GetHandThingNum (Wuping.BambooBoxWithWater));

			Play.Click ("HandWupingManager.HideHandThingList");
			Level.Tap ("HuishouGuolvqiBtn");
			Play.Wait (0.5f);
			Assert.Empty (All<GuolvqiWupi> ());
			// Taking the filter back removes it and returns two of the three ZhuziTree it cost.
			Assert.Equal (2, Pack.GetHandThingNum (Wuping.ZhuziTree));
		}

		[Fact]
		public void ASignpostMarksTheMapAndIsTakenBack ()
		{
			Play.NewRun ();
			EnterLevel (1);
			int icons = All<ItemShowIcon> ().Length;
			Give ((Wuping.Shiban, 2), (Wuping.BigLeaf, 1));
			int shiban = Pack.GetHandThingNum (Wuping.Shiban);
			// Recipe 1/8 costs two Shiban and adds one map icon. The counts are taken first, so
			// pack and icons that already exist do not matter.
			Make (1, 8);
			Play.Click ("ActionManager.BuildOk");
			Play.Wait (2.5f);
			Assert.Equal (icons + 1, All<ItemShowIcon> ().Length);
			Assert.Equal (shiban - 2, Pack.GetHandThingNum (Wuping.Shiban));

			// Walks 0.7 s right to stand at the signpost. Taking it back returns both Shiban and
			// removes its icon.
			Hold (KeyCode.D, 0.7f);
			Level.Tap ("HuishouLubiaoBtn");
			Play.Wait (0.5f);
			Assert.Empty (All<LubiaoWupi> ());
			Assert.Equal (icons, All<ItemShowIcon> ().Length);
			Assert.Equal (shiban, Pack.GetHandThingNum (Wuping.Shiban));
		}
	}
}
