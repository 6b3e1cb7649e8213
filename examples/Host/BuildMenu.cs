using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace GameHost
{
	public static partial class Recipes
	{
		/// <summary>
		/// The recipe ids of each build-menu list (BuildUtil.GetBuildEnity), grouped by tens as the ids are: 1 buildings
		/// (the tutorial's Green Shack), 2 tools, 3 traps (the tutorial's small fishing trap), 4 rope and containers,
		/// 5 dishes (level 3's lobster dishes 64/65 open it by themselves).
		/// </summary>
		static readonly int[][] buildLists = {
			new[] { 0, 1, 2, 3, 4, 8, 9 },
			new[] { 10, 11, 12, 13, 14, 15, 16 },
			new[] { 20, 21, 22, 23, 24, 25, 26, 27 },
			new[] { 31, 32, 33, 34 },
			new[] { 50, 51, 52, 53, 54, 55, 99, 56, 57, 58, 59, 60, 61, 62, 63, 64, 65, 66, 67, 68, 69, 70, 71 },
		};

		/// <summary>
		/// GamePlay's build menu (BuildManager: the category menu, one row per recipe with its material row, the
		/// recipe detail), the action buttons (ActionManager, with the material rows of the two torch buttons), the
		/// camp store's close button, each with an English caption.
		/// </summary>
		static void BuildMenu (GameObject canvas)
		{
			GameObject menu = canvas.transform.Find ("BuildManager").gameObject;
			Label ("MenuBtn", menu, "Make");
			With (menu.GetComponent<BuildManager> (), b => {
				b.mengban = Ui ("Mengban", menu, false);
				b.boxMune = Ui ("Categories", menu, false);
				string[] names = { "Buildings", "Tools", "Traps", "Rope and containers", "Cooking" };
				b.boxImages = new Image[names.Length];
				for (int i = 0; i < names.Length; i++) {
					b.boxImages [i] = Picture ("Box" + (i + 1), b.boxMune);
					Label ("Label", b.boxImages [i].gameObject, names [i]);
				}
				b.hideBoxBtn = Label ("HideBox", menu, "Close list", false).gameObject;
				GameObject[] lists = new GameObject[buildLists.Length];
				List<NeedCailiaoEnity> rows = new List<NeedCailiaoEnity> ();
				for (int i = 0; i < lists.Length; i++) {
					lists [i] = Ui ("Box" + (i + 1) + "List", menu, false);
					foreach (int id in buildLists [i]) {
						// the row's button calls ShowBuildDetail(id); its material row sits two levels below it
						BuildEnity be = BuildUtil.GetBuildEnity (id);
						GameObject row = Picture ("Build" + id, lists [i]).gameObject;
						Label ("Name", row, BuildUtil.GetBuildName (be.buildThing));
						NeedCailiaoEnity need = Needs (Ui ("Panel", row), be.needCailiao, be.needStoneKnife, be.needFire);
						need.buildId = id;
						need.images = new[] { row.GetComponent<Image> () };
						rows.Add (need);
						if (id == 64) b.dalongxiRect = (RectTransform)row.transform;
					}
				}
				b.box1List = lists [0];
				b.box2List = lists [1];
				b.box3List = lists [2];
				b.box4List = lists [3];
				b.box5List = lists [4];
				b.needEnitys = rows.ToArray ();

				b.buildDetail = Ui ("Detail", menu, false);
				b.buildHeader = Picture ("Icon", b.buildDetail);
				b.buildName = Label ("Name", b.buildDetail, "");
				b.buildIntro = Label ("Intro", b.buildDetail, "");
				b.cailiaoItems = new CailiaoItem[4];
				for (int i = 0; i < b.cailiaoItems.Length; i++) {
					GameObject item = Picture ("Material" + i, b.buildDetail, false).gameObject;
					b.cailiaoItems [i] = With (item.AddComponent<CailiaoItem> (), c => {
						c.cailiaoImage = Picture ("Icon", item);
						c.cailiaoNum = Label ("Num", item, "");
					});
				}
				// slot order is the stat id order: 0 food, 1 water, 2 stamina
				string[] stats = { "Food", "Water", "Stamina" };
				b.tinengItems = new TinengItem[stats.Length];
				for (int i = 0; i < stats.Length; i++) {
					GameObject item = Ui (stats [i], b.buildDetail, false);
					b.tinengItems [i] = With (item.AddComponent<TinengItem> (), t => {
						t.tinengImage = Picture ("Icon", item);
						t.tinengNum = Label ("Num", item, "");
					});
				}
				b.needStoneKnife = Label ("NeedTool", b.buildDetail, "Needs (pictured):", false).gameObject;
				b.needStoneKnifeImage = Picture ("Icon", b.needStoneKnife);
				Label ("Build", b.buildDetail, "Make it");
				Label ("Missing", b.buildDetail, "What is missing?");
				Label ("Close", b.buildDetail, "Close");
			});

			GameObject act = canvas.transform.Find ("ActionManager").gameObject;
			With (act.GetComponent<ActionManager> (), a => {
				a.dropBtn = Label ("Drop", act, "Put down", false).gameObject;
				a.dropNotBtn = Label ("DropNot", act, "Keep carrying", false).gameObject;
				a.dropOkBtn = Label ("DropOk", act, "Put it here", false).gameObject;
				a.buildNotBtn = Label ("BuildNot", act, "Cancel", false).gameObject;
				a.buildOkBtn = Label ("BuildOk", act, "Build here", false).gameObject;
				a.throwBtn = Label ("Throw", act, "Throw", false).gameObject;
				a.buildFireBtn = Label ("BuildFire", act, "Light a campfire", false).gameObject;
				a.resetHuobaBtn = Label ("ResetHuoba", act, "Feed the torch", false).gameObject;
				a.fastPlayBtn = Label ("FastPlay", act, "Skip the night", false).gameObject;
				a.fastPlayCancelBtn = Label ("FastPlayCancel", act, "Not now", false).gameObject;
				// the torch buttons' materials: a campfire from the torch (recipe -1), and wood for the torch (ToolHuoba)
				NeedCailiaoEnity fire = Needs (a.buildFireBtn, BuildUtil.GetBuildEnity (-1).needCailiao, false, false);
				fire.buildId = -1;
				NeedCailiaoEnity wood = Needs (a.resetHuobaBtn, new Dictionary<Wuping, int> { { Wuping.FireWood, 1 }, { Wuping.Shuzhi, 1 } }, false, false);
				fire.images = new[] { Picture ("Icon", a.buildFireBtn) };
				wood.images = new[] { Picture ("Icon", a.resetHuobaBtn) };
				a.needCailiaos = new[] { fire, wood };
			});

			StoreWupingManager store = canvas.transform.Find ("StoreWupingManager").GetComponent<StoreWupingManager> ();
			Label ("Close", store.storeWupingList, "Close");
		}

		/// <summary>A material row (NeedCailiaoEnity): one slot per material, its fill showing how much of it is held.</summary>
		static NeedCailiaoEnity Needs (GameObject parent, Dictionary<Wuping, int> need, bool knife, bool fire)
		{
			GameObject row = Ui ("Needs", parent);
			List<NeedCailiaoChildEnity> slots = new List<NeedCailiaoChildEnity> ();
			foreach (KeyValuePair<Wuping, int> m in need) {
				Image back = Picture (m.Key.ToString (), row);
				slots.Add (With (back.gameObject.AddComponent<NeedCailiaoChildEnity> (), c => {
					c.needWpType = m.Key;
					c.needWpNum = m.Value;
					c.iconBackShadow = back;
					c.iconShadowImage = Picture ("Icon", back.gameObject);
				}));
			}
			return With (row.AddComponent<NeedCailiaoEnity> (), n => {
				n.cailiaos = slots.ToArray ();
				n.needKnife = knife;
				n.needFire = fire;
				if (knife || fire) {
					n.knifeBackImage = Picture ("Tool", row);
					n.knifeIconImage = Picture ("Icon", n.knifeBackImage.gameObject);
				}
			});
		}
	}
}
