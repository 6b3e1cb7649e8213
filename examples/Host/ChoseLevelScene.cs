/*
 * Builds the level-select and loading scenes in code. Each method creates named UI objects under a
 * canvas, adds the scene's script to a host object and fills that script's fields with the
 * children it needs. ChoseLevel drives the rest: it calls Tile once per level and calls the panel
 * builders, and each returned component goes straight into a SelectManager field. GuidePanel is
 * the shared base of every guide panel and sets its three common fields by reflection. The item
 * builders make the rows of the scrolling guides, and Loading builds the separate loading screen.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameHost
{
	public static partial class Recipes
	{
		/// <summary>
		/// ChoseLevel: the header, a tile for each level 0-4, the nine panels and the hint banner. Panels that look up
		/// children before they show themselves (trap and task guides) sit in the mask, which SelectManager shows first;
		/// the others start hidden. The settings content sits in the mask too, hidden until its panel shows it.
		/// </summary>
		static void ChoseLevel ()
		{
			MainCamera ();
			GameObject canvas = Ui ("Canvas");
			// Passing false makes the mask hidden at start, and every panel parented to it below
			// stays invisible with it until the mask itself is activated.
			GameObject mengban = Ui ("Mengban", canvas, false);

			// The gold and task counters are kept as locals because SelectManager receives their
			// RectTransforms, not their Text components, further down.
			GameObject header = Ui ("Header", canvas);
			GameObject goldRect = Ui ("GoldNumRect", header);
			Text goldNum = Label ("GoldNum", goldRect, "0");
			GameObject goldImage = Picture ("GoldImage", header).gameObject;
			GameObject taskRect = Ui ("TaskNumRect", header);
			GameObject taskBox = Ui ("TaskNumBox", taskRect);
			Text taskNum = Label ("TaskNum", taskBox, "0");

			GameObject levels = Ui ("Levels", canvas);
			// Tiles are indexed by level, so tiles[i].level equals i; for i = 3 the tile object is
			// named Level3.
			SceneItem[] tiles = new SceneItem[5];
			for (int i = 0; i < tiles.Length; i++) tiles [i] = Tile (levels, i);

			GameObject tip = Ui ("ChoseTip", canvas);
			// The banner's AudioSource is given the clip found in Resources at Sound/Gold;
			// Resources.Load returns null when no such asset exists, leaving the source with no
			// clip.
			With (tip.AddComponent<AudioSource> (), a => a.clip = Resources.Load<AudioClip> ("Sound/Gold"));
			GameObject tipBack = Picture ("TipBack", tip, false).gameObject;
			With (tip.AddComponent<ChoseTipManager> (), t => {
				t.backRect = (RectTransform)tipBack.transform;
				t.backImage = tipBack.GetComponent<Image> ();
				t.text = Label ("TipText", tipBack, "");
			});

			// ToGameManager gets no fields here; its object only has to exist on the canvas.
			Ui ("ToGame", canvas).AddComponent<ToGameManager> ();

			GameObject manager = Ui ("SelectManager", canvas);
			// SelectManager's object gets a plain AudioSource with no clip assigned here.
			manager.AddComponent<AudioSource> ();
			With (manager.AddComponent<SelectManager> (), s => {
				// Each cast requires the object to carry a RectTransform, as UI objects under a
				// canvas do. The gold and task text fields take the label's transform, not its
				// Text.
				s.goldNumText = (RectTransform)goldNum.transform;
				s.goldNumRect = (RectTransform)goldRect.transform;
				s.goldImageRect = (RectTransform)goldImage.transform;
				s.taskNumRect = (RectTransform)taskRect.transform;
				s.taskNumBoxRect = (RectTransform)taskBox.transform;
				s.taskNumText = (RectTransform)taskNum.transform;
				s.mengBanObj = mengban;
				// An empty array rather than null, as in every panel below, so code that loops
				// over langTexts sees zero entries.
				s.langTexts = new LangTextCls[0];
				s.sceneItems = tiles;
				// The trap and task guides go under the mask and are switched on themselves. The
				// other guides go on the canvas and stay hidden, as GuidePanel made them.
				s.trapIndex = TrapPanel (mengban);
				s.catchIndex = CatchPanel (canvas);
				s.toolIndex = GuidePanel<IndexTool> ("ToolIndex", canvas);
				s.foodIndex = GuidePanel<IndexFood> ("FoodIndex", canvas);
				s.tinengIndex = GuidePanel<IndexTineng> ("TinengIndex", canvas);
				s.taskIndex = With (GuidePanel<IndexTask> ("TaskIndex", mengban), p => p.gameObject.SetActive (true));
				// SettingsPanel builds its content active inside the mask. Turning it off here
				// keeps it from appearing whenever the mask is shown for the trap or task guide.
				s.settingsIndex = With (SettingsPanel (canvas, mengban, false), p => p.settingContent.SetActive (false));
				s.sceneDetailIndex = DetailPanel (canvas);
				// isInHome is true for the level-select shop; Level passes false for the in-game
				// one.
				s.rechargeIndex = RechargePanel (canvas, true);
			});
		}

		/// <summary>
		/// Builds one level tile. The lock, new and not-open marks and the price box start hidden,
		/// and the title, day and price texts start empty. The carrot label sits inside the price
		/// box, so it shows only with it.
		/// </summary>
		static SceneItem Tile (GameObject parent, int level)
		{
			GameObject tile = Ui ("Level" + level, parent);
			GameObject dayBox = Ui ("DayNum", tile, false);
			GameObject canOpen = Ui ("CanBuy", tile, false);
			Label ("Gold", canOpen, "🥕");
			return With (tile.AddComponent<SceneItem> (), t => {
				t.level = level;
				t.textTitle = Label ("Title", tile, "");
				// The Image goes on the tile object itself, not on a child, so the scene picture
				// is the tile's own background.
				t.sceneImage = tile.AddComponent<Image> ();
				t.dayText = Label ("Day", dayBox, "");
				t.dayNumObj = dayBox;
				t.lockObj = Label ("Lock", tile, "🔒", false).gameObject;
				t.newObj = Label ("New", tile, "NEW", false).gameObject;
				t.notOpenObj = Label ("NotOpen", tile, "✗", false).gameObject;
				t.canOpenObj = canOpen;
				t.buyGoldText = Label ("Price", canOpen, "");
			});
		}

		/// <summary>A guide panel with a scrolling grid; it starts hidden and shows itself when opened.</summary>
		static T GuidePanel<T> (string name, GameObject parent) where T : BaseIndex
		{
			// Only the panel is hidden; the scroll view and grid inside it are active, so they
			// appear as soon as the panel does.
			GameObject panel = Ui (name, parent, false);
			GameObject scroll = Ui ("Scroll", panel);
			// The ScrollRect is added bare: no content or viewport is assigned to it here.
			scroll.AddComponent<ScrollRect> ();
			GameObject grid = Ui ("Grid", scroll);
			T index = panel.AddComponent<T> ();
			// T is constrained only to BaseIndex, so each T must declare public instance fields
			// named grid, scroRect and langTexts. GetField finds only public fields and returns
			// null otherwise, and SetValue on that null then throws.
			typeof (T).GetField ("grid").SetValue (index, grid.transform);
			typeof (T).GetField ("scroRect").SetValue (index, scroll.GetComponent<ScrollRect> ());
			typeof (T).GetField ("langTexts").SetValue (index, new LangTextCls[0]);
			return index;
		}

		static IndexTrap TrapPanel (GameObject mengban)
		{
			// GuidePanel builds it hidden, and it is switched on here because its parent is the
			// hidden mask; the panel becomes visible when the mask does.
			IndexTrap trap = GuidePanel<IndexTrap> ("TrapIndex", mengban);
			trap.gameObject.SetActive (true);
			trap.endTip = Label ("EndTip", trap.gameObject, "");
			return trap;
		}

		static IndexCatch CatchPanel (GameObject parent)
		{
			// Two hidden content areas are added. The intro label goes into the first. The grid
			// that GuidePanel made under Scroll moves into the second, and false keeps its local
			// position and scale rather than its world ones.
			IndexCatch c = GuidePanel<IndexCatch> ("CatchIndex", parent);
			GameObject panel = c.gameObject;
			c.contentObj1 = Ui ("Content1", panel, false);
			c.contentObj2 = Ui ("Content2", panel, false);
			c.grid.SetParent (c.contentObj2.transform, false);
			Label ("Intro", c.contentObj1, "");
			// The two menu images stay directly under the panel, outside either content area.
			c.menuObj1 = Picture ("Menu1", panel);
			c.menuObj2 = Picture ("Menu2", panel);
			c.endTip = Label ("EndTip", panel, "");
			return c;
		}

		static IndexSettingsManager SettingsPanel (GameObject canvas, GameObject mengban, bool isInHome)
		{
			// The settings object goes on the canvas and its content goes in the mask. Home finds
			// LanguageContent inside this content by name, so that name must stay.
			GameObject settingObj = Ui ("Setting", canvas);
			GameObject content = Ui ("SettingContent", mengban);
			GameObject langRow = Ui ("LanguageContent", content);
			Ui ("MiddleLine", content);
			GameObject finishRow = Ui ("AutoSaveFinishTask", content);
			GameObject nightRow = Ui ("AutoSaveOverNight", content);
			GameObject finishRight = Ui ("Right", finishRow);
			GameObject nightRight = Ui ("Right", nightRow);
			// Each autosave row has a Right child holding a tick, and the manager is given the
			// Right object, not the tick.
			Label ("Tick", finishRight, "✓");
			Label ("Tick", nightRight, "✓");
			return With (settingObj.AddComponent<IndexSettingsManager> (), s => {
				s.isInHome = isInHome;
				s.settingContent = content;
				// The three language buttons are added in row order Chinese, ChineseFt, English.
				// Each is an image with its caption in a Text child, made by LangButton.
				s.langCnObj = LangButton ("Chinese", langRow, "简体中文");
				s.langCnFantiObj = LangButton ("ChineseFt", langRow, "繁體中文");
				s.langEnObj = LangButton ("English", langRow, "English");
				s.autoSaveFinishTaskRightObj = finishRight;
				s.autoSaveOverNightRightObj = nightRight;
				s.autoSaveBackFinishTaskImage = finishRow.AddComponent<Image> ();
				s.autoSaveBackOverNightImage = nightRow.AddComponent<Image> ();
				s.autoSaveBackFinishTaskText = Label ("Label", finishRow, "Autosave when a task is finished");
				s.autoSaveBackOverNightText = Label ("Label", nightRow, "Autosave overnight");
				s.langTexts = new LangTextCls[0];
			});
		}

		static GameObject LangButton (string name, GameObject row, string text)
		{
			GameObject b = Picture (name, row).gameObject;
			Label ("Text", b, text);
			return b;
		}

		/// <summary>
		/// The panel is hidden. Inside it, the two hidden-task boxes and the reward box are active,
		/// while the reset board and all four ticks start hidden.
		/// </summary>
		static IndexSceneDetail DetailPanel (GameObject parent)
		{
			GameObject panel = Ui ("SceneDetail", parent, false);
			GameObject hide1 = Ui ("HideTask1", panel);
			GameObject hide2 = Ui ("HideTask2", panel);
			GameObject jiangli = Ui ("Perfect", panel);
			GameObject reset = Ui ("ResetBoard", panel, false);
			Label ("Confirm", reset, "?");
			return With (panel.AddComponent<IndexSceneDetail> (), d => {
				d.sceneIcon = Picture ("Icon", panel);
				d.sceneTitle = Label ("Title", panel, "");
				d.dayTitle = Label ("BestDay", panel, "");
				d.sceneContent = Label ("Description", panel, "");
				d.mainTaskContent = Label ("MainTask", panel, "");
				d.mainTaskGou = Label ("MainTaskTick", panel, "✓", false).gameObject;
				d.hideIcon1 = Picture ("Icon", hide1);
				d.hideTitle1 = Label ("Title", hide1, "");
				d.hideGou1 = Label ("Tick", hide1, "✓", false).gameObject;
				// box1 and box2 are the same objects that hold the icon and title, passed on as
				// RectTransforms.
				d.box1 = (RectTransform)hide1.transform;
				d.hideIcon2 = Picture ("Icon", hide2);
				d.hideTitle2 = Label ("Title", hide2, "");
				d.hideGou2 = Label ("Tick", hide2, "✓", false).gameObject;
				d.box2 = (RectTransform)hide2.transform;
				d.jiangliText = Label ("Reward", jiangli, "");
				d.perfectGou = Label ("Tick", jiangli, "✓", false).gameObject;
				d.jiangliBox = (RectTransform)jiangli.transform;
				d.resetBoard = reset;
				d.langTexts = new LangTextCls[0];
			});
		}

		/// <summary>The shop: five offers (the code keeps one, the video offer), the gold total and the first-reward note.</summary>
		static IndexRechargeManager RechargePanel (GameObject parent, bool isInHome)
		{
			// The shop object is active on its parent, while its offer content starts hidden.
			GameObject shop = Ui ("Recharge", parent);
			GameObject content = Ui ("RechargeContent", shop, false);
			Label ("Title", content, "");
			for (int i = 0; i < 5; i++) {
				// Offer objects follow the duplicate-naming pattern: i = 0 gives RechargeItem, and
				// i = 3 gives RechargeItem (3).
				GameObject item = Ui (i == 0 ? "RechargeItem" : "RechargeItem (" + i + ")", content);
				Label ("Num", item, "");
				Label ("Price", item, "");
			}
			GameObject goldRect = Ui ("GoldNumRect", content);
			GameObject first = Ui ("FirstBlood", shop);
			Label ("Text", first, "");
			With (shop.AddComponent<PurchaseManager> (), p => p.productIds = new string[] { "gold_10" });
			return With (shop.AddComponent<IndexRechargeManager> (), r => {
				r.isInHome = isInHome;
				r.rechargeContent = content;
				r.goldNumRect = (RectTransform)goldRect.transform;
				// goldNum is the label's RectTransform, parented to the gold box created just
				// above.
				r.goldNum = (RectTransform)Label ("GoldNum", goldRect, "").transform;
				r.firstBloodObj = first;
				// The Back object is created hidden and is only handed to the manager.
				r.singleBack = Ui ("Back", shop, false);
				r.langTexts = new LangTextCls[0];
			});
		}

		// ---- guide items (Resources prefabs) ----

		static GameObject TrapItem ()
		{
			// Each guide item is made without a parent, as the canvas is, and its script fields
			// point at its own children.
			GameObject item = Ui ("IndexTrapItem");
			With (item.AddComponent<IndexTrapItem> (), t => {
				t.trapIcon = Picture ("Icon", item);
				t.trapName = Label ("Name", item, "");
				// Six animal slots, Animal0 to Animal5, each with an empty name label; the loop
				// bound and the array length must match.
				t.trapAnims = new GameObject[6];
				for (int i = 0; i < 6; i++) {
					GameObject a = Picture ("Animal" + i, item).gameObject;
					Label ("Name", a, "");
					t.trapAnims [i] = a;
				}
			});
			return item;
		}

		static GameObject CatchItem ()
		{
			GameObject item = Ui ("IndexCatchItem");
			With (item.AddComponent<IndexCatchItem> (), c => {
				c.catchIcon = Picture ("Icon", item);
				c.catchName = Label ("Name", item, "");
				// The four flags all start hidden and are stored in the order bait, food bait,
				// trap, lure.
				c.catchEnable = new GameObject[] {
					Label ("Bait", item, "bait ✓", false).gameObject, Label ("FoodBait", item, "food bait ✓", false).gameObject,
					Label ("Trap", item, "trap ✓", false).gameObject, Label ("Lure", item, "lure ✓", false).gameObject };
			});
			return item;
		}

		static GameObject FoodItem ()
		{
			GameObject item = Ui ("IndexFoodItem");
			With (item.AddComponent<IndexFoodItem> (), f => {
				f.foodIcon = Picture ("Icon", item);
				f.foodName = Label ("Name", item, "");
				// Three hidden flags, stored in the order meat, fruit/veg, carbohydrate.
				f.foodEnable = new GameObject[] {
					Label ("Meat", item, "meat ✓", false).gameObject, Label ("FruitVeg", item, "fruit/veg ✓", false).gameObject,
					Label ("Carbohydrate", item, "carbohydrate ✓", false).gameObject };
			});
			return item;
		}

		static GameObject ToolItem ()
		{
			GameObject item = Ui ("IndexToolItem");
			With (item.AddComponent<IndexToolItem> (), t => {
				t.toolIcon = Picture ("Icon", item);
				t.toolName = Label ("Name", item, "");
				t.toolInfo = Label ("Info", item, "");
			});
			return item;
		}

		static GameObject TinengItem ()
		{
			GameObject item = Ui ("IndexTinengItem");
			With (item.AddComponent<IndexTinengItem> (), t => {
				t.tinengIcon = Picture ("Icon", item);
				t.tinengName = Label ("Name", item, "");
				t.tinengInfo = Label ("Info", item, "");
			});
			return item;
		}

		static GameObject TaskItem ()
		{
			GameObject item = Ui ("IndexTaskItem");
			// TaskCard fills the Task child, and its result becomes the item's big card.
			GameObject big = Ui ("Task", item);
			With (item.AddComponent<IndexTaskItem> (), t => {
				t.sceneIcon = Picture ("SceneIcon", item);
				t.finishTime = Label ("FinishTime", item, "");
				t.bigItem = TaskCard (big, true);
			});
			return item;
		}

		/// <summary>Loading: the level's tip, title, day and map, and the animated "Loading" text.</summary>
		static void Loading ()
		{
			// Loading builds its own camera and canvas, as ChoseLevel does. Its manager sits on a
			// different child from the LoadingEnity that holds the screen's fields.
			MainCamera ();
			GameObject canvas = Ui ("Canvas");
			Ui ("LoadingManager", canvas).AddComponent<LoadingManager> ();
			GameObject dayBox = Ui ("DayBox", canvas);
			GameObject entity = Ui ("Loading", canvas);
			// The icon, title, loading and tip texts sit directly on the canvas. Only the day
			// label is inside DayBox, which is also the sole entry of hideTrainObj. The training
			// image and the map start hidden.
			With (entity.AddComponent<LoadingEnity> (), l => {
				l.sceneIcon = Picture ("SceneIcon", canvas);
				l.sceneTitle = Label ("SceneTitle", canvas, "");
				l.dayNum = Label ("Day", dayBox, "");
				l.hideTrainObj = new GameObject[] { dayBox };
				l.trainingObj = Picture ("Training", canvas, false).gameObject;
				l.diTuImage = Picture ("Map", canvas, false);
				l.loadingText = Label ("LoadingText", canvas, "");
				l.tipText = Label ("Tip", canvas, "");
				l.langTexts = new LangTextCls[0];
			});
		}
	}
}
