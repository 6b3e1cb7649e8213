/*
 * Checks animal behaviour on level 1 through Hunt, which enters a level, waits until a condition
 * on the animals holds and hands back the animal, its buttons, the message icon and the task
 * count. Tests move the player relative to an animal, let game time pass with Play.Wait or
 * Host.Frame, and read positions, flags, health and pack counts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class AnimalTests
	{
		/// <summary>
		/// The home object is the animal's parent, and its home transform is the point the frog's
		/// distance is measured from.
		/// </summary>
		static BaseHomeWupi HomeOf (BaseAI animal) { return animal.transform.parent.GetComponent<BaseHomeWupi> (); }

		[Fact]
		public void SmallAnimalsWanderNearHomeFleeAndHideAndComeBackFishSwimAndBirdsHopBetweenTheirPoints ()
		{
			Hunt.EnterLevel (1, 174, () => Hunt.Out<FrogAI> () && Hunt.Out<FishAI> () && Hunt.Out<BirdAI> ());
			FrogAI frog = Hunt.Animal<FrogAI> ();
			FishAI fish = Hunt.Animal<FishAI> ();
			BirdAI bird = Hunt.Animal<BirdAI> ();
			Vector3 home = HomeOf (frog).home.position, pond = fish.transform.position, perch = bird.transform.position;
			// The bird starts on the first of level 1's bird points and, 15 seconds later, must
			// stand on one of the others.
			Assert.Equal (PlaceManager.instance.birdPoints [1] [0], perch);

			float far = 0f, fishFar = 0f;
			// The farthest distance over 15 one-second steps is kept: the frog 0.5 to 8 from home,
			// the fish 0.1 to 2.5 from its start.
			for (int i = 0; i < 15; i++) {
				Play.Wait (1f);
				far = Mathf.Max (far, Vector3.Distance (frog.transform.position, home));
				fishFar = Mathf.Max (fishFar, Vector3.Distance (fish.transform.position, pond));
			}
			Assert.InRange (far, 0.5f, 8f);
			Assert.InRange (fishFar, 0.1f, 2.5f);
			Assert.Contains (bird.transform.position, PlaceManager.instance.birdPoints [1].Skip (1));

			// Half a unit away sets the frog's danger flag; 6 seconds later it is hidden, and 10
			// seconds with the player 10 west of home bring it back unalarmed.
			Hunt.StandAt (frog.transform.position + new Vector3 (0.5f, 0f, 0f));
			Assert.True (frog.ifDanger);
			Play.Wait (6f);
			Assert.False (frog.gameObject.activeSelf);
			Hunt.StandAt (home + new Vector3 (-10f, 0f, 0f));
			Play.Wait (10f);
			Assert.True (frog.gameObject.activeSelf);
			Assert.False (frog.ifDanger);
		}

		[Fact]
		public void AKilledFrogIsCollectedIntoThePack ()
		{
			FrogAI frog = Hunt.KillFrog ();
			Hunt.StandAt (frog.transform.position);
			Hunt.Tap (Hunt.Button (frog, "CatchBtn"));
			Assert.Equal (1, HandWupingManager.instance.GetHandThingNum (Wuping.FrogMeatFresh));
			Assert.False (frog.gameObject.activeSelf);
		}

		[Fact]
		public void AFullPackRefusesTheCatchWithItsMessage ()
		{
			FrogAI frog = Hunt.KillFrog ();
			while (!HandWupingManager.instance.CheckPackIsFull (1)) HandWupingManager.instance.AddHandThing (Wuping.FireWood, 1);
			Hunt.StandAt (frog.transform.position);
			Hunt.Tap (Hunt.Button (frog, "CatchBtn"));
			Assert.Equal ("IconUI/daizi", Hunt.Bubble);
			Assert.Equal (0, HandWupingManager.instance.GetHandThingNum (Wuping.FrogMeatFresh));
			Assert.True (frog.isDie && frog.gameObject.activeSelf);
		}

		/// <summary>Level 1 at night on day 4, the player at this distance west of the wolf's den: the wolf comes out and sees the player.</summary>
		static WolfAI MeetWolf (float distance, params TaskParam[] tasks)
		{
			Hunt.EnterLevel (1, 1, () => {
				HealthManager.instance.ReloadDayData (4);
				DayManager.instance.currentType = 2;
				// The player stands at x -70 minus the distance: 4.5 gives -74.5.
				Hunt.StandAt (new Vector3 (-70f - distance, 0f, -20f));
				Play.Wait (2.5f);
				return Hunt.Out<WolfAI> ();
			}, tasks);
			return Hunt.Animal<WolfAI> ();
		}

		[Fact]
		public void AWolfNoticesThePlayerAndTwoArrowsDriveItOffAndCountTheFight ()
		{
			WolfAI wolf = MeetWolf (4.5f, Hunt.Task (TaskType.FightSomething, Wuping.WolfObj, 1));
			Assert.True (wolf.followPeople);
			Assert.Equal (1, PeoplePlayer.instance.inDangerNum);
			ToolManager.instance.toolGong.SetSaveDataEnable (2);
			// With toolGong's saved state at 2 and tool 4 chosen, the first arrow must put the
			// wolf east of -69.8 and the second end the danger and fill the fight task.
			Play.Click ("ToolManager.Switch", "4");
			Hunt.Throw ();
			Play.Wait (1f);
			Assert.True (wolf.transform.position.x > -69.8f);
			Hunt.Throw ();
			Play.Wait (1f);
			Assert.Equal (0, PeoplePlayer.instance.inDangerNum);
			Assert.Equal ("1 / 1", Hunt.TaskNum);
			Play.Wait (15f);
			Assert.False (wolf.gameObject.activeInHierarchy);
		}

		[Fact]
		public void AWolfKeepsAwayFromALitTorchAndStrikesWhenItIsPutAway ()
		{
			WolfAI wolf = MeetWolf (3f);
			ToolManager.instance.GetHuobaStart ();
			HealthManager health = HealthManager.instance;
			Play.Wait (12f);
			// With the torch lit, 12 seconds must leave the wolf 2.5 to 3.5 from the player and
			// health at 100.
			Assert.InRange (Vector3.Distance (wolf.transform.position, PeoplePlayer.instance.transform.position), 2.5f, 3.5f);
			Assert.Equal (100f, health.myHealthNum);

			Play.Click ("ToolManager.SwitchHuoba", "0");
			// Up to 900 frames of 1/30 second, 30 seconds in all, run until the blood overlay
			// shows; health must then be 90 or less.
			for (int n = 0; n < 900 && !BloodManager.instance.bloodObjs.activeSelf; n++) UnityEngine.Host.Frame (1f / 30f);
			Assert.True (BloodManager.instance.bloodObjs.activeSelf);
			Assert.True (health.myHealthNum <= 90f);
		}
	}
}
