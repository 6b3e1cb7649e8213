using System;
using RavingBots.Water2D;
using UnityEngine;
using UnityEngine.UI;

namespace GameHost
{
	public static partial class Recipes
	{
		/// <summary>
		/// The Resources prefabs the GamePlay level jobs load: the level objects of PlaceConstants.prefabMap that
		/// Place1-4 place, the player-placed traps, boxes and buildings (Constants, BuildUtil), the carcass, the thrown
		/// stone and broken tools, the night lights, the scene sounds and the UI items the managers spawn.
		/// The ground is the x/z plane: triggers span y -1..2 and are sized for the level data, where things stand
		/// about 2 units apart and floor tiles 12. World buttons sit above their object on the Button layer, named as
		/// PlayerBeHidden dispatches them, two levels below the component they call.
		/// </summary>
		static void RegisterWorldPrefabs ()
		{
			// 地面 floors, 水 water (pond, sea floor and volume, swamp floor and volume), waves
			foreach (string f in new[] { "floor1", "floor3", "floor7", "floor8" })
				World.Add ("Prefab/Floor/" + f, () => World.Floor ());
			World.Add ("Prefab/Floor/shuitang1", () => World.Water (6f, 6f, true, typeof (WaterEnter)));
			World.Add ("Prefab/Floor/haishui1", () => World.Water (24f, 24f, true, null));
			World.Add ("Prefab/Floor/inseaTrigger", () => World.Water (24f, 24f, false, typeof (SeaEnter)));
			World.Add ("Prefab/Floor/zaozeWater", () => World.Water (20f, 24f, true, null));
			World.Add ("Prefab/Floor/zaozeTrigger", () => World.Water (20f, 24f, false, typeof (ZaozeEnter)));
			World.Add ("Prefab/Floor/HailangSound", () => World.WaveSound ());

			// 景物 scenery: trees the player is seen through, rocks, grass that sways, weed that drifts on water
			foreach (string t in new[] { "Tree1", "Tree2", "LittleTree1", "Tree3", "FeizhouTree1", "FeizhouTree2",
				"FeizhouBigZhuzi", "SmallXianrenzhu", "HaitanTree2", "HaitanTree3", "ZaozeTree1", "ZaozeTree2" })
				World.Add ("Prefab/Tree/" + t, () => World.Tree ());
			foreach (string s in new[] { "FeizhouStone3", "FeizhouStone2" })
				World.Add ("Prefab/Stone/" + s, () => World.Rock ());
			foreach (string g in new[] { "HaitanGrass", "SeaHaitanGrass", "ZaozeGrass" })
				World.Add ("Prefab/Grass/" + g, () => World.Grass ());
			foreach (string g in new[] { "ZaozeWaterGrass", "Shuihulu" })
				World.Add ("Prefab/Grass/" + g, () => World.WaterWeed ());

			// 采集 gatherables (BaseCaijiWupi): item, count, tool, and what harvesting leaves
			var caiji = new (string path, Wuping wp, int num, World.Need need, World.Look look)[] {
				("Prefab/Grass/FireGrass", Wuping.FireGrass, 1, World.Need.None, World.Look.Vanish),
				("Prefab/Grass/FireWood", Wuping.FireWood, 2, World.Need.None, World.Look.Vanish),
				("Prefab/Grass/Tengtiao", Wuping.Tengtiao, 1, World.Need.None, World.Look.Vanish),
				("Prefab/Grass/HardLittleWood", Wuping.HardLittleWood, 1, World.Need.None, World.Look.Vanish),
				("Prefab/Grass/Shuzhi", Wuping.Shuzhi, 1, World.Need.None, World.Look.Vanish),
				("Prefab/Grass/YelvCao", Wuping.Yelvcao, 1, World.Need.None, World.Look.Vanish),
				("Prefab/Grass/UpTengtiao", Wuping.Tengtiao, 2, World.Need.High, World.Look.Vanish),
				("Prefab/Food/GrassBingCao", Wuping.Bingcao, 1, World.Need.None, World.Look.Vanish),
				("Prefab/GrassBig/GrassBig1", Wuping.BigLeaf, 3, World.Need.None, World.Look.Leaf),
				("Prefab/GrassBig/FloorBigLeaf", Wuping.BigLeaf, 1, World.Need.None, World.Look.Vanish),
				("Prefab/GrassBig/DirtyWater", Wuping.DirtyWater, 1, World.Need.Wadiqi, World.Look.Swap),
				("Prefab/Stone/Shiban", Wuping.Shiban, 1, World.Need.None, World.Look.Vanish),
				("Prefab/Stone/SharpStone", Wuping.SharpStone, 1, World.Need.None, World.Look.Vanish),
				("Prefab/Tree/ZuziTree", Wuping.ZhuziTree, 2, World.Need.Ax, World.Look.Tree),
				("Prefab/Tree/FeizhouZuziTree", Wuping.ZhuziTree, 2, World.Need.Ax, World.Look.Tree),
				("Prefab/Tree/Shupi", Wuping.Shupi, 1, World.Need.Knife, World.Look.Tree),
				("Prefab/Tree/Shupi2", Wuping.Shupi, 1, World.Need.Knife, World.Look.Tree),
				("Prefab/Tree/BigXianrenzhu", Wuping.XianrenzhuGuoshi, 2, World.Need.High, World.Look.Tree),
				("Prefab/Tree/HaitanTree1", Wuping.BigLeaf, 2, World.Need.None, World.Look.Tree),
				("Prefab/Tree/YunshanTree", Wuping.YunshanLeaf, 5, World.Need.None, World.Look.Tree),
				("Prefab/Food/GrassJiaobai", Wuping.GrassJiaobai, 1, World.Need.None, World.Look.Vanish),
				("Prefab/Food/GrassYecaomei", Wuping.GrassYecaomei, 1, World.Need.None, World.Look.Vanish),
				("Prefab/Food/GrassMogu", Wuping.GrassMoguFresh, 1, World.Need.None, World.Look.Vanish),
				("Prefab/Food/GrassZushun", Wuping.GrassZushun, 1, World.Need.None, World.Look.Vanish),
				("Prefab/Food/GrassShengjiang", Wuping.Shengjiang, 1, World.Need.Wadiqi, World.Look.Vanish),
				("Prefab/Food/GrassDigua", Wuping.Digua, 1, World.Need.Wadiqi, World.Look.Vanish),
				("Prefab/Food/GrassYunai", Wuping.YunaiFresh, 1, World.Need.Wadiqi, World.Look.Vanish),
				("Prefab/Food/HoumianbaoGen", Wuping.HoumianbaoGen, 1, World.Need.Wadiqi, World.Look.Vanish),
				("Prefab/Food/NiaoWo", Wuping.Niaodan, 2, World.Need.High, World.Look.Swap),
				("Prefab/Food/SmallHoumianbaoTree", Wuping.Houmianbao, 1, World.Need.High, World.Look.Tree),
				("Prefab/Food/FloorHoumianbao", Wuping.Houmianbao, 1, World.Need.None, World.Look.Vanish),
				("Prefab/Food/SmallYeziTree", Wuping.YeziGuoshi, 1, World.Need.High, World.Look.Tree),
				("Prefab/Food/FloorYeziGuoshi", Wuping.YeziGuoshi, 1, World.Need.None, World.Look.Vanish),
				("Prefab/Food/BeileiOutSea", Wuping.Beilei, 1, World.Need.None, World.Look.Vanish),
				("Prefab/Food/BeileiInSea", Wuping.Beilei, 2, World.Need.None, World.Look.Vanish),
				("Prefab/Food/GrassLajiao", Wuping.Lajiao, 1, World.Need.None, World.Look.Vanish),
				("Prefab/HideTask/SeaStar", Wuping.SeaStar, 1, World.Need.None, World.Look.Vanish),
			};
			foreach (var c in caiji)
				World.Add (c.path, () => World.Caiji<BaseCaijiWupi> (c.wp, c.num, c.need, c.look));
			// seagrass drifts away from a swimmer; the hidden task's water-hyacinth flowers drift and wait for the task
			World.Add ("Prefab/Food/Haicao", () => World.Caiji<BaseWaterMoveCaijiWupi> (Wuping.Haicao, 1, World.Need.None, World.Look.Vanish));
			World.Add ("Prefab/HideTask/ShuihuluHua", () => World.Caiji<HideTaskShuihuluHuaWupi> (Wuping.ShuihuluHua, 1, World.Need.None, World.Look.Vanish));

			// 地上的木头石头 floor logs and rocks to carry or break down (BaseFloorWupi), the carcass, the level's throw stones
			World.Add ("Prefab/Tree/FloorTree1", () => World.FloorThing<BaseFloorWupi> (Wuping.FloorTree, 2.4f, 1.2f));
			World.Add ("Prefab/Stone/FloorStone", () => World.FloorThing<BaseFloorWupi> (Wuping.FloorStone, 1.4f, 1.4f));
			World.Add ("Prefab/FloorAnimal/PigObj", () => World.FloorThing<BaseFloorWupi> (Wuping.PigObj, 1.6f, 1f));
			World.Add ("Prefab/Build/ThrowStone", () => World.ThrowStone ());
			foreach (string b in new[] { "BrokenStone", "BrokenJian", "BrokenZuzi" })
				World.Add ("Prefab/Build/" + b, () => World.Broken ());

			// 动物 animal homes (BaseHomeWupi with the animal as a direct child, and its den where the code has one)
			World.Add ("Prefab/Animals/FrogHome", () => World.Den (Animals.Frog, World.Frog (), (h, a) => With (h.AddComponent<FrogHome> (), d => d.frog = a)));
			World.Add ("Prefab/Animals/TuziHome", () => World.Den (Animals.Tuzi, World.Tuzi (), (h, a) => With (h.AddComponent<TuziHome> (), d => d.frog = a)));
			World.Add ("Prefab/Animals/SijiaosheHome", () => World.Den (Animals.Sijiaoshe, World.Sijiaoshe (), (h, a) => With (h.AddComponent<SijiaosheHome> (), d => d.frog = a)));
			World.Add ("Prefab/Animals/PangxieHome", () => World.Den (Animals.Pangxie, World.Pangxie (), (h, a) => With (h.AddComponent<PangxieHome> (), d => d.pangxie = a)));
			World.Add ("Prefab/Animals/YezixieHome", () => World.Den (Animals.Yezixie, World.Yezixie (), (h, a) => With (h.AddComponent<YezixieHome> (), d => d.frog = a)));
			World.Add ("Prefab/Animals/FishHome", () => World.Den (Animals.Fish, World.Fish (Wuping.FishMeatFresh, 0), null));
			World.Add ("Prefab/Animals/SeaLuyuHome", () => World.Den (Animals.Fish, World.Fish (Wuping.SeaLuyuFresh, 0), null));
			World.Add ("Prefab/Animals/NianyuHome", () => World.Den (Animals.Fish, World.Fish (Wuping.NianyuFresh, 0), null));
			World.Add ("Prefab/Animals/DalongxiaHome", () => World.Den (Animals.Dalongxia, World.Fish (Wuping.DalongxiaFresh, 2), null));
			World.Add ("Prefab/Animals/BirdHome", () => World.Den (Animals.Bird, World.Bird (), null, false));
			World.Add ("Prefab/Animals/WolfHome", () => World.Den (Animals.Wolf, World.Hunter<WolfAI> (Tags.Wolf), null));
			World.Add ("Prefab/Animals/LiegouHome", () => World.Den (Animals.Liegou, World.Hunter<LiegouAI> (Tags.Wolf), null));
			World.Add ("Prefab/Animals/DaeyuHome", () => World.Den (Animals.Daeyu, World.Hunter<DaeyuAI> (Tags.DaEyu), null));
			World.Add ("Prefab/Animals/YeyaHome", () => World.Den (Animals.Yeya, World.Yeya (), null));
			World.Add ("Prefab/HideTask/XiaolongxiaHome", () => World.Den (Animals.Xiaolongxia, World.Xiaolongxia (), null));

			// 宝箱 chest, 隐藏任务 hidden-task objects
			World.Add ("Prefab/Stone/Baoxiang", () => World.Chest ());
			World.Add ("Prefab/HideTask/HideTaskTurtleHole", () => World.TurtleHole ());
			World.Add ("Prefab/HideTask/OldMan", () => World.OldMan ());
			World.Add ("Prefab/HideTask/DogBefore", () => World.Dog ());
			World.Add ("Prefab/HideTask/WaterSignFloorStone", () => World.SignStone ());
			World.Add ("Prefab/HideTask/FeiZhoushuitang", () => World.Spring ());
			World.Add ("Prefab/HideTask/ChuanSanjiaMarooned", () => World.Pangolin (true));
			World.Add ("Prefab/HideTask/ChuanSanjiaFindThing", () => World.Pangolin (false));
			World.Add ("Prefab/HideTask/HideTaskFengmi", () => World.Hive ());

			// 陷阱 traps (Constants.traps): water traps show their catch in slots, one more than catchMax since one roll
			// can add 2; land traps show a catch by springing (trapAfter) and have no slots
			var traps = new (Wuping wp, bool inWater, int catchMax)[] {
				(Wuping.SmallWaterTrap, true, 2), (Wuping.BigWaterTrap, true, 4), (Wuping.XiaTrap, true, 3),
				(Wuping.SmallBirdTrap, false, 1), (Wuping.BigBirdTrap, false, 1), (Wuping.StoneTrap, false, 1),
				(Wuping.BigAnimalTrap, false, 1), (Wuping.YeziTrap, false, 1),
			};
			foreach (var t in traps)
				World.Add (Constants.traps [t.wp], () => World.Trap (t.wp, t.inWater, t.catchMax));
			// 容器 rain boxes (Constants.otherPuts; waterPuts name the same two prefabs)
			foreach (var b in Constants.otherPuts)
				World.Add (b.Value, () => World.RainBox (b.Key));

			// 建筑 placed buildings (Constants.builds, the BuildUtil prefab slot)
			World.Add ("Prefab/Build/Fire", () => World.Fire ());
			World.Add ("Prefab/Build/Yingdi1", () => World.Camp (BuildThing.GreenHouse, 4f, 3f));
			World.Add ("Prefab/Build/Yingdi2", () => World.Camp (BuildThing.StoneHouse, 4f, 3f));
			World.Add ("Prefab/Build/Yingdi3", () => World.Camp (BuildThing.YunshanLeafHouse, 4f, 3f));
			World.Add ("Prefab/Build/Guolvqi", () => World.Filter ());
			World.Add ("Prefab/Build/Lubiao", () => World.Signpost ());

			// 夜晚 night light and its hole in the dark; 声音 each level's background sound
			World.Add ("Prefab/Night/Point", () => Obj ("Point").AddComponent<NightPoint> ().gameObject);
			World.Add ("Prefab/Night/MaskNightLayer", () => World.NightMask ());
			for (int i = 1; i <= 4; i++) {
				int level = i;
				World.Add ("Prefab/Sound/ScenePlayBackSound" + level, () => World.SceneSound (level));
			}

			// 界面 UI items of the pack, store and chest lists, the minimap, the island map, the find list and hidden tasks
			World.Add ("Prefab/UI/HandWupingItem", () => World.HandItem ());
			World.Add ("Prefab/UI/ItemShowIcon", () => World.MapIcon ());
			World.Add ("Prefab/UI/FindWupingItem", () => World.FindItem ());
			World.Add ("Prefab/UI/DituBuildIcon", () => Picture ("DituBuildIcon", null).gameObject);
			World.Add ("Prefab/UI/HideTaskSmallItem", () => World.HideTaskRow ());
			World.Add ("Prefab/UI/FinishTaskIcon", () => World.FinishIcon ());
		}

