using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class BuildTests
	{
		static void EnterLevel (int level)
		{
			GameData.gameLevel = level;
			GameData.toGamePlay = true;
			Play.Load ("GamePlay");
			Play.Wait (2f);
		}

		static HandWupingManager Pack { get { return HandWupingManager.instance; } }

		static void Give (params (Wuping wp, int num)[] things)
		{
			foreach (var t in things) Pack.AddHandThing (t.wp, t.num);
		}

		/// <summary>Opens a recipe from its list and starts it, as the menu's buttons do.</summary>
		static void Make (int list, int id)
		{
			Play.Click ("BuildManager.ShowBigMenuBox");
			Play.Click ("BuildManager.ShowBox" + list + "List");
			Play.Click ("BuildManager.ShowBuildDetail", id.ToString ());
			Play.Click ("BuildManager.StartBuild");
		}

		static T[] All<T> () where T : Component
		{
			return UnityEngine.Host.AllObjects ().Where (g => g.activeInHierarchy).Select (g => g.GetComponent<T> ()).Where (c => c != null).ToArray ();
		}

		[Fact]
		public void ACampfireIsPlacedItsMaterialsSpentOnceAndCancellingSpendsNothing ()
		{
			Play.NewRun ();
			EnterLevel (1);
			Give ((Wuping.HardLittleWood, 1), (Wuping.FireGrass, 1), (Wuping.FireWood, 3));
			float stamina = HealthManager.instance.myTiliNum;

			Make (1, 0);
			Assert.True (Play.Obj ("BuildOk") != null);
			Assert.Equal (3, Pack.GetHandThingNum (Wuping.FireWood));
			Play.Click ("ActionManager.BuildNot");
			Play.Wait (0.5f);
			Assert.Empty (All<FireWupi> ());
			Assert.Equal (3, Pack.GetHandThingNum (Wuping.FireWood));
			Assert.Equal (stamina, HealthManager.instance.myTiliNum);

			Make (1, 0);
			Play.Wait (0.5f);
			Play.Click ("ActionManager.BuildOk");
			Assert.Equal (0, Pack.GetHandThingNum (Wuping.FireWood));
			Play.Wait (3f);
			FireWupi fire = All<FireWupi> ().Single ();
			Assert.True (fire.fireObj.activeSelf);
			Assert.Same (fire, PeoplePlayer.instance.lastMyFire);
			Assert.Null (Play.Obj ("BuildNot"));
			Assert.False (PeoplePlayer.instance.DoingSomething ());
			Assert.Equal (0, Pack.GetHandThingNum (Wuping.HardLittleWood));
			Assert.InRange (HealthManager.instance.myTiliNum, stamina - 155f, stamina - 150f);
		}

		/// <summary>Taps a world button as a player does: the left mouse button held at its point on screen.</summary>
		static void Tap (string button)
		{
			Vector3 at = Camera.main.WorldToScreenPoint (Play.Obj (button).transform.position);
			UnityEngine.Host.SetMouse (at, true);
			Play.Wait (0.1f);
			UnityEngine.Host.SetMouse (at, false);
			Play.Wait (0.1f);
		}

		static void Hold (KeyCode key, float seconds)
		{
			UnityEngine.Host.SetKey (key, true);
			Play.Wait (seconds);
			UnityEngine.Host.SetKey (key, false);
			Play.Wait (0.1f);
		}

		/// <summary>
		/// A Green Shack built from the menu in front of the player, who then steps in: the five floor logs it takes
		/// lie where a player would have carried them, the rest is in the pack.
		/// </summary>
		static BaseYingdiWupi BuildCamp ()
		{
			Vector3 at = PeoplePlayer.instance.transform.position;
			for (int i = 0; i < 5; i++) {
				GameObject log = PrefabUtil.ProducePrefab ("Prefab/Tree/FloorTree1");
				log.transform.position = at + new Vector3 (-4f + i, 0f, -3f);
				log.GetComponent<BaseWupi> ().nameTag = "log" + i;
			}
			Give ((Wuping.BigLeaf, 13), (Wuping.Tengtiao, 3));
			Make (1, 1);
			Play.Click ("ActionManager.BuildOk");
			Play.Wait (7f);
			Hold (KeyCode.D, 0.6f);
			return All<BaseYingdiWupi> ().Single (y => y.GetType () == typeof (BaseYingdiWupi));
		}

		[Fact]
		public void ATiredPlayerSleepsInTheCampUntilRestedAndCanThenSkipTheNight ()
		{
			Play.NewRun ();
			EnterLevel (1);
			BuildCamp ();
			Tap ("SleepBtn");
			Assert.False (PeoplePlayer.instance.ifSleeping ());
			Assert.Equal (LangUtil.GetValue (LangKey.SoBusyNow), LookTextManager.instance.textShow.GetComponent<UnityEngine.UI.Text> ().text);

			HealthManager health = HealthManager.instance;
			health.CostTineng (2, 300f, false);
			DayManager.instance.ReloadSaveData (2, 200f);
			Tap ("SleepBtn");
			Assert.True (PeoplePlayer.instance.ifSleeping ());
			Play.Wait (16f);
			Assert.False (PeoplePlayer.instance.ifSleeping ());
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
			Tap ("StoreBtn");
			Assert.True (StoreWupingManager.instance.storeWupingList.activeSelf);
			Pack.handThingsItems [Wuping.FrogMeatFresh].SelectThis ();
			Play.Click ("HandWupingManager.StoreLastSelectThing");
			Assert.Equal (1, Pack.GetHandThingNum (Wuping.FrogMeatFresh));
			Assert.Equal (1, camp.GetNumByWuping (Wuping.FrogMeatFresh));
			Assert.True (camp.homeMeats [0].gameObject.activeSelf);
			Assert.False (camp.homeMeats [1].gameObject.activeSelf);
			Assert.Equal ("1 / 200", Play.Text ("StoreNum"));

			Play.Click ("HandWupingManager.StoreAllThings");
			Assert.Equal (0, Pack.wupingNum);
			Assert.True (camp.homeMeats [1].gameObject.activeSelf);
			HandWupingItem stored = All<HandWupingItem> ().Single (h => h.storeThing && h.itemWp == Wuping.FrogMeatFresh);
			stored.SelectThis ();
			Play.Click ("StoreWupingManager.GetLastSelectThing");
			Play.Click ("StoreWupingManager.DropLastSelectThing");
			Assert.Equal (1, Pack.GetHandThingNum (Wuping.FrogMeatFresh));
			Assert.Equal (0, camp.GetNumByWuping (Wuping.FrogMeatFresh));
			Assert.False (camp.homeMeats [0].gameObject.activeSelf);
			Play.Click ("StoreWupingManager.CloseStoreList");
			Assert.False (StoreWupingManager.instance.storeWupingList.activeSelf);
		}
	}
}
