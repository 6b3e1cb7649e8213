/*
 * Drives the training level end to end through the test host, with helpers such as StandAt, Tap,
 * Hold, Use and Pack imported statically from other test classes. StartTraining begins a fresh run
 * at level select and ends in TrainPlay. Reach waits for a step number and its title. The steps
 * table holds, by step number, what the player does for that step, and PlayTo replays every
 * earlier entry in order so a test can start at the step it checks. Each test begins its own run,
 * so no test depends on another's progress.
 */
using System;
using System.IO;
using Microsoft.Data.Sqlite;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.ActionTests;
using static Game.Tests.BuildTests;
using static Game.Tests.GamePlayTests;

namespace Game.Tests
{
	/// <summary>The training level (TrainPlay) from level select: each step done as the player does it, and its pause menu.</summary>
	public class TrainTests
	{
		static TrainManager Train { get { return TrainManager.instance; } }

		/// <summary>From level select (the dice seeded, as GAME_SEED does), the training tile loads Loading, which loads TrainPlay.</summary>
		static string StartTraining ()
		{
			// The returned data folder lets a test open the save database after training ends.
			string data = Play.NewRun ();
			UnityEngine.Random.InitState (1);
			Play.Load ("ChoseLevel");
			// The click switches to Loading at once; the 3.5 s wait gives Loading time to move on
			// to TrainPlay.
			Play.Click ("SceneItem@Level0.GoToDetail");
			Assert.Equal ("Loading", UnityEngine.Host.sceneName);
			Play.Wait (3.5f);
			Assert.Equal ("TrainPlay", UnityEngine.Host.sceneName);
			return data;
		}

		static string Title ()
		{
			Text title = TrainTaskManager.instance.text;
			// Null while the title is hidden, so Reach can expect null for steps that have no
			// entry in taskTitles.
			return title.gameObject.activeInHierarchy ? title.text : null;
		}

		/// <summary>Waits through the step's talk (its length varies by step) until the step starts and its title shows.</summary>
		static void Reach (int step)
		{
			// Element 2 of a step's title entry is the text expected on screen. The loop polls for
			// up to 40 s in 0.5 s waits, and the asserts that follow report the actual step and
			// title if it times out.
			string title = TrainConstants.taskTitles.ContainsKey (step) ? TrainConstants.taskTitles [step] [2] : null;
			for (float t = 0f; t < 40f && !(Train.trainStart == step && Title () == title); t += 0.5f)
				Play.Wait (0.5f);
			Assert.Equal (step, Train.trainStart);
			Assert.Equal (title, Title ());
		}

		/// <summary>Gathers things: stands by each and taps its button.</summary>
		static void Gather (params Transform[] things)
		{
			foreach (Transform thing in things) {
				// Stands 0.5 units south (negative z) of each thing before tapping its button.
				StandAt (thing.position + new Vector3 (0f, 0f, -0.5f));
				Tap (thing.GetComponent<BaseCaijiWupi> ().caijiBtn);
				Play.Wait (2f);
			}
		}

		/// <summary>Stands where a thing put down (3 units ahead) lands on the spot, facing it.</summary>
		static void FaceFrom (Vector3 spot)
		{
			// Standing 3.3 units west with the brief D press leaves the player facing east, so
			// something put down 3 units ahead lands on the spot.
			StandAt (spot + new Vector3 (-3.3f, 0f, 0f));
			Hold (KeyCode.D, 0.1f);
		}

		/// <summary>Walks in from 6 units west (so the thing there sees the player come) and taps its button.</summary>
		static void ComeAndTap (Vector3 at, string button)
		{
			// Starting 6 units away makes the second StandAt an arrival the thing can notice;
			// standing on the spot alone would not.
			StandAt (at + new Vector3 (-6f, 0f, 0f));
			StandAt (at);
			Level.Tap (button);
		}

		/// <summary>
		/// FireSpot is 3 units north of the log's point, and CampSpot is 2 units south of it.
		/// </summary>
		static Vector3 FireSpot { get { return Train.floorTreePoint.position + new Vector3 (0f, 0f, 3f); } }

		static Vector3 CampSpot { get { return Train.floorTreePoint.position + new Vector3 (0f, 0f, -2f); } }

		static void PickLog ()
		{
			StandAt (Train.floorTree.position + new Vector3 (0f, 0f, -0.5f));
			Tap (Train.floorTree.GetComponent<BaseFloorWupi> ().pickBtn);
		}

		static void PutLog (Vector3 spot)
		{
			FaceFrom (spot);
			// Drop opens the put-down, and DropOk confirms it where the player faces.
			Play.Click ("ActionManager.Drop");
			Play.Click ("ActionManager.DropOk");
			Play.Wait (2f);
		}

		/// <summary>Builds a recipe of the list the tutorial opened, placed 3 units ahead where it is a building.</summary>
		static void Build (int id, Vector3 spot)
		{
			FaceFrom (spot);
			// The id picks a recipe from the list the tutorial opened: step 5 builds 1 at CampSpot
			// and step 14 builds 0 at FireSpot. The 7 s wait covers the building time.
			Play.Click ("BuildManager.ShowBuildDetail", id.ToString ());
			Play.Click ("BuildManager.StartBuild");
			Play.Click ("ActionManager.BuildOk");
			Play.Wait (7f);
		}