		/// <summary>The building blocks of the world prefabs (nested, so their names stay out of the other recipes).</summary>
		static class World
		{
			internal enum Need { None, Knife, Ax, Wadiqi, High }

			/// <summary>What gathering leaves: nothing, the bush without its big leaf, or the same object with its after sprite.</summary>
			internal enum Look { Vanish, Leaf, Swap, Tree }

			static readonly int ButtonLayer = LayerMask.NameToLayer (Layers.Button);
			static readonly int TreeLayer = LayerMask.NameToLayer (Layers.Tree);
			static readonly int FloorLayer = LayerMask.NameToLayer (Layers.Floor);
			static readonly int DropLayer = LayerMask.NameToLayer (Layers.DropThing);

			internal static void Add (string path, Func<GameObject> recipe) { UnityEngine.Host.RegisterPrefab (path, recipe); }

			// ---- parts ----

			/// <summary>A box collider on the ground, x by z, spanning y -1..2 unless told otherwise.</summary>
			static BoxCollider Box (GameObject go, float x, float z, bool trigger = true, float y = 3f, float cy = 0.5f)
			{
				return With (go.AddComponent<BoxCollider> (), c => {
					c.size = new Vector3 (x, y, z);
					c.center = new Vector3 (0f, cy, 0f);
					c.isTrigger = trigger;
				});
			}

