/*
 * Checks traps and rain boxes set down from the pack on level 1, their catches, their breaking and
 * their return to the pack, as well as the treasure chest on levels 1 and 2. Random is seeded
 * before rolls so that catches and chest loot repeat from run to run. One test writes the saved
 * rows before entering the level to check how a saved catch reloads. The pack, standing and
 * tapping helpers come from the statically imported ActionTests and GamePlayTests.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using static Game.Tests.ActionTests;
using static Game.Tests.GamePlayTests;

namespace Game.Tests
{
	/// <summary>Traps and rain boxes put out from the pack, and the treasure chest, on levels 1 and 2.</summary>
	public class TrapChestTests
	{
		/// <summary>Sets the selected trap or box down in front of the player (the pack's put button, then Ok).</summary>
		static T PutDown<T> (Wuping wp, string put) where T : BaseWupi
		{
			Select (wp);
			Play.Click ("HandWupingManager." + put);
			// The placed component is read from lastCarryObj before Ok, because after Ok nothing
			// is carried any more.
			T placed = PeoplePlayer.instance.lastCarryObj.GetComponent<T> ();
			Play.Click ("ActionManager.BuildOk");
			Play.Wait (0.5f);
			return placed;
		}

		static T Only<T> () where T : Component
		{
			// Single makes the test fail unless exactly one active T exists.
			return UnityEngine.Host.AllObjects ().Select (g => g.GetComponent<T> ()).Single (c => c != null && c.gameObject.activeInHierarchy);
		}

		[Fact]
		public void AWaterTrapSetInThePondCatchesOverTheDaysIsEmptiedAndTakenBack ()
		{
			Play.NewRun ();
			EnterLevel (1);
			// Seed 7 fixes the dice for the catch rolls.
			Random.InitState (7);
			HandWupingManager.instance.AddHandThing (Wuping.SmallWaterTrap, 1);
			WaterEnter pond = UnityEngine.Host.AllObjects ().Select (g => g.GetComponent<WaterEnter> ()).First (w => w != null && w.isActiveAndEnabled);
			StandAt (pond.transform.position + new Vector3 (-2.5f, 0f, 0f));
			Select (Wuping.SmallWaterTrap);
			Play.Click ("HandWupingManager.GoToPut");
			// Cancelling the put must leave the trap in the pack and nothing in the player's
			// hands.
			Play.Click ("ActionManager.BuildNot");
			Assert.Equal (1, Pack (Wuping.SmallWaterTrap));
			Assert.Null (PeoplePlayer.instance.lastCarryObj);
			BaseTrapWupi trap = PutDown<BaseTrapWupi> (Wuping.SmallWaterTrap, "GoToPut");
			Assert.Null (PeoplePlayer.instance.lastCarryObj);
			Assert.False (ActionManager.instance.buildOkBtn.activeSelf || ActionManager.instance.buildNotBtn.activeSelf);
			Assert.Equal (0, Pack (Wuping.SmallWaterTrap));
			Assert.Single (PlaceManager.instance.trapTotals);

			StandAt (trap.transform.position + new Vector3 (-5f, 0f, 0f));
			// Days 2 to 7 are reloaded one by one, at most 6, until the first catch slot shows.
			for (int day = 2; day < 8 && !trap.catchInWupings [0].gameObject.activeSelf; day++) {
				HealthManager.instance.ReloadDayData (day);
				Play.Wait (0.2f);
			}
			Assert.True (trap.catchInWupings [0].gameObject.activeSelf);

			// The player stands 0.6 units to the left so the trap's buttons can be tapped.
			StandAt (trap.transform.position + new Vector3 (-0.6f, 0f, 0f));
			int before = HandWupingManager.instance.wupingNum;
			Tap (trap.buttons.transform.Find ("LookTrapBtn").gameObject);
			Assert.True (Pack (Wuping.LittleFishMeat) + Pack (Wuping.ShrimpMeat) > 0);
			// The pack total grows by exactly the fish and shrimp now in the pack, so the catch
			// held nothing else.
			Assert.Equal (before + Pack (Wuping.LittleFishMeat) + Pack (Wuping.ShrimpMeat), HandWupingManager.instance.wupingNum);
			Assert.False (trap.catchInWupings [0].gameObject.activeSelf);
			// Emptying restarts the trap's break timer: the save holds today as its last day.
			SaveFromMenu ();
			Assert.Equal (HealthManager.instance.dayNum, SqliteUtil.ListMySavingData (1).Single (r => r.wpName == "SmallWaterTrap").lastPutDay);

			Tap (trap.giveUpBtn);
			// Unity destroys objects at the end of a frame, so the wait comes before the null
			// check.
			Play.Wait (0.1f);
			Assert.True (trap == null);
			Assert.Equal (1, Pack (Wuping.SmallWaterTrap));
			Assert.Empty (PlaceManager.instance.trapTotals);
		}

		[Fact]
		public void ALandTrapOutsideItsZoneWarnsCatchesNothingAndOnceBrokenIsSalvaged ()
		{
			Play.NewRun ();
			EnterLevel (1);
			Random.InitState (3);
			HandWupingManager.instance.AddHandThing (Wuping.SmallBirdTrap, 1);
			StandAt (new Vector3 (-113f, 0f, -30f));
			BaseTrapWupi trap = PutDown<BaseTrapWupi> (Wuping.SmallBirdTrap, "GoToPut");
			// The warning text must show right after a bird trap is put at this spot.
			Assert.Equal (LangUtil.GetValue (LangKey.ThisTrapIsNotGoodHere), LookTextManager.instance.textShow.GetComponent<UnityEngine.UI.Text> ().text);

			StandAt (new Vector3 (-110f, 0f, 0f));
			// Up to 38 days are reloaded until the trap breaks; no day may show a catch.
			for (int day = 2; day < 40 && !trap.trapBroken.activeSelf; day++) {
				HealthManager.instance.ReloadDayData (day);
				Play.Wait (0.2f);
				Assert.False (trap.trapAfter.activeSelf);
			}
			Assert.True (trap.trapBroken.activeSelf);

			StandAt (trap.transform.position + new Vector3 (-0.6f, 0f, 0f));
			// A broken trap hides its normal buttons and keeps only the salvage button, which
			// returns one HardLittleWood.
			Assert.False (trap.buttons.activeSelf);
			int wood = Pack (Wuping.HardLittleWood);
			Tap (trap.brokenBtn.transform.Find ("BrokenTrapBtn").gameObject);
			Play.Wait (0.1f);
			Assert.True (trap == null);
			Assert.Equal (wood + 1, Pack (Wuping.HardLittleWood));
			Assert.Empty (PlaceManager.instance.trapTotals);
		}

		[Fact]
		public void ASavedCatchReloadsWithTheLevelAndAPigInItIsCarriedOutAsACarcass ()
		{
			Play.NewRun ();
			SqliteUtil.InitDb ();
			// The trap row carries a pig catch and isEnd set; the box row sits 4 units to the
			// trap's left.
			SqliteUtil.SavingMyData (1, new List<PlaceSave> {
				new PlaceSave { wpName = "BigAnimalTrap", x = -100f, z = -16f, saveData = "PigObj:1", lastPutDay = 1, checkPutDay = 2, isEnd = 1 },
				new PlaceSave { wpName = "BambooBox", x = -104f, z = -16f, saveData = "0" },
			});
			PrefsUtil.SetGameLevelDay (1, 2);
			EnterLevel (1);
			BaseTrapWupi trap = Only<BaseTrapWupi> ();
			// The saved catch must already show when the level loads.
			Assert.True (trap.trapAfter.activeSelf);
			Assert.NotNull (Only<BaseBoxWupi> ());

			StandAt (trap.transform.position + new Vector3 (-0.6f, 0f, 0f));
			Tap (trap.buttons.transform.Find ("LookTrapBtn").gameObject);
			// Looking into the trap hands the pig to the player as the carried object.
			BaseFloorWupi pig = PeoplePlayer.instance.lastCarryObj.GetComponent<BaseFloorWupi> ();
			Assert.Equal (Wuping.PigObj, pig.wupingName);
			Assert.True (ActionManager.instance.dropBtn.activeSelf);
			Play.Click ("ActionManager.Drop");
			Play.Click ("ActionManager.DropOk");
			Play.Wait (1f);
			Assert.True (pig.gameObject.activeSelf);
			// Once dropped, the pig stays active and is registered among the place's saved
			// objects.
			Assert.Contains (pig, PlaceManager.instance.mySaveData);

			ToolDefaultManager.instance.SetKnifeEnable ();
			StandAt (pig.transform.position + new Vector3 (0f, 0f, 0.8f));
			Tap (pig.fenjieBtn);
			// Cutting up the pig here, even with a knife, gives only the message that it is better
			// done at the camp.
			Assert.Equal (LangUtil.GetValue (LangKey.BetterToYingdiKill), LookTextManager.instance.textShow.GetComponent<UnityEngine.UI.Text> ().text);
		}

		[Fact]
		public void ARainBoxFillsInTheRainAndIsTakenBackFull ()
		{
			Play.NewRun ();
			EnterLevel (1);
			HandWupingManager.instance.AddHandThing (Wuping.BambooBox, 1);
			StandAt (new Vector3 (-110f, 0f, -20f));
			BaseBoxWupi box = PutDown<BaseBoxWupi> (Wuping.BambooBox, "GoToPutOther");
			Assert.Equal (0, Pack (Wuping.BambooBox));
			// Rain is set through the weather save data, and 41 s later the box must show as full.
			WeatherManager.instance.ReloadSaveData (2.5f, 600f);
			Play.Wait (41f);
			Assert.True (box.boxAfter.activeSelf);

			StandAt (box.transform.position + new Vector3 (-0.5f, 0f, 0f));
			Tap (box.buttons.transform.Find ("GetBoxBtn").gameObject);
			Play.Wait (0.1f);
			// Taking the box back destroys it and puts one box with water in the pack.
			Assert.True (box == null);
			Assert.Equal (1, Pack (Wuping.BambooBoxWithWater));
		}

		static BaoxiangWupi ShownChest ()
		{
			BaoxiangWupi chest = UnityEngine.Host.AllObjects ().Select (g => g.GetComponent<BaoxiangWupi> ()).First (c => c != null);
			// The chest shows on a roll of its own each time its place comes into view.
			while (!chest.gameObject.activeSelf) chest.BeShow (chest.transform.position, 1f, chest.nameTag, 0, false);
			return chest;
		}

		[Fact]
		public void AChestOpensOnlyAfterAFinishedAdAndItsItemsGoToThePack ()
		{
			Play.NewRun ();
			EnterLevel (1);
			BaoxiangWupi chest = ShownChest ();
			StandAt (chest.transform.position + new Vector3 (0f, 0f, -0.8f));
			GameObject open = chest.buttons.transform.Find ("OpenBtn").gameObject;
			int before = HandWupingManager.instance.wupingNum;
			Tap (open);
			// Before adResult is set, tapping gives only the ads-gone message.
			Assert.Equal (LangUtil.GetValue (LangKey.AdsIsGone), GMManager.instance.text.text);
			UnityEngine.Host.adResult = ShowResult.Skipped;
			Tap (open);
			Assert.False (BaoxiangManager.instance.totalObj.activeSelf);
			Assert.True (chest.notOpenObj.activeSelf);
			// A skipped ad leaves the chest closed and the pack unchanged.
			Assert.Equal (before, HandWupingManager.instance.wupingNum);

			UnityEngine.Host.adResult = ShowResult.Finished;
			Tap (open);
			Assert.True (BaoxiangManager.instance.totalObj.activeSelf);
			Assert.True (chest.openObj.activeSelf);
			// The chest's state under its nameTag must be 1 once it opens.
			Assert.Equal (1, PlaceManager.instance.changeObjs [chest.nameTag].status);
			HandWupingItem[] slots = BaoxiangManager.instance.items.Where (s => s.gameObject.activeSelf).ToArray ();
			int loot = slots.Sum (s => s.initNum);
			Assert.True (loot > 0);
			// Each click takes one slot, so the first active slot is looked up again until the
			// panel closes.
			while (BaoxiangManager.instance.totalObj.activeSelf)
				Play.Click ("HandWupingItem@" + slots.First (s => s.gameObject.activeSelf).name + ".SelectThis");
			Assert.Equal (before + loot, HandWupingManager.instance.wupingNum);
			Assert.False (PeoplePlayer.instance.isLookBaoxiang);
		}

		[Fact]
		public void AChestSlotWhoseRollFailedShowsNothingAndAFullPackTakesNothing ()
		{
			Play.NewRun ();
			EnterLevel (2);
			StandAt (new Vector3 (-8f, 0f, -2f));
			Play.Wait (1.5f);
			BaoxiangWupi chest = ShownChest ();
			UnityEngine.Host.adResult = ShowResult.Finished;
			// Seed 1 makes the 30 openings repeat; each time every shown slot must hold a positive
			// count.
			Random.InitState (1);
			for (int i = 0; i < 30; i++) {
				chest.OpenBaoxiang ();
				Assert.All (BaoxiangManager.instance.items.Where (s => s.gameObject.activeSelf), s => Assert.True (s.initNum > 0));
				Play.Click ("BaoxiangManager.CloseBaoxiang");
			}

			// These 27 stone slabs fill the pack, which must still read 30 of 30 after the pick is
			// refused, so the chest item added nothing.
			HandWupingManager.instance.AddHandThing (Wuping.Shiban, 27);
			chest.OpenBaoxiang ();
			Play.Click ("HandWupingItem@BaoxiangItem0.SelectThis");
			Assert.Equal (LangUtil.GetValue (LangKey.PackageIsFull), GMManager.instance.text.text);
			Assert.Equal ("30 / 30", HandWupingManager.instance.wupingNumText.text);
		}
	}
}
