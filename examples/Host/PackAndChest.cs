using UnityEngine;
using UnityEngine.UI;

namespace GameHost
{
	public static partial class Recipes
	{
		/// <summary>
		/// The rest of GamePlay's pack, store and chest: the pack's use buttons and the store list's buttons (each a
		/// label with a short caption, hidden until its manager shows it; its onClick is the manager's method of the
		/// same name, e.g. eatBtn → HandWupingManager.GoToEat), the chest panel with its four slots (SelectThis) and
		/// its close caption (BaoxiangManager.CloseBaoxiang), and the pond's drink button on the player
		/// ("WaterBtn", tapped in the world like the other buttons; PeoplePlayer shows it while in a pond).
		/// </summary>
		static void PackAndChest (GameObject canvas, GameObject player)
		{
			HandWupingManager hand = canvas.transform.Find ("HandWupingManager").GetComponent<HandWupingManager> ();
			GameObject pack = hand.handWupingList;
			hand.closeBtn = Caption ("CloseBtn", pack, "Close");
			hand.storeAllBtn = Caption ("StoreAllBtn", pack, "Store all");
			hand.storeBtn = Caption ("StoreBtn", pack, "Store");
			hand.dropBtn = Caption ("DropBtn", pack, "Drop");
			hand.eatBtn = Caption ("EatBtn", pack, "Eat");
			hand.needFireBtn = Caption ("CookBtn", pack, "Cook");
			hand.killBtn = Caption ("KillBtn", pack, "Kill");
			hand.openBtn = Caption ("OpenBtn", pack, "Open");
			hand.putBtn = Caption ("PutBtn", pack, "Set trap");
			hand.putOtherBtn = Caption ("PutOtherBtn", pack, "Set down");
			hand.putWaterBtn = Caption ("PutWaterBtn", pack, "Fill");
			hand.drinkWaterBtn = Caption ("DrinkWaterBtn", pack, "Drink");
			hand.dropWaterBtn = Caption ("DropWaterBtn", pack, "Pour out");
			hand.guolvWaterBtn = Caption ("GuolvWaterBtn", pack, "Filter");

			StoreWupingManager store = canvas.transform.Find ("StoreWupingManager").GetComponent<StoreWupingManager> ();
			store.dropBtn = Caption ("DropBtn", store.storeWupingList, "Drop");
			store.getBtn = Caption ("GetBtn", store.storeWupingList, "Take");

			// 宝箱 the chest's loot: four pack slots that hand their item over (isBaoxiang)
			BaoxiangManager chest = canvas.transform.Find ("BaoxiangManager").GetComponent<BaoxiangManager> ();
			chest.totalObj = Ui ("Baoxiang", chest.gameObject, false);
			chest.items = new HandWupingItem[4];
			for (int i = 0; i < chest.items.Length; i++) {
				GameObject slot = World.HandItem ();
				slot.name = "BaoxiangItem" + i;
				slot.transform.SetParent (chest.totalObj.transform, false);
				chest.items [i] = With (slot.GetComponent<HandWupingItem> (), h => h.isBaoxiang = true);
			}
			Caption ("CloseBtn", chest.totalObj, "Close").SetActive (true);

			// Below the player on screen, clear of the buttons of things around (they sit above their thing).
			GameObject buttons = World.Buttons (player, "buttons", true, "WaterBtn");
			buttons.transform.localPosition = new Vector3 (0f, 2f, -1.2f);
			player.GetComponent<PeoplePlayer> ().waterBtn = buttons.transform.Find ("WaterBtn").gameObject;
		}

		/// <summary>A button shown by its manager: a hidden label.</summary>
		static GameObject Caption (string name, GameObject parent, string text)
		{
			return Label (name, parent, text, false).gameObject;
		}
	}
}
