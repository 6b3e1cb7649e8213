/*
 * Tracks how far the player has got in each hidden task of the current level. It shows a small
 * progress item for each task in progress, a finish icon for each completed task, and a detail
 * board on request. Awake loads saved stages from SQLite and rebuilds those items. SetTaskToEnd
 * moves a stage forward and updates its item, and SetFinishHideTask swaps an item for a finish
 * icon. SaveHideTasks writes the stages back, and the tutorial level turns the public methods into
 * no-ops.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Purchasing;

/**
 * 隐藏组件的任务管理器
 * 记录任务指针，控制大小显示任务
 */
public class HideTaskManager : MonoBehaviour {
	private Transform smallParent;
	public Transform finishParent;

	public static HideTaskManager instance;

	public GameObject bigBoard;
	public Text bigTaskContent;
	public Text bigTaskTitle;
	public Image bigTaskIcon;
	public RectTransform bigBoardTextBack;
	public RectTransform bigBoradBack;

	//已经开始的任务和当前任务的关卡数
	private bool hasShowBig = false;
	private HideTask hasShowTask;
	private int hasShowEnd;

	//当前隐藏组件的所有任务以及关口
	public Dictionary<HideTask, int> hideTaskEnd = new Dictionary<HideTask, int>();

	//保存所有当前显示的Item
	private Dictionary<HideTask, HideTaskSmallItem> hideTaskItems = new Dictionary<HideTask, HideTaskSmallItem>();

	//方位树叶控制
	public HideTaskWaterWupi waterSignPoint;
	//作用方位树叶石头集合,树叶位置信息
	public Dictionary<string, HideTaskWaterSignStoneWupi> waterSignStones = new Dictionary<string, HideTaskWaterSignStoneWupi>();

	//隐藏方位树叶显示
	public void CheckTheWaterSignStatus() {
		if(waterSignPoint != null) {
			int effectCount = 0;
			for(int i=0; i<waterSignPoint.fourPoints.Length; i++) {
				Vector3 findPoint = waterSignPoint.fourPoints[i].position;
				foreach (KeyValuePair<string, HideTaskWaterSignStoneWupi> entry in waterSignStones) {
					if(Vector3.Distance(entry.Value.transform.position, findPoint) < 0.3f) {
						entry.Value.SetSignEnable();
						effectCount++;
						break;
					}
				}
			}
			if(instance.GetTaskEnd(HideTask.SecretWater) > 1) {
				return;
			}
			if(effectCount >= 4) {
				waterSignPoint.FinishTheTask();
			}
		}
	}

	void Awake() {
		//唯一实例化
		if (instance == null) {
			instance = this;
		}

		// Small progress items are created as children of this object.
		smallParent = transform;

		//教学模式下不显示任务
		if (GameData.gameLevel == 0) {
			return;
		}
		//检测当前脚本存在于指定场景
		if (!Constants.sceneInfoMap.ContainsKey(GameData.gameLevel)) {
			return;
		}
		//记录当前场景的所有任务以及进度（数据库查询）
		HideTask[] tasks = null;
		// Scenes with no hide-task list pass null to the database query.
		if (Constants.sceneHideTaskMap.ContainsKey(GameData.gameLevel)) {
			tasks = Constants.sceneHideTaskMap[GameData.gameLevel];
		}
		hideTaskEnd = SqliteUtil.ListMyHideTasks(tasks);
		foreach(KeyValuePair<HideTask,int> entry in hideTaskEnd) {
			//初始化任务关联状态
			StartCoroutine(InitHideTask(entry.Key, entry.Value));
			//根据任务进度显示Item组件
			if(entry.Value > 0) {
				if(HideTaskContants.hideTaskEnd.ContainsKey(entry.Key) 
				   && entry.Value >= HideTaskContants.hideTaskEnd[entry.Key]) {
					//已完成的任务关联
					SetFinishHideTask(entry.Key, true);
				} else {
					//往下执行任务
					SetTaskToEnd(entry.Key, entry.Value);
				}
			}
		}
	}

	void Start() {
	}
	
	//隐藏任务初始化关联状态，狗、转盘
	private IEnumerator InitHideTask(HideTask hide, int end) {
		yield return new WaitForSeconds(2f);
		if(HideTask.HelpOldMan.Equals(hide)) {
			//狗子追击提示
			if(end == 6) {
				GameObject dog = PrefabUtil.ProducePrefab("Prefab/HideTask/DogBefore");
		        dog.transform.position = PeoplePlayer.instance.transform.position + new Vector3(1f, 0, 0);
		        dog.GetComponent<HideTaskDogWupi>().Status6Running();
			} else if(end == 8) {
				//去找狗子
				SetTaskToEnd(HideTask.HelpOldMan, 9);
			}
		}
	}

	//实时记录任务
	public void SetTaskToEnd(HideTask task, int end) {
		if (GameData.gameLevel == 0) {
			return;
		}
		CommSetTaskToEnd(task, end, false);
	}
	public void SetTaskToEndWithPoint(HideTask task, int end) {
		if (GameData.gameLevel == 0) {
			return;
		}
		CommSetTaskToEnd(task, end, true);
	}