		static void Drink ()
		{
			StandAt (Train.river.position);
			Tap (PeoplePlayer.instance.waterBtn);
			Play.Wait (4f);
		}

		static void Stone ()
		{
			// stones[0] serves step 7; stones[1] is kept for the bird in step 9.
			StandAt (Train.stones [0].position);
			Tap (Train.stones [0].Find ("buttons/PickThrowBtn").gameObject);
		}

		/// <summary>Throws the stone in hand from 4 units west of a point: aims with the throw button and lets go.</summary>
		static void ThrowAt (Vector3 at)
		{
			// Switch "2" selects the stone. The press (0.6 s, drag 100 by 20) is the flat throw to
			// the right that Hunt.Throw makes, so the target 4 units east lies in its path.
			Play.Click ("ToolManager.Switch", "2");
			StandAt (at + new Vector3 (-4f, 0f, 0f));
			UnityEngine.Host.Press (OnShootStayPressed.instance, 0.6f, 100f, 20f);
			Play.Wait (1f);
		}

		/// <summary>Waits for the frog to rest on its spot (a frog startled earlier runs to its den and comes back), stones and collects it.</summary>
		static void Frog ()
		{
			FrogAI frog = Train.frogAI;
			// Waits up to 20 s while the frog is in danger or more than 0.1 units from frogPoint.
			for (float t = 0f; t < 20f && (frog.ifDanger || Vector3.Distance (frog.transform.position, Train.frogPoint.position) > 0.1f); t += 0.5f)
				Play.Wait (0.5f);
			ThrowAt (Train.frogPoint.position);
			StandAt (frog.transform.position);
			Tap (frog.buttons.transform.Find ("CatchBtn").gameObject);
		}

		static void Bird ()
		{
			StandAt (Train.stones [1].position);
			Tap (Train.stones [1].Find ("buttons/PickThrowBtn").gameObject);
			ThrowAt (Train.birdPoint.position);
		}

		static void SetTrap ()
		{
			FaceFrom (Train.river.position);
			Use (Wuping.SmallWaterTrap, "GoToPut");
			Play.Click ("ActionManager.BuildOk");
			Play.Wait (3f);
		}

		/// <summary>What each step asks of the player, by step number.</summary>
		static readonly Action[] steps = {
			null, () => Gather (Train.bigLeafs), () => Gather (Train.tengtiaos), PickLog, () => PutLog (Train.floorTreePoint.position),
			() => Build (1, CampSpot), Drink, Stone, Frog, Bird, () => Gather (Train.littleHardWood), () => Gather (Train.gancaos),
			() => Gather (Train.shuzhi), () => Gather (Train.fireWoods), () => Build (0, FireSpot),
			() => { Use (Wuping.FrogMeatFresh, "GoToCook"); Play.Wait (4f); },
			() => { Use (Wuping.FrogMeatCanEat, "GoToEat"); Play.Wait (2f); Play.Click ("HandWupingManager.HideHandThingList"); },
			() => { Play.Click ("BuildManager.ShowBuildDetail", "20"); Play.Click ("BuildManager.StartBuild"); Play.Wait (4f); },
			() => ComeAndTap (FireSpot + new Vector3 (0f, 0f, -0.8f), "GetFireBtn"), SetTrap,
			() => { ComeAndTap (CampSpot, "SleepBtn"); Play.Wait (15f); },
			() => ComeAndTap (Train.river.position + new Vector3 (0f, 0f, -0.5f), "LookTrapBtn"),
		};

		/// <summary>Starts the training and does every step before the given one.</summary>
		static string PlayTo (int step)
		{
			// steps is indexed by step number and entry 0 is never run. For example, PlayTo (8)
			// reaches and does steps 1 to 7, then only waits for step 8 to begin.
			string data = StartTraining ();
			for (int i = 1; i < step; i++) {
				Reach (i);
				steps [i] ();
			}
			Reach (step);
			return data;
		}

		[Fact]
		public void TrainingLoadsFromLevelSelectAndItsFirstStepsMoveOnAsThePlayerGathersCarriesBuildsAndDrinks ()
		{
			StartTraining ();
			Reach (1);
			Play.Wait (2f);
			Assert.All (Train.trainPointOuts, p => Assert.True (p.activeSelf));
			Assert.True (Train.arrowPoint.gameObject.activeSelf);
			Assert.True (PointTipNewManager.instance.image.enabled);
			StandAt (Train.tengtiaos [0].position);
			// Before step 1 is done, the step-2 vines show no buttons.
			Assert.False (Train.tengtiaos [0].GetComponent<BaseWupi> ().buttons.activeSelf);
			Gather (Train.bigLeafs);
			Assert.Equal (18, Pack (Wuping.BigLeaf));
			Reach (2);
			Gather (Train.tengtiaos);
			Reach (3);
			PickLog ();
			Reach (4);
			// A log put 6 units off the point does not advance the step; only the second put, on
			// the point itself, does.
			PutLog (Train.floorTreePoint.position + new Vector3 (-6f, 0f, 0f));
			Assert.Equal (4, Train.trainStart);
			PickLog ();
			PutLog (Train.floorTreePoint.position);
			Reach (5);
			Build (1, CampSpot);
			// Building the camp takes the 18 big leaves down to 5.
			Assert.Equal (5, Pack (Wuping.BigLeaf));
			Reach (6);
			Drink ();
			Reach (7);
			Stone ();
			Reach (8);
		}

