using UnityEngine;
using UnityEngine.UI;

namespace GameHost
{
	public static partial class Recipes
	{
		/// <summary>
		/// GamePlay's tasks, hidden tasks and messages: the task board, the hidden-task tracker and its detail board, and
		/// the message items (speech and icon bubbles, the gained/spent/needed popup, the flying icon, the pulsing
		/// pointer, the gold radish counter). The managers that the scene's list made on the canvas get their parts here.
		/// </summary>
		static void TasksAndMessages (GameObject canvas)
		{
			TaskBoard (canvas);
			// the price the player cannot pay is a button to the recharge panel (OpenBuyGoldLuobo)
			Label ("RechargeHint", Part<LookAdTipManager> (canvas).canNotBuyBtn, "Recharge");
			HideTaskTracker (Part<HideTaskManager> (canvas));
			MessageItems (canvas);
		}

		static T Part<T> (GameObject canvas) where T : Component
		{
			return canvas.transform.Find (typeof (T).Name).GetComponent<T> ();
		}

		/// <summary>
		/// The task board: three small cards (a tap opens the board, ShowTaskBig) and the countdown with the new-task
		/// button (LookAdTipManager.OpenNewTaskTip) while a slot is free; the big board behind a mask with the three
		/// big cards, its own countdown and a close button (HideTaskBig).
		/// </summary>
		static void TaskBoard (GameObject canvas)
		{
			GameObject task = Ui ("TaskManager", canvas);
			With (task.AddComponent<TaskManager> (), t => {
				GameObject small = Ui ("TaskSmall", task);
				t.smallItems = new TaskSmallItem[3];
				for (int i = 0; i < t.smallItems.Length; i++) {
					Image back = Picture ("SmallTask" + i, small, false);
					t.smallItems [i] = With (back.gameObject.AddComponent<TaskSmallItem> (), s => {
						s.backRect = (RectTransform)back.transform;
						s.backImage = back;
						s.actionImage = Picture ("Action", back.gameObject);
						s.wpImage = Picture ("Thing", back.gameObject);
						s.weatherImage = Picture ("Weather", back.gameObject);
						s.numText = Label ("Num", back.gameObject, "");
					});
				}
				Text smallTime, bigTime;
				t.smallTimeRect = TaskTimer (small, out smallTime);
				t.mengbanBoard = Picture ("TaskMengban", task, false).gameObject;
				t.bigBorad = Ui ("TaskBoard", task, false);
				Label ("Close", t.bigBorad, "×");
				t.bigBackRect = (RectTransform)Picture ("Back", t.bigBorad).transform;
				t.bigItems = new TaskBigItem[3];
				for (int i = 0; i < t.bigItems.Length; i++)
					t.bigItems [i] = TaskCard (Picture ("BigTask" + i, t.bigBackRect.gameObject, false).gameObject, false);
				t.bigTimeRect = TaskTimer (t.bigBorad, out bigTime);
				t.timeTexts = new[] { smallTime, bigTime };
			});
		}

		/// <summary>The countdown to the next task, with the button that asks for one now.</summary>
		static GameObject TaskTimer (GameObject parent, out Text time)
		{
			GameObject rect = Ui ("NewTask", parent, false);
			time = Label ("Time", rect, "");
			Label ("Button", rect, "+");
			return rect;
		}

		/// <summary>
		/// A big task card (the board's, or the task history's with isHomeIndex): action and thing icons, weather,
		/// count, text, reward badges, five stars; on the board also "wait for save" and the swap button (ChangeTaskNow).
		/// </summary>
		static TaskBigItem TaskCard (GameObject card, bool homeIndex)
		{
			return With (card.AddComponent<TaskBigItem> (), b => {
				b.isHomeIndex = homeIndex;
				b.backImage = card.GetComponent<Image> () ?? card.AddComponent<Image> ();
				b.actionImage = Picture ("Action", card);
				b.wpImage = Picture ("Thing", card);
				b.weatherImage = Picture ("Weather", card);
				b.numText = Label ("Num", card, "");
				b.introText = Label ("Intro", card, "");
				b.goldObj = Badge ("GoldReward", card, out _);
				b.shiwuObj = Badge ("FoodReward", card, out _);
				b.waterObj = Badge ("WaterReward", card, out _);
				b.tiliObj = Badge ("StaminaReward", card, out _);
				b.healthObj = Badge ("HealthReward", card, out _);
				b.stars = new GameObject[5];
				for (int i = 0; i < 5; i++) b.stars [i] = Label ("Star" + i, card, "★", false).gameObject;
				if (homeIndex) return;
				b.waitSaveBtn = Ui ("WaitSave", card, false);
				b.waitSaveText = Label ("Text", b.waitSaveBtn, "");
				b.lookAdsBtn = Label ("Swap", card, "⇄", false).gameObject;
			});
		}