			static SphereCollider Sphere (GameObject go, float radius, bool trigger = true)
			{
				return With (go.AddComponent<SphereCollider> (), c => { c.radius = radius; c.isTrigger = trigger; });
			}

			static SpriteRenderer Art (string name, GameObject parent, bool active = true)
			{
				return Obj (name, parent, active).AddComponent<SpriteRenderer> ();
			}

			static AudioSource Audio (GameObject go, string clip)
			{
				return With (go.AddComponent<AudioSource> (), a => a.clip = Resources.Load<AudioClip> ("Sound/" + clip));
			}

			static Rigidbody Kinematic (GameObject go)
			{
				return With (go.AddComponent<Rigidbody> (), r => { r.isKinematic = true; r.useGravity = false; });
			}

			/// <summary>
			/// A container of world buttons above the object: one trigger box each on the Button layer, tapped by name
			/// (PlayerBeHidden), side by side.
			/// </summary>
			internal static GameObject Buttons (GameObject parent, string container, bool active, params string[] names)
			{
				GameObject box = Obj (container, parent, active);
				box.transform.localPosition = new Vector3 (0f, 2f, 1f);
				for (int i = 0; i < names.Length; i++) {
					GameObject b = Obj (names [i], box);
					b.layer = ButtonLayer;
					b.transform.localPosition = new Vector3 ((i - (names.Length - 1) / 2f) * 1.2f, 0f, 0f);
					With (b.AddComponent<BoxCollider> (), c => c.isTrigger = true);
					b.AddComponent<SpriteRenderer> ();
				}
				return box;
			}

			static GameObject Btn (GameObject buttons, string name) { return buttons.transform.Find (name).gameObject; }

			/// <summary>
			/// The placing preview: root/BoxInput/Cell, a trigger with a kinematic Rigidbody on the DropThing layer (the
			/// handle PlayerBeHidden drags), tinted by ChildBoxInput. Hidden until the object is being placed.
			/// </summary>
			static BoxInput Footprint (GameObject root, float x, float z)
			{
				GameObject input = Obj ("BoxInput", root, false);
				GameObject cell = Obj ("Cell", input);
				cell.tag = Tags.DropThing;
				cell.layer = DropLayer;
				cell.AddComponent<SpriteRenderer> ();
				Box (cell, x, z);
				Kinematic (cell);
				cell.AddComponent<ChildBoxInput> ();
				return input.AddComponent<BoxInput> ();
			}

			/// <summary>A solid trunk on the Tree layer that fades (TreeHidden) while it stands between the player and the camera.</summary>
			static SpriteRenderer TreeBody (GameObject root, float width)
			{
				GameObject body = Obj ("Body", root);
				body.layer = TreeLayer;
				Box (body, width, width, false, 7f, 2.5f);
				SpriteRenderer r = body.AddComponent<SpriteRenderer> ();
				With (body.AddComponent<TreeHidden> (), t => t.render = new[] { r });
				return r;
			}

			// ---- ground, water, scenery ----

