/*
 * Tests a whole level: entering it, saving and restoring, walking and world streaming, the day
 * clock, falling stats and death, the pause menu, autosave, the paid night skip and the island
 * map. EnterLevel starts a level as the loading screen does. Shown lists the visible world
 * objects. SaveFromMenu saves through the pause menu, and Hold presses a key for a time. The save
 * tests keep the string returned by Play.NewRun and pass it back to NewRun, so the second run
 * starts from that data and enters the same level again.
 */
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class GamePlayTests
	{
		/// <summary>Enters a level as the loading screen does (level chosen, toGamePlay set) and lets it settle.</summary>
		internal static void EnterLevel (int level)
		{
			// Both GameData fields are set before Play.Load, so the scene starts as though the
			// loading screen had chosen it. The 2 s wait lets it settle before anything is
			// asserted.
			GameData.gameLevel = level;
			GameData.toGamePlay = true;
			Play.Load ("GamePlay");
			Play.Wait (2f);
		}

		static Transform Player { get { return PeoplePlayer.instance.transform; } }

		static BaseWupi[] Shown ()
		{
			// Unlike BuildTests.All, this gathers every BaseWupi on each active object and keeps
			// only those with isShow set.
			return UnityEngine.Host.AllObjects ().Where (g => g.activeInHierarchy).SelectMany (g => g.GetComponents<BaseWupi> ()).Where (w => w.isShow).ToArray ();
		}

		/// <summary>Saves from the pause menu and waits for the save thread.</summary>
		internal static void SaveFromMenu ()
		{
			Play.Click ("ExitManager.OpenExit");
			Play.Click ("ExitManager.SaveGame");
			// Thread.Sleep gives the save thread real time. Play.Wait then advances the game 4.5 s
			// before the menu is closed again.
			Thread.Sleep (1500);
			Play.Wait (4.5f);
			Play.Click ("ExitManager.ResumeExit");
		}

		internal static void Hold (KeyCode key, float seconds)
		{
			// The key is held down for the given time and released, then 0.1 s more passes before
			// the caller goes on.
			UnityEngine.Host.SetKey (key, true);
			Play.Wait (seconds);
			UnityEngine.Host.SetKey (key, false);
			Play.Wait (0.1f);
		}

		[Fact]
		public void EnteringALevelBuildsItsWorldAndASecondVisitRestoresTheSave ()
		{
			string data = Play.NewRun ();
			EnterLevel (1);
			Vector3 start = new Place1 ().GetPeoplePos ();
			// A new level places the player at Place1's start position and shows more than 20
			// objects. The pack starts with 2 Shiban.
			Assert.Equal (start, Player.position);
			Assert.True (Shown ().Length > 20);
			Assert.Equal (1, PrefsUtil.GetLevelStatus (1));
			Assert.Equal (2, HandWupingManager.instance.GetHandThingNum (Wuping.Shiban));

			// The plant chosen needs no tool, so the empty-handed player can gather it.
			BaseCaijiWupi plant = Shown ().OfType<BaseCaijiWupi> ().First (c => !c.needStoneKnife && !c.needStoneAx && !c.needWadiqi && !c.needHighTool);
			string plantTag = plant.nameTag;
			Wuping got = plant.wupingName;
			plant.StartCaiji ();
			Play.Wait (3f);
			Hold (KeyCode.D, 1f);
			// Tool count, day and weather are set directly, so the restore can be checked against
			// known values: 3, 4 and 2.5.
			ToolManager.instance.toolStone.SetSaveDataEnable (3);
			HealthManager.instance.ReloadDayData (4);
			WeatherManager.instance.ReloadSaveData (2.5f, 100f);
			Vector3 saved = Player.position;
			int gotNum = HandWupingManager.instance.GetHandThingNum (got);
			Assert.True (gotNum > 0);
			SaveFromMenu ();
			// Food is read after saving, and the restored value only has to be within 3 of it,
			// because the clock runs during the waits.
			float food = HealthManager.instance.myShiwuNum;

			Play.NewRun (data);
			EnterLevel (1);
			Assert.True (Vector3.Distance (saved, Player.position) < 0.01f);
			Assert.Equal (gotNum, HandWupingManager.instance.GetHandThingNum (got));
			Assert.Equal (2, HandWupingManager.instance.GetHandThingNum (Wuping.Shiban));
			Assert.Equal (3, ToolManager.instance.toolStone.num);
			Assert.Equal (4, HealthManager.instance.dayNum);
			Assert.Equal (2.5f, WeatherManager.instance.level);
			Assert.True (System.Math.Abs (food - HealthManager.instance.myShiwuNum) < 3f);
			// The gathered plant must not come back after the restore.
			Assert.DoesNotContain (Shown (), w => w.nameTag == plantTag && w.gameObject.activeInHierarchy);
		}

		[Fact]
		public void ASaveMadeWhereTheDecimalMarkIsACommaRestoresThePlayerTheWeatherAndAnUpgradedFire ()
		{
			CultureInfo was = CultureInfo.CurrentCulture;
			// A culture whose decimal mark is a comma and whose group mark is a dot. It is set
			// back in finally, so later tests run in the culture they had before.
			CultureInfo comma = (CultureInfo) CultureInfo.InvariantCulture.Clone ();
			comma.NumberFormat.NumberDecimalSeparator = ",";
			comma.NumberFormat.NumberGroupSeparator = ".";
			CultureInfo.CurrentCulture = comma;
			try {
				string data = Play.NewRun ();
				EnterLevel (1);
				FireWupi fire = BuildTests.BuildFire ();
				Hold (KeyCode.D, 0.6f);
				BuildTests.Give ((Wuping.HardLittleWood, 2), (Wuping.BigLeaf, 4));
				// Given two HardLittleWood and four BigLeaf, the upgrade shows fireHidden. The
				// restored fire must still show it.
				Level.Tap ("UpdateFireBtn");
				Assert.True (fire.fireHidden.activeSelf);
				Hold (KeyCode.S, 0.3f);
				WeatherManager.instance.ReloadSaveData (2.5f, 100f);
				Vector3 saved = Player.position;
				float life = fire.lifeTime;
				SaveFromMenu ();

				Play.NewRun (data);
				EnterLevel (1);
				Assert.True (Vector3.Distance (saved, Player.position) < 0.01f);
				Assert.Equal (2.5f, WeatherManager.instance.level);
				FireWupi back = BuildTests.All<FireWupi> ().Single ();
				Assert.True (back.fireHidden.activeSelf);
				// The fire's lifeTime only has to be within 10 of the saved value after the
				// restore.
				Assert.True (System.Math.Abs (life - back.lifeTime) < 10f);
			} finally {
				CultureInfo.CurrentCulture = was;
			}
		}

		[Fact]
		public void WalkingMovesThePlayerAndTheCameraAndStreamsTheWorldAndGatheredThingsRegrow ()
		{
			Play.NewRun ();
			EnterLevel (1);
			Vector3 start = Player.position;
			// Takes the tool-free plant that lies farthest right and has an entry in flushMap, so
			// it can regrow.
			BaseCaijiWupi plant = Shown ().OfType<BaseCaijiWupi> ().Where (c => !c.needStoneKnife && !c.needStoneAx && !c.needWadiqi && !c.needHighTool
					&& PlaceConstants.flushMap.ContainsKey (c.wpType))
				.OrderByDescending (c => c.transform.position.x).First ();
			string plantTag = plant.nameTag;
			plant.StartCaiji ();
			Play.Wait (3f);
			Assert.DoesNotContain (Shown (), w => w.nameTag == plantTag);

			// Seven seconds of walking left moves the player more than 15 units. The camera stays
			// within 2 units of the player on x.
			Hold (KeyCode.A, 7f);
			Assert.True (Player.position.x < start.x - 15f);
			Assert.True (Mathf.Abs (Camera.main.transform.position.x - Player.position.x) < 2f);
			// Objects at x ≤ -140 have been streamed in and none remain at x ≥ -95.
			Assert.Contains (Shown (), w => w.transform.position.x <= -140f);
			Assert.DoesNotContain (Shown (), w => w.transform.position.x >= -95f);

			// After the day count jumps to 40, walking back right for 10 s finds the gathered
			// plant shown again.
			HealthManager.instance.ReloadDayData (40);
			Hold (KeyCode.D, 10f);
			Assert.Contains (Shown (), w => w.nameTag == plantTag);
		}

		[Fact]
		public void TheClockRunsNightFallsAndTheDayCounterAndWeatherMoveOn ()
		{
			Play.NewRun ();
			EnterLevel (1);
			DayManager day = DayManager.instance;
			// Each clock value is set just before a period change. From 358 the period becomes 1,
			// from 58 it becomes 2 with the backdrop alpha above 0.85, and from 238 it becomes 0
			// with day 2.
			day.currentTime = 358f;
			Play.Wait (3f);
			Assert.Equal (1, day.currentType);
			day.currentTime = 58f;
			Play.Wait (13f);
			Assert.Equal (2, day.currentType);
			Assert.True (day.backSprite.color.a > 0.85f);
			day.currentTime = 238f;
			Play.Wait (3f);
			Assert.Equal (0, day.currentType);
			Assert.Equal (2, HealthManager.instance.dayNum);
			Assert.Equal ("2", HealthManager.instance.dayNumText.text);

			float level = WeatherManager.instance.level;
			// From a weather time of 0.1, the time is above 1 after half a second.
			WeatherManager.instance.time = 0.1f;
			Play.Wait (0.5f);
			Assert.True (WeatherManager.instance.time > 1f);
		}

		[Fact]
		public void StatsFallRainOutdoorsCostsHealthLowStatsWarnAndAtZeroThePlayerDies ()
		{
			Play.NewRun ();
			EnterLevel (1);
			HealthManager h = HealthManager.instance;
			float food = h.myShiwuNum, water = h.myWaterNum;
			Play.Wait (9f);
			Assert.True (h.myShiwuNum < food);
			Assert.True (h.myWaterNum < water);

			// Weather level 2.5 is set with the player outdoors. Health has dropped once
			// cutHealthRainTimeMax plus one second has passed.
			WeatherManager.instance.ReloadSaveData (2.5f, 600f);
			float health = h.myHealthNum;
			Play.Wait (PeoplePlayer.instance.cutHealthRainTimeMax + 1f);
			Assert.True (h.myHealthNum < health);

			// Food one below shiwuDangerMax turns on the food warning icon within 10.5 s.
			h.ReloadSaveData (Constants.shiwuDangerMax - 1, 500f, 500f, 50f);
			Play.Wait (10.5f);
			Assert.True (GMManager.instance.foodDangerIcon.activeSelf);

			// With every stat at 0, the game-over panel opens within 10.5 s and gives hunger as
			// the cause. ReloadGame goes back through Loading with toGamePlay still set.
			h.ReloadSaveData (0f, 0f, 0f, 0f);
			Play.Wait (10.5f);
			Assert.NotNull (Play.Obj ("GameOver"));
			Assert.Equal (LangUtil.GetValue (LangKey.IAmDieByHungry), ExitManager.instance.whyDieText.text);
			Play.Click ("ExitManager.ReloadGame");
			Assert.Equal ("Loading", UnityEngine.Host.sceneName);
			Assert.True (GameData.toGamePlay);
		}

		[Fact]
		public void PauseMenuResumesAndSaveAndQuitGoesBackThroughLoadingToTheLevelChoice ()
		{
			Play.NewRun ();
			EnterLevel (1);
			Play.Click ("ExitManager.OpenExit");
			// The pause menu stops time with timeScale 0, and Resume sets it back to 1.
			Assert.Equal (0f, Time.timeScale);
			Assert.NotNull (Play.Obj ("Save"));
			Play.Click ("ExitManager.ResumeExit");
			Assert.Equal (1f, Time.timeScale);
			Assert.Null (Play.Obj ("PauseMenu"));

			Play.Click ("ExitManager.OpenExit");
			Play.Click ("ExitManager.SaveGameAndQuit");
			// Save and quit goes to Loading with toGamePlay cleared, then reaches ChoseLevel 3.5 s
			// later with the save stored.
			Thread.Sleep (1000);
			Play.Wait (9f);
			Assert.Equal ("Loading", UnityEngine.Host.sceneName);
			Assert.False (GameData.toGamePlay);
			Play.Wait (3.5f);
			Assert.Equal ("ChoseLevel", UnityEngine.Host.sceneName);
			Assert.NotNull (PrefsUtil.GetPrefsPlayerInfo (PrefsPlayerInfo.PlayerInfo, 1));
		}

		[Fact]
		public void DawnAutosavesWhenTheSettingIsOn ()
		{
			Play.NewRun ();
			EnterLevel (1);
			Assert.Null (PrefsUtil.GetPrefsPlayerInfo (PrefsPlayerInfo.PlayerInfo, 1));
			// The clock is set just before dawn. By default a save appears within 9 s.
			DayManager.instance.currentType = 2;
			DayManager.instance.currentTime = 239f;
			Play.Wait (9f);
			Thread.Sleep (500);
			Assert.NotNull (PrefsUtil.GetPrefsPlayerInfo (PrefsPlayerInfo.PlayerInfo, 1));

			Play.NewRun ();
			// With SetAutoSaveOverNight(0), the same dawn writes no save.
			PrefsUtil.SetAutoSaveOverNight (0);
			EnterLevel (1);
			DayManager.instance.currentType = 2;
			DayManager.instance.currentTime = 239f;
			Play.Wait (9f);
			Assert.Null (PrefsUtil.GetPrefsPlayerInfo (PrefsPlayerInfo.PlayerInfo, 1));
		}

		[Fact]
		public void TheNightIsSkippedForTwoGoldRadishesAndTheAdPathShowsNothingWithoutAnAd ()
		{
			Play.NewRun ();
			PrefsUtil.AddGoldLuoboNum (5);
			EnterLevel (1);
			DayManager.instance.currentType = 2;
			DayManager.instance.currentTime = 10f;
			Play.Click ("ActionManager.FastPlay");
			Assert.NotNull (Play.Obj ("AdTip"));
			// With no ad available, the night stays at period 2 and the AdsIsGone text shows.
			Play.Click ("LookAdTipManager.PlayVideoAds");
			Assert.Equal (2, DayManager.instance.currentType);
			Assert.Equal (LangUtil.GetValue (LangKey.AdsIsGone), GMManager.instance.text.text);

			Play.Click ("LookAdTipManager.CostGoldLuobo");
			// Paying takes 2 of the 5 radishes. The night then ends, with period 0 and day 2.
			Assert.Equal (3, PrefsUtil.GetGoldLuoboNum ());
			Play.Wait (0.2f);
			Assert.Equal (0, DayManager.instance.currentType);
			Assert.Equal (2, HealthManager.instance.dayNum);
		}

		[Fact]
		public void TheIslandMapIsLockedUntilBoughtAndAResourceIsLocatedForThreeRadishes ()
		{
			Play.NewRun ();
			PrefsUtil.AddGoldLuoboNum (210);
			EnterLevel (1);
			Assert.NotEmpty (MapManager.instance.icons);

			Play.Click ("DituManager.OpenDitu");
			Assert.Null (Play.Obj ("DituMengban"));
			Assert.NotNull (Play.Obj ("AdTip"));
			// The map starts locked and offers a purchase. Buying it takes 200 of the 210 radishes
			// and sets the map status to 1.
			Play.Click ("LookAdTipManager.CostGoldLuobo");
			Assert.Equal (10, PrefsUtil.GetGoldLuoboNum ());
			Assert.Equal (1, PrefsUtil.GetDituStatus (1));
			Play.Click ("DituManager.OpenDitu");
			Assert.NotNull (Play.Obj ("DituMengban"));
			Play.Click ("DituManager.CloseDitu");

			Play.Click ("LookWhereManager.OpenTip");
			FindWupingItem row = Play.Obj ("WhereTip").GetComponentsInChildren<FindWupingItem> ().First ();
			int before = MapManager.instance.icons.Count;
			row.LookAd ();
			// Locating a resource costs 3 radishes, from 10 to 7. It adds a map icon, or shows
			// ThisThingIsNone when nothing is left to find.
			Play.Click ("LookAdTipManager.CostGoldLuobo");
			Assert.Equal (7, PrefsUtil.GetGoldLuoboNum ());
			Assert.True (MapManager.instance.icons.Count > before || GMManager.instance.text.text == LangUtil.GetValue (LangKey.ThisThingIsNone));
			Assert.Null (Play.Obj ("WhereTip"));
		}
	}
}
