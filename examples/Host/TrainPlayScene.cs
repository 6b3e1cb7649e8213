using UnityEngine;
using UnityEngine.UI;

namespace GameHost
{
	public static partial class Recipes
	{
		/// <summary>
		/// TrainPlay (level 0, the tutorial): the level's scene that GamePlay has (PlaceManager places nothing on level 0),
		/// the tutorial's title and tip pictures (TrainTaskManager), its own pause menu (TrainExitManager, whose button is
		/// the status bar) and TrainManager with the world it steps the player through, laid out round a pond east of the
		/// start (x/z, the player at the origin): 6 big-leaf bushes on z = 4 and 4 rattans on z = 7 going west, the far
		/// log at (-14, -4) and its spot by the pond (4, -4) near 4 more logs (enough for a camp there), the stones north
		/// of the pond with the frog's den and the bird, and the campfire's stick, 3 hay, resin and 2 firewood on z = 0
		/// going west. The pointer tips point at the buttons of the level's scene.
		/// </summary>
		static void TrainPlay ()
		{
			GameObject canvas = Level ();

			// the ground (a thing being put down is dragged over it), the pond, the logs by it, the frog's den, the bird
			for (int x = -1; x <= 1; x++)
				for (int z = -1; z <= 1; z++)
					Place ("Prefab/Floor/floor1", x * 12f, z * 12f);
			GameObject pond = Place ("Prefab/Floor/shuitang1", 10f, 0f);
			Row ("Prefab/Tree/FloorTree1", 4, 6f, -8f);
			GameObject frogDen = Place ("Prefab/Animals/FrogHome", 13f, 6f);
			Place ("Prefab/Animals/BirdHome", 2f, 7f);

			GameObject tips = Ui ("TrainTaskManager", canvas);
			With (tips.AddComponent<TrainTaskManager> (), t => {
				t.backImage = Picture ("TitleBack", tips, false);
				t.backRect = (RectTransform)t.backImage.transform;
				t.text = Label ("Title", tips, "", false);
				t.textTran = t.text.transform;
				t.tipImage1 = Ui ("TipImage1", tips, false);
				t.tipImage2 = Ui ("TipImage2", tips, false);
				t.images = new[] { Picture ("HowToThrow", t.tipImage1), Picture ("HowToThrow", t.tipImage2) };
			});

			GameObject exit = Ui ("TrainExitManager", canvas);
			With (exit.AddComponent<TrainExitManager> (), e => {
				e.allObj = Ui ("PauseMenu", exit, false);
				e.finishTrainObj = Label ("Finished", e.allObj, "Training complete").gameObject;
				e.unfinishTrainObj = Label ("Unfinished", e.allObj, "Training not finished").gameObject;
				Label ("Resume", e.allObj, "Resume");
				Label ("Menu", e.allObj, "Menu");
				e.challBtn = Label ("Level1", e.allObj, "Go to level 1").gameObject;
				e.unChallBtn = Label ("Level1Gray", e.allObj, "(Go to level 1)").gameObject;
			});

			GameObject train = Obj ("TrainManager");
			BuildManager build = Part<BuildManager> (canvas);
			With (train.AddComponent<TrainManager> (), t => {
				t.moveBtn = (RectTransform)Part<MoveControl> (canvas).transform;
				t.buildToolBtn = (RectTransform)build.transform.Find ("MenuBtn");
				t.buildFireBtn = (RectTransform)build.boxImages [0].transform;
				t.buildTrapBtn = (RectTransform)build.boxImages [2].transform;
				t.buildClickHouseBtn = (RectTransform)build.box1List.transform.Find ("Build1");
				t.buildClickFireBtn = (RectTransform)build.box1List.transform.Find ("Build0");
				t.buildClickTrapBtn = (RectTransform)build.box3List.transform.Find ("Build20");
				t.throwStoneBtn = (RectTransform)Part<OnShootStayPressed> (canvas).transform;
				t.packageBtn = (RectTransform)Part<HandWupingManager> (canvas).transform;
				t.smallMapBtn = (RectTransform)Part<MapManager> (canvas).transform;
				t.bigMapBtn = (RectTransform)Part<DituManager> (canvas).transform;
				t.peopleStatusBtn = (RectTransform)Part<HealthManager> (canvas).transform;

				t.river = pond.transform;
				t.bigLeafs = Row ("Prefab/GrassBig/GrassBig1", 6, -2f, 4f);
				t.tengtiaos = Row ("Prefab/Grass/Tengtiao", 4, -2f, 7f);
				t.floorTree = Place ("Prefab/Tree/FloorTree1", -14f, -4f).transform;
				t.floorTreePoint = Mark ("FloorTreePoint", 4f, -4f);
				t.stones = Row ("Prefab/Build/ThrowStone", 2, 6f, 4f);
				t.frogAI = frogDen.GetComponentInChildren<FrogAI> (true);
				t.frogPoint = Mark ("FrogPoint", 10f, 5f);
				t.birdPoint = Mark ("BirdPoint", 2f, 7f);
				t.littleHardWood = Row ("Prefab/Grass/HardLittleWood", 1, -3f, 0f) [0];
				t.gancaos = Row ("Prefab/Grass/FireGrass", 3, -5f, 0f);
				t.shuzhi = Row ("Prefab/Grass/Shuzhi", 1, -11f, 0f) [0];
				t.fireWoods = Row ("Prefab/Grass/FireWood", 2, -13f, 0f);

				// the markers on a step's targets (as many as the most targets of a step) and the arrow round the player
				t.trainPointOuts = new GameObject[6];
				for (int i = 0; i < t.trainPointOuts.Length; i++)
					t.trainPointOuts [i] = With (Obj ("TrainPoint" + i, train, false), p => p.AddComponent<EllipsoidParticleEmitter> ());
				t.arrowPoint = Obj ("ArrowPoint", train, false).transform;
				t.arrowSprite = Obj ("Arrow", t.arrowPoint.gameObject).AddComponent<SpriteRenderer> ();
			});
		}

		/// <summary>An instance of a world prefab at (x, 0, z), as a scene holds one.</summary>
		static GameObject Place (string prefab, float x, float z)
		{
			return (GameObject)Object.Instantiate (Resources.Load<GameObject> (prefab), new Vector3 (x, 0f, z), Quaternion.identity);
		}

		static Transform Mark (string name, float x, float z)
		{
			Transform t = Obj (name).transform;
			t.position = new Vector3 (x, 0f, z);
			return t;
		}

		/// <summary>n things of one world prefab's recipe, 2 units apart going west from (x, z).</summary>
		static Transform[] Row (string prefab, int n, float x, float z)
		{
			Transform[] row = new Transform[n];
			for (int i = 0; i < n; i++) row [i] = Place (prefab, x - i * 2f, z).transform;
			return row;
		}
	}
}