	//任务实际调用处理
	private void CommSetTaskToEnd(HideTask task, int end, bool showPointTip) {
		// Tasks not loaded for this level are ignored.
		if (hideTaskEnd.ContainsKey(task)) {
			//更新任务保存
			if (hideTaskEnd[task] < end) {
				hideTaskEnd[task] = end;
			}
			//完成任务不显示进度
			if(HideTaskContants.hideTaskEnd[task] < end) {
				return;
			}
			//显示Item显示
			if (hideTaskItems.ContainsKey(task)) {
				hideTaskItems[task].SetTitle(task, end);
			} else {
				//创建SmallItem
				GameObject small = PrefabUtil.ProducePrefab("Prefab/UI/HideTaskSmallItem");
				small.transform.SetParent(smallParent);
				// Scale is reset after reparenting so the item keeps unit size under its new
				// parent.
				small.transform.localScale = new Vector3(1f, 1f, 1f);
				HideTaskSmallItem smallItem = small.GetComponent<HideTaskSmallItem>();
				smallItem.SetActive(task);
				hideTaskItems.Add(task, smallItem);
				smallItem.SetTitle(task, end);
				// The point tip appears only when the item is first created.
				if(showPointTip) {
					smallItem.ShowPointTip();
				}
			}
		}
	}
	
	public int GetTaskEnd(HideTask task) {
		if (hideTaskEnd.ContainsKey(task)) {
			return hideTaskEnd[task];
		}
		// Unknown tasks report stage 0.
		return 0;
	}
	
	//大面板展现
	public void ShowBigBoard(HideTask task, int end) {
		if (GameData.gameLevel == 0) {
			return;
		}
		// The board is not shown while a store action is running.
		if(StoreWupingManager.instance.isDoingStore) {
			return;
		}
		if (hasShowBig && hasShowTask.Equals(task) && hasShowEnd == end) {
			bigBoard.SetActive(true);
		} else {
			bigTaskTitle.text = HideTaskUtil.GetTaskNameTaskTitle(task, end);
			bigTaskContent.text = HideTaskUtil.GetTaskNameContent(task, end);
			bigTaskIcon.sprite = HideTaskUtil.GetTaskIconSprite(task);
			bigBoard.SetActive(true);
			StartCoroutine(WillShowBigBoard());
			hasShowTask = task;
			hasShowEnd = end;
			hasShowBig = true;
		}
		PeoplePlayer.instance.peopleSound.PlayJiemianBoard();
	}
	
	/// <summary>
	/// After one frame, the text backing is sized to the content height plus 15 and the board to
	/// that plus 55: content 100 gives 115 and 170.
	/// </summary>
	private IEnumerator WillShowBigBoard() {
		yield return null;
		bigBoardTextBack.sizeDelta = new Vector2(bigBoardTextBack.sizeDelta.x, bigTaskContent.GetComponent<RectTransform>().sizeDelta.y + 15);
		bigBoradBack.sizeDelta = new Vector2(bigBoradBack.sizeDelta.x, bigBoardTextBack.sizeDelta.y + 55);
	}
	
	public void HideBigBoard() {
		if (GameData.gameLevel == 0) {
			return;
		}
		bigBoard.SetActive(false);
		PeoplePlayer.instance.peopleSound.PlayCancelBoard();
	}

	//完成任务，设置状态
	public void SetFinishHideTask(HideTask task, bool ifInit) {
		if (GameData.gameLevel == 0) {
			return;
		}
		//是否已完成的任务赋予
		if (hideTaskItems.ContainsKey(task) || ifInit) {
			GameObject finish = PrefabUtil.ProducePrefab("Prefab/UI/FinishTaskIcon");
			finish.transform.SetParent(finishParent);
			finish.transform.localScale = new Vector3(1f, 1f, 1f);
			FinishHideTaskIcon finishIcon = finish.GetComponent<FinishHideTaskIcon>();
			finishIcon.SetIcon(HideTaskUtil.GetTaskIconSprite(task), task);
			finishParent.gameObject.SetActive(true);
			//隐藏GameView左上角Item位置，显示完成图片
			if (!ifInit) {
				hideTaskItems[task].SetHidden();
				hideTaskItems.Remove(task);
				//设置自动保存状态
				if(PrefsUtil.GetAutoSaveFinishTask() > 0) {
					ExitManager.instance.AutoSaveGame(3f);
				}
			}
		}
	}

	//主动调用隐藏组件信息的存储
	public void SaveHideTasks() {
		if (GameData.gameLevel == 0) {
			return;
		}
		SavingData();
	}

	/**
	 * 当任务开始，已完成的时候，进行数据库更新
	 * 或者在退出游戏时更新任务的最新进度
	 */
	private void SavingData() {
		SqliteUtil.SaveMyHideTasks(hideTaskEnd);
	}
}
