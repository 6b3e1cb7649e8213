using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.ActionTests;
using static Game.Tests.BuildTests;

namespace Game.Tests
{
	/// <summary>The training level (TrainPlay) from level select: each step done as the player does it, and its pause menu.</summary>
	public class TrainTests
	{
		static TrainManager Train { get { return TrainManager.instance; } }

		/// <summary>From level select, the training tile loads Loading, which loads TrainPlay.</summary>
		static void StartTraining ()
		{
			Play.NewRun ();
			Play.Load ("ChoseLevel");
			Play.Click ("SceneItem@Level0.GoToDetail");
			Assert.Equal ("Loading", UnityEngine.Host.sceneName);
			Play.Wait (3.5f);
			Assert.Equal ("TrainPlay", UnityEngine.Host.sceneName);
		}

		static string Title ()
		{
			Text title = TrainTaskManager.instance.text;
			return title.gameObject.activeInHierarchy ? title.text : null;
		}

		/// <summary>Waits through the step's talk until its title shows (the talk's length varies by step).</summary>
		static void Reach (int step)
		{
			for (float t = 0f; t < 40f && !(Train.trainStart == step && Title () == TrainConstants.taskTitles [step] [2]); t += 0.5f)
				Play.Wait (0.5f);
			Assert.Equal (step, Train.trainStart);
			Assert.Equal (TrainConstants.taskTitles [step] [2], Title ());
		}

		/// <summary>Gathers a thing: stands by it and taps its button.</summary>
		static void Gather (Transform thing)
		{
			StandAt (thing.position + new Vector3 (0f, 0f, -0.5f));
			Tap (thing.GetComponent<BaseCaijiWupi> ().caijiBtn);
			Play.Wait (2f);
		}

		/// <summary>Stands where a thing put down (3 units ahead) lands on the spot, facing it.</summary>
		static void FaceFrom (Vector3 spot)
		{
			StandAt (spot + new Vector3 (-3.3f, 0f, 0f));
			Hold (KeyCode.D, 0.1f);
		}

		static void Leaves () { foreach (Transform t in Train.bigLeafs) Gather (t); }

		static void Rattans () { foreach (Transform t in Train.tengtiaos) Gather (t); }

		static void PickLog ()
		{
			StandAt (Train.floorTree.position + new Vector3 (0f, 0f, -0.5f));
			Tap (Train.floorTree.GetComponent<BaseFloorWupi> ().pickBtn);
		}

		static void PutLog (Vector3 spot)
		{
			FaceFrom (spot);
			Play.Click ("ActionManager.Drop");
			Play.Click ("ActionManager.DropOk");
			Play.Wait (2f);
		}

		static void Camp ()
		{
			FaceFrom (Train.floorTreePoint.position + new Vector3 (0f, 0f, -2f));
			Play.Click ("BuildManager.ShowBuildDetail", "1");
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
			StandAt (Train.stones [0].position);
			Tap (Train.stones [0].Find ("buttons/PickThrowBtn").gameObject);
		}

		static readonly Action[] steps = { null, Leaves, Rattans, PickLog, () => PutLog (Train.floorTreePoint.position), Camp, Drink, Stone };

		/// <summary>Starts the training and does every step before the given one.</summary>
		static void PlayTo (int step)
		{
			StartTraining ();
			for (int i = 1; i < step; i++) {
				Reach (i);
				steps [i] ();
			}
			Reach (step);
		}

		[Fact]
		public void TrainingLoadsFromLevelSelectAndItsFirstStepsMoveOnAsThePlayerGathersCarriesBuildsAndDrinks ()
		{
			StartTraining ();
			Reach (1);
			StandAt (Train.tengtiaos [0].position);
			Assert.False (Train.tengtiaos [0].GetComponent<BaseWupi> ().buttons.activeSelf);
			Leaves ();
			Assert.Equal (18, Pack (Wuping.BigLeaf));
			Reach (2);
			Rattans ();
			Reach (3);
			PickLog ();
			Reach (4);
			PutLog (Train.floorTreePoint.position + new Vector3 (-6f, 0f, 0f));
			Assert.Equal (4, Train.trainStart);
			PickLog ();
			PutLog (Train.floorTreePoint.position);
			Reach (5);
			Camp ();
			Assert.Equal (5, Pack (Wuping.BigLeaf));
			Reach (6);
			Drink ();
			Reach (7);
			Stone ();
			Reach (8);
		}
	}
}