			internal static GameObject Floor ()
			{
				GameObject root = Obj ("Floor");
				root.tag = Tags.Floor;
				root.layer = FloorLayer;
				Box (root, 12f, 12f, false, 1f, -0.5f);
				root.AddComponent<SpriteRenderer> ();
				root.AddComponent<BaseStayWupi> ();
				return root;
			}

			/// <summary>
			/// Water tagged Water: a solid floor (what water traps must stand on, and what keeps land things off it) and/or
			/// the trigger volume whose script tells swimmers, fish and thrown things they are in it.
			/// </summary>
			internal static GameObject Water (float x, float z, bool solid, Type enter)
			{
				GameObject root = Obj ("Water");
				WaterBody (root, x, z, solid, enter);
				root.AddComponent<BaseStayWupi> ();
				return root;
			}

			static void WaterBody (GameObject go, float x, float z, bool solid, Type enter)
			{
				go.tag = Tags.Water;
				if (solid) {
					Box (go, x, z, false, 1f, -0.5f);
					go.AddComponent<SpriteRenderer> ();
				}
				if (enter != null) {
					Box (go, x, z);
					go.AddComponent (enter);
				}
			}

			internal static GameObject WaveSound ()
			{
				GameObject root = Obj ("HailangSound");
				Audio (root, "Hailang");
				With (root.AddComponent<EnvSoundEnity> (), e => { e.minTime = 8f; e.maxTime = 20f; e.minVol = 0.4f; e.maxVol = 1f; });
				root.AddComponent<BaseStayWupi> ();
				return root;
			}

			internal static GameObject Tree ()
			{
				GameObject root = Obj ("Tree");
				TreeBody (root, 1.4f);
				root.AddComponent<BaseStayWupi> ();
				return root;
			}

			internal static GameObject Rock ()
			{
				GameObject root = Obj ("Rock");
				Box (root, 1.5f, 1.5f, false);
				root.AddComponent<SpriteRenderer> ();
				root.AddComponent<BaseStayWupi> ();
				return root;
			}

			internal static GameObject Grass ()
			{
				GameObject root = Obj ("Grass");
				Box (root, 1.6f, 1.6f);
				GameObject body = Art ("Body", root).gameObject;
				TweenRotation sway = With (body.AddComponent<TweenRotation> (), t => t.enabled = false);
				root.AddComponent<BaseMoveWupi> ().tweenRotation = sway;
				return root;
			}

			internal static GameObject WaterWeed ()
			{
				GameObject root = Obj ("WaterWeed");
				Box (root, 1.6f, 1.6f);
				Art ("Body", root);
				root.AddComponent<BaseWaterMoveWupi> ();
				return root;
			}

			// ---- gatherables, floor things, throw stone ----

			/// <summary>
			/// A gatherable: trigger, "CaijiBtn"/"LookBtn", the item and count it gives and the tool it needs. A thing that
			/// vanishes has no bigYezi, so gathering (and a gathered status on load) hides the whole object.
			/// </summary>
			internal static GameObject Caiji<T> (Wuping wp, int num, Need need, Look look) where T : BaseCaijiWupi
			{
				GameObject root = Obj (wp.ToString ());
				bool tree = look == Look.Tree;
				Box (root, tree ? 2f : 1.6f, tree ? 2f : 1.6f);
				SpriteRenderer body = tree ? TreeBody (root, 1f) : Art ("Body", root);
				Transform leaf = look == Look.Leaf ? Art ("BigYezi", root).transform : null;
				GameObject buttons = Buttons (root, "buttons", false, "CaijiBtn", "LookBtn");
				With (root.AddComponent<T> (), c => {
					c.wupingName = wp;
					c.caijiNum = num;
					c.needStoneKnife = need == Need.Knife;
					c.needStoneAx = need == Need.Ax;
					c.needWadiqi = need == Need.Wadiqi;
					c.needHighTool = need == Need.High;
					c.buttons = buttons;
					c.caijiBtn = Btn (buttons, "CaijiBtn");
					c.lookBtn = Btn (buttons, "LookBtn");
					if (look == Look.Swap || tree) {
						// before/after sprites are left to the host: distinct placeholders
						c.isBeforeAfter = true;
						c.beforeAfterSpriteRender = body;
						c.needTurnAround = false;
					} else if (leaf != null) {
						c.bigYezi = leaf;
					} else {
						UnityEngine.Host.LeaveEmpty (c, "bigYezi");
						c.needTurnAround = false;
					}
				});
				return root;
			}

			/// <summary>A thing lying on the ground that is picked up, carried, put down and broken down (tag DropThing).</summary>
			internal static GameObject FloorThing<T> (Wuping wp, float x, float z) where T : BaseFloorWupi
			{
				GameObject root = Obj (wp.ToString ());
				root.tag = Tags.DropThing;
				Box (root, x + 0.6f, z + 0.6f);
				SpriteRenderer body = Art ("Body", root);
				GameObject buttons = Buttons (root, "buttons", false, "PickBtn", "FenjieBtn", "LookBtn");
				BoxInput input = Footprint (root, x, z);
				With (root.AddComponent<T> (), f => {
					f.wupingName = wp;
					f.buttons = buttons;
					f.pickBtn = Btn (buttons, "PickBtn");
					f.fenjieBtn = Btn (buttons, "FenjieBtn");
					f.lookBtn = Btn (buttons, "LookBtn");
					f.boxInput = input;
					f.allSprites = new[] { body };
					f.pickSprite = body;
				});
				return root;
			}

			/// <summary>The stone lying in the level to pick up and throw (BaseThrowWupi, counted as gathered when taken).</summary>
			internal static GameObject ThrowStone ()
			{
				GameObject root = Obj ("ThrowStone");
				Box (root, 1.2f, 1.2f);
				SpriteRenderer body = Art ("Body", root);
				SpriteRenderer shadow = Art ("Shadow", root);
				GameObject buttons = Buttons (root, "buttons", false, "PickThrowBtn", "LookBtn");
				With (root.AddComponent<BaseThrowWupi> (), t => {
					t.throwThing = ThrowThing.ThrowStone;
					t.bodySprites = new[] { body };
					t.shadowSprite = shadow;
					t.buttons = buttons;
				});
				return root;
			}

			/// <summary>What is left of a broken stone, arrow or fork: a picture on the ground.</summary>
			internal static GameObject Broken ()
			{
				GameObject root = Obj ("Broken");
				root.AddComponent<SpriteRenderer> ();
				return root;
			}

			// ---- animals ----

			/// <summary>The parts every animal has: tag, kinematic Rigidbody, solid body, sensing trigger, pictures, voice.</summary>
			class Beast
			{
				public GameObject go;
				public Animator anim;
				public SpriteRenderer body, shadow;
				public GameObject buttons;
				public AudioSource audio;
				public CapsuleCollider capsule;
				public SphereCollider sense;
				public Rigidbody rb;
			}