		[Fact]
		public void TheFrogIsStonedAndCaughtAndABirdStonedAsTheTipPicturesShow ()
		{
			PlayTo (8);
			Play.Wait (1.5f);
			Assert.True (TrainTaskManager.instance.tipImage1.activeSelf);
			Frog ();
			Assert.Equal (1, Pack (Wuping.FrogMeatFresh));
			Reach (9);
			Assert.True (TrainTaskManager.instance.tipImage2.activeSelf);
			Bird ();
			Reach (10);
			Play.Wait (2f);
			Assert.False (TrainTaskManager.instance.tipImage2.activeSelf);
		}

		[Fact]
		public void TheCampfireFrogDinnerFishTrapTorchAndSleepStepsMoveOnInTurn ()
		{
			PlayTo (10);
			StandAt (Train.gancaos [0].position);
			// At step 10, the dry grass of step 11 offers no button yet.
			Assert.False (Train.gancaos [0].GetComponent<BaseWupi> ().buttons.activeSelf);
			for (int step = 10; step < 21; step++) {
				if (step == 19) {
					// Before the trap step runs, arriving at camp shows no SleepBtn; sleeping is
					// offered only at step 20.
					StandAt (CampSpot + new Vector3 (-6f, 0f, 0f));
					StandAt (CampSpot);
					Assert.Null (Play.Obj ("SleepBtn"));
				}
				steps [step] ();
				Reach (step + 1);
			}
			Assert.Equal (1, Pack (Wuping.BigLeaf));
			Assert.True (ToolManager.instance.toolHuoba.IfHuobaFire ());
			// Step 21 looks at the trap set in step 19, which yields two little fish.
			steps [21] ();
			Assert.Equal (2, Pack (Wuping.LittleFishMeat));
			Reach (22);
		}

		[Fact]
		public void TheTrainingEndsRecordedAsDoneAndItsPauseMenuGoesOnToLevel1 ()
		{
			string data = PlayTo (22);
			Reach (23);
			for (float t = 0f; t < 40f && !LookWhereManager.instance.tipBox.activeSelf; t += 0.5f) Play.Wait (0.5f);
			Assert.True (LookWhereManager.instance.tipBox.activeSelf);
			Reach (24);
			// The ok column comes back from SQLite as an integer, which ExecuteScalar returns as a
			// long, hence 1L.
			using (SqliteConnection db = new SqliteConnection ("Data Source=" + Path.Combine (data, "island_save.db"))) {
				db.Open ();
				SqliteCommand ok = db.CreateCommand ();
				ok.CommandText = "SELECT ok FROM train WHERE id = 1";
				Assert.Equal (1L, ok.ExecuteScalar ());
			}

			Play.Click ("TrainExitManager.OpenExit");
			// Opening the pause menu stops time. Leaving for level 1 goes through Loading and must
			// set the time scale back to 1.
			Assert.Equal (0f, Time.timeScale);
			Assert.NotNull (Play.Obj ("Finished"));
			Play.Click ("TrainExitManager.ToPlace1Change");
			Assert.Equal ("Loading", UnityEngine.Host.sceneName);
			Play.Wait (3.5f);
			Assert.Equal ("GamePlay", UnityEngine.Host.sceneName);
			Assert.Equal (1, GameData.gameLevel);
			Assert.Equal (1f, Time.timeScale);
		}

		[Fact]
		public void ThePauseMenuStopsTheUnfinishedTrainingResumesItAndGoesBackToLevelSelect ()
		{
			StartTraining ();
			Reach (1);
			Play.Click ("TrainExitManager.OpenExit");
			Assert.Equal (0f, Time.timeScale);
			Assert.NotNull (Play.Obj ("Unfinished"));
			// Play.Obj finds only active objects, so a null Level1 means the button is hidden
			// while training is unfinished.
			Assert.NotNull (Play.Obj ("Level1Gray"));
			Assert.Null (Play.Obj ("Level1"));
			Play.Click ("TrainExitManager.ResumeExit");
			Assert.Equal (1f, Time.timeScale);
			Assert.Null (Play.Obj ("PauseMenu"));

			Play.Click ("TrainExitManager.OpenExit");
			// BackToMenu also leaves through Loading and must restore the time scale the pause set
			// to 0.
			Play.Click ("TrainExitManager.BackToMenu");
			Assert.Equal ("Loading", UnityEngine.Host.sceneName);
			Play.Wait (3.5f);
			Assert.Equal ("ChoseLevel", UnityEngine.Host.sceneName);
			Assert.Equal (1f, Time.timeScale);
		}
	}
}