		/// <summary>
		/// The hidden-task tracker: its rows are laid out on the manager itself, finished tasks' icons beside them, and
		/// the detail board (title, icon, text, close button HideBigBoard) opens over the level.
		/// </summary>
		static void HideTaskTracker (HideTaskManager h)
		{
			GameObject go = h.gameObject;
			h.finishParent = Ui ("FinishedHideTasks", go, false).transform;
			h.bigBoard = Ui ("HideTaskBoard", go, false);
			h.bigBoradBack = (RectTransform)Picture ("Back", h.bigBoard).transform;
			h.bigTaskIcon = Picture ("Icon", h.bigBoard);
			h.bigTaskTitle = Label ("Title", h.bigBoard, "");
			h.bigBoardTextBack = (RectTransform)Picture ("TextBack", h.bigBoard).transform;
			h.bigTaskContent = Label ("Content", h.bigBoardTextBack.gameObject, "");
			Label ("Close", h.bigBoard, "×");
		}

		/// <summary>
		/// The message items. Backs and icons fade in and hide as a whole (the icon bubble's danger badge is one of its
		/// backs, so a later badged message shows it again); the flying icon heads for the toolbar slots and the pack
		/// button; the pointer and the radish counter start hidden.
		/// </summary>
		static void MessageItems (GameObject canvas)
		{
			LookTextManager text = Part<LookTextManager> (canvas);
			Image textBack = Picture ("Back", text.gameObject, false);
			text.backImages = new[] { textBack };
			text.backHeightImage = (RectTransform)textBack.transform;
			text.textShow.gameObject.SetActive (false);

			LookImageManager image = Part<LookImageManager> (canvas);
			Image imageBack = Picture ("Back", image.gameObject, false);
			image.backImages = new[] { imageBack, image.iconHeightImage.GetComponent<Image> (), image.dangerTypeImage };
			image.backHeightImage = (RectTransform)imageBack.transform;
			foreach (Image i in image.backImages) i.gameObject.SetActive (false);

			GameObject detail = Part<LookDetailNewManager> (canvas).gameObject;
			With (detail.GetComponent<LookDetailNewManager> (), d => {
				Image back = Picture ("Back", detail, false);
				d.backImages = new[] { back };
				d.heightImage = (RectTransform)back.transform;
				d.talkWupingItems = new TalkShowWupingItem[4];
				for (int i = 0; i < d.talkWupingItems.Length; i++) {
					GameObject row = Ui ("Row" + i, detail, false);
					d.talkWupingItems [i] = With (row.AddComponent<TalkShowWupingItem> (), r => {
						r.typeIcon = Picture ("Sign", row);
						r.icon = Picture ("Icon", row);
						r.numText = Label ("Num", row, "");
						// the alarm's parent is the "where to find" button (LookAd)
						r.loseAlarmIcon = Picture ("Alarm", Ui ("WhereToFind", row, false));
					});
				}
			});

			With (Part<LookImageFollowManager> (canvas), f => {
				f.icon = Picture ("FlyingIcon", f.gameObject, false);
				f.rect = (RectTransform)f.icon.transform;
				f.toolDefaultRect = (RectTransform)Part<ToolDefaultManager> (canvas).transform;
				f.toolUseRect = (RectTransform)Part<ToolManager> (canvas).transform;
				f.packageRect = (RectTransform)Part<HandWupingManager> (canvas).transform;
			});

			With (Part<PointTipNewManager> (canvas), p => {
				p.image = Picture ("Pointer", p.gameObject);
				p.rect = (RectTransform)p.image.transform;
			});

			With (Part<AddGoldLuoboManager> (canvas), a => {
				a.content = (RectTransform)Ui ("GoldRadish", a.gameObject, false).transform;
				a.luoboIcon = Picture ("Icon", a.content.gameObject);
				a.numText = Label ("Num", a.content.gameObject, "");
			});
		}
	}
}