			static Beast Animal (string name, string tag, float sense, bool catchable)
			{
				Beast b = new Beast ();
				b.go = Obj (name);
				b.go.tag = tag;
				b.rb = Kinematic (b.go);
				b.capsule = With (b.go.AddComponent<CapsuleCollider> (), c => {
					c.radius = 0.3f;
					c.height = 1f;
					c.center = new Vector3 (0f, 0.5f, 0f);
				});
				b.sense = Sphere (b.go, sense);
				b.body = Art ("Body", b.go);
				b.shadow = Art ("Shadow", b.go);
				b.anim = b.go.AddComponent<Animator> ();
				b.audio = Audio (b.go, name);
				if (catchable) b.buttons = Buttons (b.go, "buttons", false, "CatchBtn");
				return b;
			}

			/// <summary>
			/// A home: BaseHomeWupi on the root, the animal as a direct child (active, so its Awake runs when the home is
			/// made; BeShow then shows or hides it), the home point it comes back to, and the den script on that point
			/// with a small trigger where the code has one.
			/// </summary>
			internal static GameObject Den (Animals animal, GameObject ai, Func<GameObject, GameObject, BaseHome> den, bool homePoint = true)
			{
				GameObject root = Obj (animal + "Home");
				GameObject home = Obj ("HomePoint", root);
				ai.transform.SetParent (root.transform, false);
				BaseHome baseHome = null;
				if (den != null) {
					Sphere (home, 0.6f);
					baseHome = den (home, ai);
				}
				With (root.AddComponent<BaseHomeWupi> (), h => {
					h.animal = animal;
					h.baseAI = ai.GetComponent<BaseAI> ();
					// A bird has no home point: it perches on the level's bird points.
					if (homePoint) h.home = home.transform;
					else UnityEngine.Host.LeaveEmpty (h, "home");
					h.baseHome = baseHome;
				});
				return root;
			}

			internal static GameObject Frog ()
			{
				Beast b = Animal ("Frog", Tags.Frog, 1.5f, true);
				With (b.go.AddComponent<FrogAI> (), a => {
					a.anim = b.anim; a.spriteRenders = new[] { b.body }; a.frogShadow = b.shadow; a.buttons = b.buttons;
				});
				return b.go;
			}

			internal static GameObject Tuzi ()
			{
				Beast b = Animal ("Tuzi", Tags.Tuzi, 1.8f, true);
				With (b.go.AddComponent<TuziAI> (), a => { a.anim = b.anim; a.yujingCircle = b.sense; a.buttons = b.buttons; });
				return b.go;
			}

			internal static GameObject Sijiaoshe ()
			{
				Beast b = Animal ("Sijiaoshe", Tags.Sijiaoshe, 1.5f, true);
				With (b.go.AddComponent<SijiaosheAI> (), a => { a.anim = b.anim; a.buttons = b.buttons; });
				return b.go;
			}

			/// <summary>The crab uses the Frog tag (its den and the water volumes look for it).</summary>
			internal static GameObject Pangxie ()
			{
				Beast b = Animal ("Pangxie", Tags.Frog, 1.5f, true);
				With (b.go.AddComponent<PangxieAI> (), a => {
					a.anim = b.anim; a.spriteRenders = new[] { b.body }; a.frogShadow = b.shadow; a.buttons = b.buttons;
				});
				return b.go;
			}

			/// <summary>The coconut crab uses the Tuzi tag, as its den expects.</summary>
			internal static GameObject Yezixie ()
			{
				Beast b = Animal ("Yezixie", Tags.Tuzi, 1.5f, true);
				With (b.go.AddComponent<YezixieAI> (), a => { a.anim = b.anim; a.buttons = b.buttons; });
				return b.go;
			}

			/// <summary>A fish (FishAI: the sphere senses, the capsule is the body); the lobster's claws sway (TweenRotation).</summary>
			internal static GameObject Fish (Wuping fishType, int claws)
			{
				Beast b = Animal (fishType.ToString (), Tags.Fish, 1.5f, true);
				TweenRotation[] sway = new TweenRotation[claws];
				for (int i = 0; i < claws; i++) sway [i] = Art ("Claw" + i, b.go).gameObject.AddComponent<TweenRotation> ();
				With (b.go.AddComponent<FishAI> (), a => {
					a.fishType = fishType; a.body = new[] { b.body }; a.shadow = b.shadow; a.tweenRotations = sway; a.buttons = b.buttons;
				});
				return b.go;
			}

			internal static GameObject Bird ()
			{
				Beast b = Animal ("Bird", Tags.Bird, 3f, true);
				With (b.go.AddComponent<BirdAI> (), a => {
					a.anim = b.anim; a.birdBody = b.body.transform; a.shadowBody = b.shadow.transform; a.shadowSprite = b.shadow;
					a.birdNormalClip = Resources.Load<AudioClip> ("Sound/BirdNormal");
					a.birdHurtClip = Resources.Load<AudioClip> ("Sound/BirdHurt");
					a.buttons = b.buttons;
				});
				return b.go;
			}

			/// <summary>
			/// Wolf, hyena, crocodile: they see the player from 5 units, and their body (1.6 tall) hurts on contact while charging. A hit
			/// knocks the body back (a non-kinematic Rigidbody, held up by the ground as gravity would be, slowed by drag).
			/// </summary>
			internal static GameObject Hunter<T> (string tag) where T : BaseAI
			{
				Beast b = Animal (typeof (T).Name, tag, 5f, false);
				b.capsule.radius = 0.5f;
				b.capsule.height = 1.6f;
				b.capsule.center = new Vector3 (0f, 0.8f, 0f);
				b.rb.isKinematic = false;
				b.rb.drag = 1f;
				T ai = b.go.AddComponent<T> ();
				WolfAI w = ai as WolfAI;
				if (w != null) { w.anim = b.anim; w.rigidBody = b.rb; w.capsuleColl = b.capsule; w.audioSource = b.audio; }
				LiegouAI l = ai as LiegouAI;
				if (l != null) { l.anim = b.anim; l.rigidBody = b.rb; l.capsuleColl = b.capsule; l.audioSource = b.audio; }
				DaeyuAI d = ai as DaeyuAI;
				if (d != null) {
					d.anim = b.anim; d.rigidBody = b.rb; d.capsuleColl = b.capsule; d.audioSource = b.audio;
					d.frogShadow = b.shadow; d.spriteRenders = new[] { b.body };
				}
				return b.go;
			}

			internal static GameObject Yeya ()
			{
				Beast b = Animal ("Yeya", Tags.Yeya, 2.4f, true);
				With (b.go.AddComponent<YeyaAI> (), a => {
					a.anim = b.anim; a.body = new[] { b.body }; a.shadow = b.shadow; a.fishType = Wuping.YeyaObj; a.buttons = b.buttons;
					a.yeyaIdleClip = Resources.Load<AudioClip> ("Sound/YeyaIdle");
					a.yeyaFlyClip = Resources.Load<AudioClip> ("Sound/YeyaFly");
				});
				return b.go;
			}

