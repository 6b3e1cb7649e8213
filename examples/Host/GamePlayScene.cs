/*
 * Builds the in-level scene in code. Player makes the player object, Level puts in place the
 * camera, the canvas and every level manager, and GamePlay adds the pause menu to the canvas that
 * Level returns. Most managers are an object named after their script, with the script's fields
 * pointing at children made here; the bars, tabs and player come from the small helpers below.
 * Order matters: the player exists before the camera follows it, and the menu, pack, task and
 * throwing builders run last, after the canvas children they look up by name.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameHost
{
	public static partial class Recipes
	{
		/// <summary>GamePlay (levels 1-4): the level's scene with its pause menu.</summary>
		static void GamePlay ()
		{
			// PauseMenu needs Level's canvas, so Level must run first.
			PauseMenu (Level ());
		}

		/// <summary>
		/// The level's scene, which TrainPlay shares: the main camera (DayManager, CameraMove), the player, and every
		/// manager the level's scripts reach through instance, on a canvas (returned). The ground is the x/z plane; the
		/// camera looks down on it. Fields left null are given child objects (see UnityEngine.Host); what needs more is
		/// set here.
		/// </summary>
		static GameObject Level ()
		{
			// Built first because CameraMove below is given its transform.
			GameObject player = Player ();

			GameObject cam = MainCamera ();
			// Ten units up and pitched 90 degrees about x, the camera faces straight down the y
			// axis onto the ground plane.
			cam.transform.position = new Vector3 (0f, 10f, 0f);
			cam.transform.rotation = Quaternion.Euler (90f, 0f, 0f);
			// The night overlay is a SpriteRenderer on a child of the camera, so it moves with the
			// view; DayManager is given only that renderer.
			cam.AddComponent<DayManager> ().backSprite = Obj ("NightOverlay", cam).AddComponent<SpriteRenderer> ();
			cam.AddComponent<CameraMove> ().player = player.transform;

			GameObject canvas = Ui ("Canvas");
			// Each listed script gets a canvas child named after its type, such as BuildManager.
			// BuildMenu later finds BuildManager and ActionManager by these names, so renaming
			// either type breaks that lookup.
			foreach (System.Type t in new[] { typeof (PlaceManager), typeof (ActionManager), 				typeof (BuildManager), typeof (FireManager),
				typeof (HideTaskManager), typeof (ThrowManager), typeof (LookImageFollowManager),
				typeof (LookDetailNewManager), typeof (PointTipNewManager), typeof (DeyeTalkManager),
				typeof (AddGoldLuoboManager), typeof (BaoxiangManager), typeof (WeatherManager), typeof (MoveControl),
				typeof (OnShootStayPressed) })
				Ui (t.Name, canvas).AddComponent (t);

			// The Pack list is hidden and holds a second PackNum label and the item grid. The
			// first PackNum and the three tabs sit on the manager object, outside the list.
			GameObject hand = Ui ("HandWupingManager", canvas);
			hand.AddComponent<AudioSource> ();
			With (hand.AddComponent<HandWupingManager> (), h => {
				h.wupingNumText = Label ("PackNum", hand, "");
				h.handWupingList = Ui ("Pack", hand, false);
				h.wupingNumText2 = Label ("PackNum", h.handWupingList, "");
				h.gridParent = Ui ("Grid", h.handWupingList).transform;
				h.lookShiwuBtn = Tab ("FoodTab", hand);
				h.lookTrapBtn = Tab ("TrapTab", hand);
				h.lookOtherBtn = Tab ("OtherTab", hand);
			});

			// BuildMenu finds this object by the name StoreWupingManager and adds a Close label to
			// its Store list.
			GameObject store = Ui ("StoreWupingManager", canvas);
			With (store.AddComponent<StoreWupingManager> (), st => {
				st.storeWupingList = Ui ("Store", store, false);
				st.storeNumText = Label ("StoreNum", st.storeWupingList, "");
				st.gridParent = Ui ("Grid", st.storeWupingList).transform;
				st.lookShiwuBtn = Tab ("FoodTab", store);
				st.lookTrapBtn = Tab ("TrapTab", store);
				st.lookOtherBtn = Tab ("OtherTab", store);
			});

			GameObject where = Ui ("LookWhereManager", canvas);
			With (where.AddComponent<LookWhereManager> (), w => {
				w.tipBox = Ui ("WhereTip", where, false);
				w.itemParent = Ui ("Items", w.tipBox).transform;
			});

			GameObject lookImage = Ui ("LookImageManager", canvas);
			With (lookImage.AddComponent<LookImageManager> (), l => {
				l.iconHeightImage = (RectTransform)Picture ("Icon", lookImage).transform;
				l.dangerTypeImage = Picture ("Danger", lookImage);
			});

			GameObject health = Ui ("HealthManager", canvas);
			With (health.AddComponent<HealthManager> (), h => {
				h.dayNumText = Label ("DayNum", health, "");
				h.leftTimeText = Label ("LeftTime", health, "");
				// The four bars are made in the order food, water, stamina, health, each with its
				// own TiliNumShow.
				h.shiwuTineng = StatBar ("Food", health);
				h.waterTineng = StatBar ("Water", health);
				h.tiliTineng = StatBar ("Stamina", health);
				h.healthTineng = StatBar ("Health", health);
				h.badStatusObj = Label ("BadStatus", health, "!", false).gameObject;
			});

			GameObject change = Ui ("TinengChangeManager", canvas);
			With (change.AddComponent<TinengChangeManager> (), m => {
				// Four hidden change items, Change0 to Change3, each keeping its own RectTransform
				// and number label.
				m.items = new TinengChangeItem[4];
				for (int i = 0; i < m.items.Length; i++) {
					GameObject item = Ui ("Change" + i, change, false);
					m.items [i] = With (item.AddComponent<TinengChangeItem> (), c => {
						c.rect = (RectTransform)item.transform;
						c.numText = Label ("Num", item, "");
					});
				}
			});

			GameObject map = Ui ("MapManager", canvas);
			((RectTransform)map.transform).sizeDelta = new Vector2 (200f, 200f);
			map.AddComponent<MapManager> ();

			GameObject ad = Ui ("LookAdTipManager", canvas);
			With (ad.AddComponent<LookAdTipManager> (), a => {
				// The tip box and every button in it start hidden. Each price label sits in its
				// buy or can-not-buy button, and the wait text sits in the no-video one.
				a.tipBox = Ui ("AdTip", ad, false);
				a.tipText = Label ("Text", a.tipBox, "");
				a.canBuyBtn = Ui ("Buy", a.tipBox, false);
				a.goldNumText = Label ("Price", a.canBuyBtn, "");
				a.canNotBuyBtn = Ui ("CanNotBuy", a.tipBox, false);
				a.goldNumText2 = Label ("Price", a.canNotBuyBtn, "");
				a.canLookAdBtn = Label ("Video", a.tipBox, "▶", false).gameObject;
				a.canNotLookAdBtn = Ui ("NoVideo", a.tipBox, false);
				a.adText = Label ("Wait", a.canNotLookAdBtn, "");
			});

			GameObject ditu = Ui ("DituManager", canvas);
			With (ditu.AddComponent<DituManager> (), d => {
				d.dituMengban = Ui ("DituMengban", ditu, false);
				d.ditu = (RectTransform)Picture ("Ditu", d.dituMengban).transform;
				d.dituBtnNum = Label ("BtnNum", ditu, "");
			});

			GameObject gm = Ui ("GMManager", canvas);
			With (gm.AddComponent<GMManager> (), g => {
				// The tip background is made inside the lambda but parented to the GM object. The
				// three danger icons start hidden.
				GameObject back = Picture ("TipBack", gm, false).gameObject;
				g.backRect = (RectTransform)back.transform;
				g.backImage = back.GetComponent<Image> ();
				g.text = Label ("Text", back, "");
				g.foodDangerIcon = Label ("FoodDanger", gm, "food!", false).gameObject;
				g.waterDangerIcon = Label ("WaterDanger", gm, "water!", false).gameObject;
				g.healthDangerIcon = Label ("HealthDanger", gm, "health!", false).gameObject;
			});

			GameObject blood = Ui ("BloodManager", canvas);
			With (blood.AddComponent<BloodManager> (), b => {
				// The four blood images share one hidden container, which BloodManager keeps as
				// bloodObjs.
				b.bloodObjs = Ui ("Bloods", blood, false);
				b.bloods = new Image[4];
				for (int i = 0; i < 4; i++) b.bloods [i] = Picture ("Blood" + i, b.bloodObjs);
			});

			GameObject look = Ui ("LookTextManager", canvas);
			look.AddComponent<LookTextManager> ().textShow = (RectTransform)Label ("Text", look, "").transform;

			GameObject tools = Ui ("ToolDefaultManager", canvas);
			With (tools.AddComponent<ToolDefaultManager> (), t => {
				// Each default tool is a child with its own script. Its English name label is
				// added once all four fields are set.
				t.knife = Ui ("StoneKnife", tools).AddComponent<ToolDefaultStoneKnife> ();
				t.ax = Ui ("StoneAx", tools).AddComponent<ToolDefaultStoneAx> ();
				t.wadiqi = Ui ("Wadiqi", tools).AddComponent<ToolDefaultWadiqi> ();
				t.highTool = Ui ("HighTool", tools).AddComponent<ToolDefaultHigh> ();
				Label ("Name", t.knife.gameObject, "Stone knife");
				Label ("Name", t.ax.gameObject, "Stone axe");
				Label ("Name", t.wadiqi.gameObject, "Wooden hoe");
				Label ("Name", t.highTool.gameObject, "Bamboo pole");
			});

			GameObject slots = Ui ("ToolManager", canvas);
			With (slots.AddComponent<ToolManager> (), t => {
				// With returns the component it was given, so each slot field receives the script
				// after its text label has been attached.
				t.toolHuoba = With (Ui ("ToolHuoba", slots).AddComponent<ToolHuoba> (), s => s.timeText = Label ("Time", s.gameObject, ""));
				t.toolStone = With (Ui ("ToolStone", slots).AddComponent<ToolStone> (), s => s.numText = Label ("Num", s.gameObject, ""));
				t.toolZuzi = With (Ui ("ToolZuzi", slots).AddComponent<ToolZuzi> (), s => s.numText = Label ("Num", s.gameObject, ""));
				t.toolGong = With (Ui ("ToolGong", slots).AddComponent<ToolGong> (), s => s.numText = Label ("Num", s.gameObject, ""));
			});

			// false marks this as the in-level shop. The builders from here on run after the
			// manager objects exist; BuildMenu looks up BuildManager, ActionManager and
			// StoreWupingManager on this canvas.
			RechargePanel (canvas, false);
			PackAndChest (canvas, player);
			BuildMenu (canvas);
			TasksAndMessages (canvas);
			Throwing (player, canvas);
			return canvas;
		}

		/// <summary>The level's pause menu and game-over screen (ExitManager).</summary>
		static void PauseMenu (GameObject canvas)
		{
			GameObject exit = Ui ("ExitManager", canvas);
			// The pause menu and the game-over screen both start hidden under the one ExitManager.
			// Each of the four pause buttons has a grayed twin that also starts hidden.
			With (exit.AddComponent<ExitManager> (), e => {
				e.allObj = Ui ("PauseMenu", exit, false);
				e.dayText = Label ("Day", e.allObj, "");
				e.sceneTitle = Label ("SceneTitle", e.allObj, "");
				e.iconSprite = Picture ("SceneIcon", e.allObj);
				e.resumeBtnObj = Label ("Resume", e.allObj, "Resume").gameObject;
				e.saveBtnObj = Label ("Save", e.allObj, "Save").gameObject;
				e.saveAndBackBtnObj = Label ("SaveAndQuit", e.allObj, "Save and quit").gameObject;
				e.backBtnObj = Label ("Menu", e.allObj, "Menu").gameObject;
				e.resumeGrayBtnObj = Label ("ResumeGray", e.allObj, "(Resume)", false).gameObject;
				e.saveGrayBtnObj = Label ("SaveGray", e.allObj, "(Save)", false).gameObject;
				e.saveAndBackGrayBtnObj = Label ("SaveAndQuitGray", e.allObj, "(Save and quit)", false).gameObject;
				e.backGrayBtnObj = Label ("MenuGray", e.allObj, "(Menu)", false).gameObject;
				e.gameOverObj = Ui ("GameOver", exit, false);
				e.gameOverDayText = Label ("Day", e.gameOverObj, "");
				e.whyDieText = Label ("WhyDie", e.gameOverObj, "");
			});
		}

		/// <summary>A pack or store tab: an image with a label; outside its list, which ListItems reaches while still hidden.</summary>
		static GameObject Tab (string name, GameObject parent)
		{
			GameObject tab = Picture (name, parent).gameObject;
			Label ("Text", tab, "");
			return tab;
		}

		static TiliNumShow StatBar (string name, GameObject parent)
		{
			// The bar image is fixed at 80 by 14, and the number label is its sibling, not its
			// child.
			GameObject bar = Ui (name, parent);
			return With (bar.AddComponent<TiliNumShow> (), t => {
				t.showNum = Label ("Num", bar, "");
				t.rect = (RectTransform)Picture ("Bar", bar).transform;
				t.rect.sizeDelta = new Vector2 (80f, 14f);
			});
		}

		/// <summary>The player: one object tagged Player with its scripts, a solid collider and a kinematic Rigidbody.</summary>
		static GameObject Player ()
		{
			GameObject p = Obj ("Player");
			// Unity throws when the assigned tag is not defined in the project's tag list.
			p.tag = Tags.Player;
			foreach (System.Type t in new[] { typeof (AudioSource), typeof (Animator), typeof (LineRenderer), typeof (PeopleSound),
				typeof (PeopleActionTail), typeof (PlayerBeHidden) })
				p.AddComponent (t);
			// The box is 0.6 wide and deep and 1.6 tall, centred on the object's origin.
			With (p.AddComponent<BoxCollider> (), c => c.size = new Vector3 (0.6f, 1.6f, 0.6f));
			// Unity sends collision and trigger messages only when one side has a Rigidbody.
			// Kinematic with gravity off keeps the physics engine from moving the player.
			With (p.AddComponent<Rigidbody> (), r => { r.isKinematic = true; r.useGravity = false; });
			With (p.AddComponent<PeoplePlayer> (), pp => {
				pp.mousePoint = Obj ("MousePoint", p).transform;
				// As children, both points move with the player: the mouse point sits 2 units
				// above its origin, the head point 1.8.
				pp.mousePoint.localPosition = new Vector3 (0f, 2f, 0f);
				pp.headTopPoint = Obj ("HeadTopPoint", p).transform;
				pp.headTopPoint.localPosition = new Vector3 (0f, 1.8f, 0f);
				// the bow and fork sounds and the hunters' calls each have their own AudioSource, so the player's sounds do not cut them
				GameObject tool = Obj ("ToolSound", p);
				tool.AddComponent<AudioSource> ();
				pp.toolSound = tool.AddComponent<ToolSound> ();
				GameObject calls = Obj ("Other2DSound", p);
				calls.AddComponent<AudioSource> ();
				pp.other2DSound = calls.AddComponent<Other2DSound> ();
			});
			return p;
		}
	}
}
