/*
 * Checks the torch and the campfire: taking fire from a built campfire, refuelling, the light
 * around the player, building a second fire from the torch, and cooking. PlayerLight measures that
 * light as the scale of the hole in the night mask that follows the player. Building, giving and
 * item use come from BuildTests, and level entry and key holding from GamePlayTests, through
 * static imports.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game.Tests.BuildTests;
using static Game.Tests.GamePlayTests;

namespace Game.Tests
{
	public class CampFireTests
	{
		/// <summary>The size of the player's light in the dark (the hole the torch makes in the night mask).</summary>
		static float PlayerLight ()
		{
			// Picks the mask hole whose NightPoint targets the player. It returns 0 when there is
			// no such hole, as after the torch goes out, and SingleOrDefault throws if two holes
			// match.
			FogOfWarAlphaPositioner hole = All<FogOfWarAlphaPositioner> ().SingleOrDefault (f => f.dungeonCharacter != null
				&& f.dungeonCharacter.GetComponent<NightPoint> ().target == PeoplePlayer.instance.transform);
			return hole == null ? 0f : hole.transform.localScale.x;
		}

		[Fact]
		public void ATorchTakenFromTheFireBurnsIsRefuelledOnlyWhenLowAndLightsANewFire ()
		{
			Play.NewRun ();
			EnterLevel (1);
			BuildFire ();
			Hold (KeyCode.D, 0.6f);
			Give ((Wuping.FireWood, 1), (Wuping.Shuzhi, 1));
			Level.Tap ("GetFireBtn");
			ToolHuoba torch = ToolManager.instance.toolHuoba;
			Assert.True (torch.IfHuobaFire ());
			Assert.Equal ("3:00", torch.timeText.text);
			// A fresh torch shows "3:00" and makes a light of scale 10.
			Assert.Equal (10f, PlayerLight ());
			Assert.NotNull (Play.Obj ("ResetHuoba"));
			Assert.NotNull (Play.Obj ("BuildFire"));

			Give ((Wuping.FireWood, 1), (Wuping.Shuzhi, 1));
			// Refuelling a full torch is refused, so the FireWood stays at 1.
			Play.Click ("ActionManager.ResetHuobaTime");
			Assert.Equal (1, Pack.GetHandThingNum (Wuping.FireWood));
			// With 61 left, the light shrinks to 5 within 2.2 s. Refuelling then spends the wood
			// and brings back "3:00" and scale 10.
			torch.time = 61;
			Play.Wait (2.2f);
			Assert.Equal (5f, PlayerLight ());
			Play.Click ("ActionManager.ResetHuobaTime");
			Assert.Equal (0, Pack.GetHandThingNum (Wuping.FireWood));
			Assert.Equal ("3:00", torch.timeText.text);
			Assert.Equal (10f, PlayerLight ());

			// Walks right for 2 s to leave the first fire behind. BuildNewFire then spends three
			// FireWood on a second fire.
			Hold (KeyCode.D, 2f);
			Give ((Wuping.FireWood, 3));
			Play.Click ("ActionManager.BuildNewFire");
			Play.Click ("ActionManager.BuildOk");
			Play.Wait (3f);
			Assert.Equal (2, All<FireWupi> ().Length);
			Assert.Equal (0, Pack.GetHandThingNum (Wuping.FireWood));
			Assert.NotNull (Play.Obj ("ResetHuoba"));

			// With 1 left, the torch goes out within 1.5 s. Its object, its light and the refuel
			// button disappear.
			torch.time = 1;
			Play.Wait (1.5f);
			Assert.False (torch.gameObject.activeSelf);
			Assert.Equal (0f, PlayerLight ());
			Assert.Null (Play.Obj ("ResetHuoba"));
		}

		[Fact]
		public void ADishAndRoastMeatCookOnTheFireAndReachThePack ()
		{
			Play.NewRun ();
			EnterLevel (1);
			FireWupi fire = BuildFire ();
			Give ((Wuping.GrassJiaobai, 3), (Wuping.GrassZushun, 3), (Wuping.GrassMoguFresh, 3), (Wuping.ShupiBoxWithWater, 1));
			// Recipe 5/50 takes all three GrassJiaobai at once and shows cookThingObj on the fire
			// until the dish reaches the pack.
			Make (5, 50);
			Assert.True (fire.cookThingObj.gameObject.activeSelf);
			Assert.Equal (0, Pack.GetHandThingNum (Wuping.GrassJiaobai));
			Play.Wait (3.5f);
			Assert.Equal (1, Pack.GetHandThingNum (Wuping.CookSenlinShanzhen));
			Assert.False (fire.cookThingObj.gameObject.activeSelf);

			Give ((Wuping.FrogMeatFresh, 1));
			// Raw meat is cooked through the pack's GoToCook button. The fresh meat is replaced by
			// FrogMeatCanEat after 3.5 s.
			Use (Wuping.FrogMeatFresh, "GoToCook");
			Assert.True (fire.cookThingObj.gameObject.activeSelf);
			Play.Wait (3.5f);
			Assert.Equal (0, Pack.GetHandThingNum (Wuping.FrogMeatFresh));
			Assert.Equal (1, Pack.GetHandThingNum (Wuping.FrogMeatCanEat));
			Assert.False (fire.cookThingObj.gameObject.activeSelf);
		}
	}
}