			/// <summary>The hidden task's crayfish: tagged Fish for the swamp volume (it lives in level 4's swamp, never a pond).</summary>
			internal static GameObject Xiaolongxia ()
			{
				Beast b = Animal ("Xiaolongxia", Tags.Fish, 1f, false);
				With (b.go.AddComponent<HideTaskXiaolongxiaAI> (), a => {
					a.body = new[] { b.body }; a.shadow = b.shadow; a.fishType = Wuping.XiaolongxiaFresh;
				});
				return b.go;
			}

			// ---- chest and hidden tasks ----

			internal static GameObject Chest ()
			{
				GameObject root = Obj ("Baoxiang");
				Box (root, 1.6f, 1.6f);
				GameObject closed = Art ("Closed", root).gameObject;
				GameObject open = Art ("Open", root, false).gameObject;
				GameObject buttons = Buttons (root, "buttons", false, "OpenBtn");
				With (root.AddComponent<BaoxiangWupi> (), b => { b.notOpenObj = closed; b.openObj = open; b.buttons = buttons; });
				return root;
			}

			internal static GameObject TurtleHole ()
			{
				GameObject root = Obj ("TurtleHole");
				Box (root, 2f, 2f);
				Art ("Body", root);
				root.AddComponent<HideTaskTurtleHoleWupi> ().buttons = Buttons (root, "buttons", false, "LookBtn");
				return root;
			}

			/// <summary>The old man: alive, dead or buried, his dog, his two buttons (shown one at a time) and his lament.</summary>
			internal static GameObject OldMan ()
			{
				GameObject root = Obj ("OldMan");
				Box (root, 3f, 3f);
				GameObject buttons = Buttons (root, "buttons", true, "OldManWaterBtn", "OldManMaizangBtn");
				Btn (buttons, "OldManWaterBtn").SetActive (false);
				Btn (buttons, "OldManMaizangBtn").SetActive (false);
				GameObject mouse = Obj ("MousePoint", root);
				mouse.transform.localPosition = new Vector3 (0f, 0f, 1.5f);
				AudioSource voice = Audio (root, "OldMan");
				With (root.AddComponent<HideTaskOldManWupi> (), m => {
					m.manLiveObj = Art ("ManLive", root).gameObject;
					m.manDieObj = Art ("ManDie", root, false).gameObject;
					m.fenmuObj = Art ("Grave", root, false).gameObject;
					m.dogObj = Art ("Dog", root, false).gameObject;
					m.drinkWaterObj = Art ("DrinkWater", root, false).gameObject;
					m.mousePoint = mouse.transform;
					m.buttons = buttons;
					m.waterBtn = Btn (buttons, "OldManWaterBtn");
					m.maizaBtn = Btn (buttons, "OldManMaizangBtn");
					m.audioSource = voice;
				});
				return root;
			}

			/// <summary>The old man's dog: its Rigidbody goes non-kinematic while it leads, so it has no gravity here.</summary>
			internal static GameObject Dog ()
			{
				GameObject root = Obj ("Dog");
				Box (root, 2.5f, 2.5f);
				Art ("Body", root);
				Rigidbody rb = Kinematic (root);
				GameObject buttons = Buttons (root, "buttons", true, "DogWaterBtn", "DogMeatBtn", "DogBaozaBtn");
				foreach (Transform b in buttons.transform) b.gameObject.SetActive (false);
				With (root.AddComponent<HideTaskDogWupi> (), d => {
					d.anim = root.AddComponent<Animator> ();
					d.rigbody = rb;
					d.buttons = buttons;
					d.drinkWaterBtn = Btn (buttons, "DogWaterBtn");
					d.eatMeatBtn = Btn (buttons, "DogMeatBtn");
					d.baozaBtn = Btn (buttons, "DogBaozaBtn");
					d.drinkWaterObj = Art ("DrinkWater", root, false).gameObject;
					d.baozaObj = Art ("Bandage", root, false).gameObject;
				});
				return root;
			}

			/// <summary>A sign stone of the dry spring: a heavy stone to carry (never broken down), with its sign.</summary>
			internal static GameObject SignStone ()
			{
				GameObject root = FloorThing<HideTaskWaterSignStoneWupi> (Wuping.FloorStone, 1.4f, 1.4f);
				HideTaskWaterSignStoneWupi s = root.GetComponent<HideTaskWaterSignStoneWupi> ();
				s.fenjieBtn.SetActive (false);
				s.signObj = Art ("Sign", root, false).gameObject;
				return root;
			}

			/// <summary>
			/// The dry spring: a dry basin the player bumps into (starts SecretWater), the four points the sign stones go
			/// to, and the full pond (drinkable, WaterEnter) shown once the task is done.
			/// </summary>
			internal static GameObject Spring ()
			{
				GameObject root = Obj ("Spring");
				GameObject empty = Obj ("EmptyWater", root);
				Box (empty, 4f, 4f, false);
				empty.AddComponent<SpriteRenderer> ();
				empty.AddComponent<HideTaskEmptyWaterEnity> ();
				GameObject full = Obj ("FullWater", root, false);
				WaterBody (full, 6f, 6f, true, typeof (WaterEnter));
				Transform[] points = new Transform[4];
				for (int i = 0; i < 4; i++) {
					points [i] = Obj ("Point" + i, root).transform;
					points [i].localPosition = new Vector3 (i % 2 == 0 ? -5f : 5f, 0f, i < 2 ? -5f : 5f);
				}
				With (root.AddComponent<HideTaskWaterWupi> (), w => {
					w.fourPoints = points;
					w.fullWaterObj = full;
					w.emptyWaterObj = empty;
					w.waterMesh = full.AddComponent<Water2DMaterialScaler> ();
				});
				return root;
			}

			/// <summary>The pangolin, under its rock (with "HelpCsjBtn") or at the spot where it helps find a thing ("HelpFindBtn").</summary>
			internal static GameObject Pangolin (bool marooned)
			{
				GameObject root = Obj ("ChuanSanjia");
				GameObject thing = Obj (marooned ? "MaroonedStone" : "HideThing", root);
				thing.AddComponent<SpriteRenderer> ();
				if (marooned) Box (thing, 1.5f, 1.5f, false);
				GameObject animal = Obj ("ChuanSanjia", root, marooned);
				Box (animal, 2.5f, 2.5f);
				Art ("Body", animal);
				GameObject save = Buttons (animal, "saveBtn", false, marooned ? "HelpCsjBtn" : "HelpFindBtn");
				HideTaskChuansanjiaEnity entity = With (animal.AddComponent<HideTaskChuansanjiaEnity> (), e => {
					e.anim = animal.AddComponent<Animator> ();
					e.saveBtn = save;
				});
				if (marooned)
					entity.maroonedWupi = With (root.AddComponent<HideTaskChuansanjiaMaroonedWupi> (), m => { m.maroonedStone = thing; m.chuanSanjia = animal; });
				else
					entity.findThingWupi = With (root.AddComponent<HideTaskChuansanjiaFindThingWupi> (), f => { f.hideThing = thing; f.chuanSanjia = animal; });
				return root;
			}

