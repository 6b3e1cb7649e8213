using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class CampFireTests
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

		/// <summary>Taps a world button as a player does: the left mouse button held at its point on screen.</summary>
		static void Tap (string button)
		{
			Vector3 at = Camera.main.WorldToScreenPoint (Play.Obj (button).transform.position);
			UnityEngine.Host.SetMouse (at, true);
			Play.Wait (0.1f);
			UnityEngine.Host.SetMouse (at, false);
			Play.Wait (0.1f);
		}

		/// <summary>A campfire built from the menu in front of the player, lit.</summary>
		static FireWupi BuildFire ()
		{
			Give ((Wuping.HardLittleWood, 1), (Wuping.FireGrass, 1), (Wuping.FireWood, 3));
			Play.Click ("BuildManager.ShowBox1List");
			Play.Click ("BuildManager.ShowBuildDetail", "0");
			Play.Click ("BuildManager.StartBuild");
			Play.Click ("ActionManager.BuildOk");
			Play.Wait (3f);
			return All<FireWupi> ().SingleOrDefault ();
		}

		static T[] All<T> () where T : Component
		{
			return UnityEngine.Host.AllObjects ().Where (g => g.activeInHierarchy).Select (g => g.GetComponent<T> ()).Where (c => c != null).ToArray ();
		}

		static void Hold (KeyCode key, float seconds)
		{
			UnityEngine.Host.SetKey (key, true);
			Play.Wait (seconds);
			UnityEngine.Host.SetKey (key, false);
			Play.Wait (0.1f);
		}

		[Fact]
		public void ACampfireBurnsDownTakesWoodAndAShelterAndADeadShelteredFireIsReclaimed ()
		{
			Play.NewRun ();
			EnterLevel (1);
			FireWupi fire = BuildFire ();
			Hold (KeyCode.D, 0.6f);
			fire.lifeTime = 201f;
			Play.Wait (2.5f);
			Assert.True (fire.fireSmallObj.activeSelf);

			Give ((Wuping.FireWood, 1));
			Tap ("BigFireBtn");
			Assert.True (fire.fireMidObj.activeSelf);
			Assert.Equal (0, Pack.GetHandThingNum (Wuping.FireWood));

			int leaves = Pack.GetHandThingNum (Wuping.BigLeaf);
			Give ((Wuping.HardLittleWood, 2), (Wuping.BigLeaf, 4));
			Tap ("UpdateFireBtn");
			Assert.True (fire.fireHidden.activeSelf);
			Assert.Equal (leaves, Pack.GetHandThingNum (Wuping.BigLeaf));

			fire.lifeTime = 0.5f;
			Play.Wait (1f);
			Assert.True (fire.fireNoObj.activeSelf);
			System.Console.WriteLine ("points " + All<NightPoint> ().Count (p => p.target == fire.transform) + " last " + (PeoplePlayer.instance.lastMyFire != null));
			Hold (KeyCode.A, 1.5f);
			Hold (KeyCode.D, 1.5f);
			Tap ("ReGetFireBtn");
			Play.Wait (0.5f);
			Assert.Null (All<FireWupi> ().SingleOrDefault ());
			Assert.Equal (leaves + 4, Pack.GetHandThingNum (Wuping.BigLeaf));
			Assert.Equal (2, Pack.GetHandThingNum (Wuping.HardLittleWood));
			Assert.DoesNotContain (All<NightPoint> (), p => p.target == fire.transform);
			Assert.True (ReferenceEquals (PeoplePlayer.instance.lastMyFire, null));
		}

		/// <summary>The size of the player's light in the dark (the hole the torch makes in the night mask).</summary>
		static float PlayerLight ()
		{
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
			Tap ("GetFireBtn");
			ToolHuoba torch = ToolManager.instance.toolHuoba;
			Assert.True (torch.IfHuobaFire ());
			Assert.Equal ("3:00", torch.timeText.text);
			Assert.Equal (10f, PlayerLight ());
			Assert.NotNull (Play.Obj ("ResetHuoba"));
			Assert.NotNull (Play.Obj ("BuildFire"));

			Give ((Wuping.FireWood, 1), (Wuping.Shuzhi, 1));
			Play.Click ("ActionManager.ResetHuobaTime");
			Assert.Equal (1, Pack.GetHandThingNum (Wuping.FireWood));
			torch.time = 61;
			Play.Wait (2.2f);
			Assert.Equal (5f, PlayerLight ());
			Play.Click ("ActionManager.ResetHuobaTime");
			Assert.Equal (0, Pack.GetHandThingNum (Wuping.FireWood));
			Assert.Equal ("3:00", torch.timeText.text);
			Assert.Equal (10f, PlayerLight ());

			Hold (KeyCode.D, 2f);
			Give ((Wuping.FireWood, 3));
			Play.Click ("ActionManager.BuildNewFire");
			Play.Click ("ActionManager.BuildOk");
			Play.Wait (3f);
			Assert.Equal (2, All<FireWupi> ().Length);
			Assert.Equal (0, Pack.GetHandThingNum (Wuping.FireWood));
			Assert.NotNull (Play.Obj ("ResetHuoba"));

			torch.time = 1;
			Play.Wait (1.5f);
			Assert.False (torch.gameObject.activeSelf);
			Assert.Equal (0f, PlayerLight ());
			Assert.Null (Play.Obj ("ResetHuoba"));
		}
	}
}