			/// <summary>The hive (honey to collect) and, 4 units east, the stone the flowers are put on; the bees fly between.</summary>
			internal static GameObject Hive ()
			{
				GameObject root = Obj ("Fengmi");
				GameObject hive = Obj ("Fengcao", root);
				Box (hive, 2f, 2f);
				Art ("Body", hive);
				HideTaskFengcaoEnity fengcao = With (hive.AddComponent<HideTaskFengcaoEnity> (), f => {
					f.fengmiObj = Art ("Honey", hive, false).gameObject;
					f.buttons = Buttons (hive, "buttons", false, "FengmiCaijiBtn");
				});
				GameObject stone = Obj ("FengmiStone", root);
				stone.transform.localPosition = new Vector3 (4f, 0f, -2f);
				Box (stone, 2f, 2f);
				Art ("Body", stone);
				HideTaskFengmiStoneEnity flowers = With (stone.AddComponent<HideTaskFengmiStoneEnity> (), s => {
					s.flowObjs = Art ("Flowers", stone, false).gameObject;
					s.buttons = Buttons (stone, "buttons", false, "FengmiLookBtn", "FengmiPutHuaBtn");
				});
				GameObject bees = Art ("Bees", root, false).gameObject;
				With (root.AddComponent<HideTaskFengmiWupi> (), w => {
					w.fengcao = fengcao; w.fengmiStone = flowers; w.mifengObj = bees;
				});
				flowers.fengmiWupi = root.GetComponent<HideTaskFengmiWupi> ();
				return root;
			}

			// ---- placed by the player: traps, boxes, buildings ----

			internal static GameObject Trap (Wuping wp, bool inWater, int catchMax)
			{
				GameObject root = Obj (wp.ToString ());
				Box (root, 1.6f, 1.6f);
				SpriteRenderer shadow = Art ("Shadow", root);
				SpriteRenderer before = Art ("Before", root);
				SpriteRenderer after = Art ("After", root, false);
				SpriteRenderer broken = Art ("Broken", root, false);
				SpriteRenderer[] slots = new SpriteRenderer[inWater ? catchMax + 1 : 0];
				for (int i = 0; i < slots.Length; i++) slots [i] = Art ("Catch" + i, root, false);
				GameObject buttons = Buttons (root, "buttons", false, "LookTrapBtn", "GiveUpTrapBtn");
				GameObject brokenButtons = Buttons (root, "brokenButtons", false, "BrokenTrapBtn");
				BoxInput input = Footprint (root, 1f, 1f);
				With (root.AddComponent<BaseTrapWupi> (), t => {
					t.trapType = wp;
					t.inWater = inWater;
					t.catchMax = catchMax;
					t.allSprites = new[] { before, after, broken };
					t.shadowSprite = shadow;
					t.trapBefore = before.gameObject;
					t.trapAfter = after.gameObject;
					t.trapBroken = broken.gameObject;
					t.catchInWupings = slots;
					t.boxInput = input;
					t.buttons = buttons;
					t.giveUpBtn = Btn (buttons, "GiveUpTrapBtn");
					t.brokenBtn = brokenButtons;
				});
				return root;
			}

			internal static GameObject RainBox (Wuping wp)
			{
				GameObject root = Obj (wp.ToString ());
				Box (root, 1.2f, 1.2f);
				SpriteRenderer empty = Art ("Empty", root);
				SpriteRenderer full = Art ("Full", root, false);
				GameObject buttons = Buttons (root, "buttons", false, "GetBoxBtn");
				BoxInput input = Footprint (root, 0.8f, 0.8f);
				With (root.AddComponent<BaseBoxWupi> (), b => {
					b.boxType = wp;
					b.allSprites = new[] { empty, full };
					b.boxBefore = empty.gameObject;
					b.boxAfter = full.gameObject;
					b.boxInput = input;
					b.buttons = buttons;
				});
				return root;
			}

			/// <summary>
			/// A camp shelter w by d: parts that fade in one by one while it is built, the store pile, the meat rack, the two
			/// ends of the bed, "SleepBtn"/"StoreBtn", the camp ring (YingdiCicleEnity, a direct child) and, on the Tree
			/// layer, a TreeHidden so the player shows through it.
			/// </summary>
			internal static GameObject Camp (BuildThing bt, float w, float d)
			{
				GameObject root = Obj (bt.ToString ());
				root.layer = TreeLayer;
				Box (root, w + 0.5f, d + 0.5f);
				SpriteRenderer[] parts = { Art ("Frame", root), Art ("Wall", root), Art ("Roof", root) };
				With (root.AddComponent<TreeHidden> (), t => t.render = parts);
				GameObject ring = Obj ("Circle", root);
				Sphere (ring, Mathf.Max (w, d) / 2f + 3f);
				ring.AddComponent<YingdiCicleEnity> ();
				GameObject left = Obj ("SleepLeft", root);
				left.transform.localPosition = new Vector3 (-w / 2f + 0.5f, 0f, 0f);
				GameObject right = Obj ("SleepRight", root);
				right.transform.localPosition = new Vector3 (w / 2f - 0.5f, 0f, 0f);
				HomeMeatEnity[] meats = new HomeMeatEnity[3];
				for (int i = 0; i < meats.Length; i++) {
					SpriteRenderer meat = Art ("Meat" + i, root, false);
					meats [i] = With (meat.gameObject.AddComponent<HomeMeatEnity> (), m => m.meatSprite = meat);
				}
				GameObject buttons = Buttons (root, "buttons", false, "SleepBtn", "StoreBtn");
				BoxInput input = Footprint (root, w, d);
				With (root.AddComponent<BaseYingdiWupi> (), y => {
					y.buildThing = bt;
					y.allSprites = parts;
					y.storeObj = Art ("Store", root, false).gameObject;
					y.sleepPointLeft = left.transform;
					y.sleepPointRight = right.transform;
					y.homeMeats = meats;
					y.boxInput = input;
					y.buttons = buttons;
				});
				return root;
			}

			/// <summary>
			/// The campfire: its crackle, the flame group (big/middle/small, with the guiding particles) shown once built, the
			/// ashes, the shelter, the dish cooking on it, the fire ring (FireCicleEnity, a direct child), "GetFireBtn",
			/// "BigFireBtn" and "UpdateFireBtn", and "ReGetFireBtn" for a dead sheltered fire.
			/// </summary>
			internal static GameObject Fire ()
			{
				GameObject root = Obj ("Fire");
				Box (root, 2.5f, 2.5f);
				Audio (root, "Fire");
				SpriteRenderer wood = Art ("Wood", root);
				GameObject flames = Obj ("Flames", root, false);
				GameObject ashes = Art ("Ashes", root, false).gameObject;
				GameObject ring = Obj ("Circle", root);
				Sphere (ring, 3f);
				FireCicleEnity circle = ring.AddComponent<FireCicleEnity> ();
				GameObject sit = Obj ("SitPoint", root);
				sit.transform.localPosition = new Vector3 (-1.5f, 0f, 0f);
				GameObject buttons = Buttons (root, "buttons", false, "GetFireBtn", "BigFireBtn", "UpdateFireBtn");
				GameObject other = Buttons (root, "otherButtons", false, "ReGetFireBtn");
				BoxInput input = Footprint (root, 1.5f, 1.5f);
				With (root.AddComponent<FireWupi> (), f => {
					f.buildThing = BuildThing.Fire;
					f.allSprites = new[] { wood };
					f.fireObj = flames;
					f.fireBigObj = Art ("Big", flames).gameObject;
					f.fireMidObj = Art ("Middle", flames, false).gameObject;
					f.fireSmallObj = Art ("Small", flames, false).gameObject;
					f.fireParticle = Obj ("Particle", flames).AddComponent<EllipsoidParticleEmitter> ();
					f.fireNoObj = ashes;
					f.fireHidden = Art ("Shelter", root, false).gameObject;
					f.cookThingObj = Art ("CookThing", root, false).transform;
					f.fireCicleEnity = circle;
					f.sitPoint = sit.transform;
					f.boxInput = input;
					f.buttons = buttons;
					f.addWoodBtn = Btn (buttons, "BigFireBtn");
					f.hideFireBtn = Btn (buttons, "UpdateFireBtn");
					f.otherButtons = other;
				});
				return root;
			}

			/// <summary>The water filter: whole or worn out, its fire while filtering, "HuishouGuolvqiBtn" once worn out.</summary>
			internal static GameObject Filter ()
			{
				GameObject root = Obj ("Guolvqi");
				Box (root, 2f, 2f);
				SpriteRenderer whole = Art ("Normal", root);
				SpriteRenderer worn = Art ("Broken", root, false);
				GameObject buttons = Buttons (root, "buttons", false, "HuishouGuolvqiBtn");
				BoxInput input = Footprint (root, 1f, 1f);
				With (root.AddComponent<GuolvqiWupi> (), g => {
					g.buildThing = BuildThing.Guolvqi;
					g.allSprites = new[] { whole, worn };
					g.normalObj = whole.gameObject;
					g.brokenObj = worn.gameObject;
					g.fireObj = Art ("Fire", root, false).gameObject;
					g.boxInput = input;
					g.buttons = buttons;
				});
				return root;
			}

			internal static GameObject Signpost ()
			{
				GameObject root = Obj ("Lubiao");
				Box (root, 1.6f, 1.6f);
				SpriteRenderer post = Art ("Post", root);
				GameObject buttons = Buttons (root, "buttons", false, "HuishouLubiaoBtn");
				BoxInput input = Footprint (root, 0.6f, 0.6f);
				With (root.AddComponent<LubiaoWupi> (), l => {
					l.buildThing = BuildThing.Lubiao;
					l.allSprites = new[] { post };
					l.boxInput = input;
					l.buttons = buttons;
				});
				return root;
			}

			// ---- night, sound ----

			internal static GameObject NightMask ()
			{
				GameObject root = Obj ("MaskNightLayer");
				GameObject mask = Obj ("Mask", root);
				mask.AddComponent<SpriteRenderer> ();
				mask.AddComponent<FogOfWarAlphaPositioner> ();
				return root;
			}

			internal static GameObject SceneSound (int level)
			{
				GameObject root = Obj ("ScenePlayBackSound");
				Audio (root, "Scene" + level);
				With (root.AddComponent<ScenePlayBackSound> (), s => {
					s.audioClips = new AudioClip[3];
					for (int i = 0; i < 3; i++) s.audioClips [i] = Resources.Load<AudioClip> ("Sound/Scene" + level + "_" + i);
				});
				return root;
			}

			// ---- UI ----

			/// <summary>A slot of the pack, store and chest lists: background (its button calls SelectThis), name, count, icon, food badges.</summary>
			internal static GameObject HandItem ()
			{
				GameObject item = Ui ("HandWupingItem");
				item.AddComponent<Image> ();
				With (item.AddComponent<HandWupingItem> (), h => {
					h.itemHeader = Picture ("Icon", item);
					h.itemName = Label ("Name", item, "");
					h.itemNum = Label ("Num", item, "");
					h.addShiwuObj = Badge ("Food", item, out h.addShiwuNum);
					h.addWaterObj = Badge ("Water", item, out h.addWaterNum);
					h.addHealthObj = Badge ("Health", item, out h.addHealthNum);
				});
				return item;
			}

			internal static GameObject MapIcon ()
			{
				GameObject icon = Ui ("ItemShowIcon");
				With (icon.AddComponent<ItemShowIcon> (), i => {
					i.iconImage = Picture ("Icon", icon);
					i.distanceText = Label ("Distance", icon, "");
				});
				return icon;
			}

			/// <summary>A row of the "where is it" list: icon and name; its button calls LookAd.</summary>
			internal static GameObject FindItem ()
			{
				GameObject item = Ui ("FindWupingItem");
				item.AddComponent<Image> ();
				With (item.AddComponent<FindWupingItem> (), f => {
					f.icon = Picture ("Icon", item);
					f.tip = Label ("Tip", item, "");
				});
				return item;
			}

			/// <summary>A hidden task in progress: icon and step text; its button calls ShowBigBoard.</summary>
			internal static GameObject HideTaskRow ()
			{
				GameObject item = Ui ("HideTaskSmallItem");
				item.AddComponent<Image> ();
				With (item.AddComponent<HideTaskSmallItem> (), s => {
					s.taskImage = Picture ("Icon", item);
					s.contentText = Label ("Content", item, "");
				});
				return item;
			}

			/// <summary>A finished hidden task's icon; its button calls ShowHideTaskFinishTip.</summary>
			internal static GameObject FinishIcon ()
			{
				GameObject item = Ui ("FinishTaskIcon");
				item.AddComponent<Image> ();
				item.AddComponent<FinishHideTaskIcon> ().icon = Picture ("Icon", item);
				return item;
			}
		}
	}
}
