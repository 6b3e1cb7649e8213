/*
 * Tracks up to three timed tasks for the current level, loading them through SqliteUtil and the
 * saved timer through PrefsUtil in Start, then mirroring them onto a small and a big panel of item
 * widgets. While a small slot is free, Update counts seconds, and every 600 of them ProduceNewTask
 * adds a task from TaskUtil. Game events call the Check methods, which advance matching unfinished
 * tasks and refresh their counts. SaveTasksAndChangeUI shows gold for finished tasks, drops them
 * and stores the timer. At level 0 Start loads nothing, so every public entry point returns early
 * there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TaskManager : MonoBehaviour {
	public static TaskManager instance;

	/// <summary>
	/// Task i is shown on smallItems[i]; tasks beyond the array's length get no small widget.
	/// </summary>
	public TaskSmallItem[] smallItems;
	public GameObject smallTimeRect;

	/// <summary>
	/// Null until Start runs at a non-zero level; ProduceNewTask only adds while it holds fewer
	/// than three entries.
	/// </summary>
	private List<TaskParam> tasks;

	public GameObject bigBorad;
	public GameObject mengbanBoard;
	public TaskBigItem[] bigItems;
	public GameObject bigTimeRect;

	/// <summary>
	/// Height of the big panel's background, keyed by how many big items are filled; InitTasks uses
	/// the two-item height for any count missing here, such as zero.
	/// </summary>
	private Dictionary<int, float> bigBoardHeight = new Dictionary<int, float>(){
		{1,110},
		{2,175},
		{3,210}
	};
	public RectTransform bigBackRect;

	/// <summary>
	/// True only while the small panel has a free slot; InitTasks sets it, and Update counts only
	/// then.
	/// </summary>
	private bool timeStart = false;
	/// <summary>
	/// Seconds of counting needed before a new task is produced, so 600 is ten minutes.
	/// </summary>
	private int timeTaskLimit = 600;
	/// <summary>
	/// Seconds counted so far, restored per level from PrefsUtil in Start and written back by
	/// SaveTasksAndChangeUI.
	/// </summary>
	private int timeTaskCount;
	/// <summary>
	/// Countdown to the next whole second; Update resets it to 1 rather than carrying over the
	/// overshoot.
	/// </summary>
	private float timeBetween = 1;

	public Text[] timeTexts;

	/// <summary>
	/// Set by ShowTaskBig and cleared by HideTaskBig.
	/// </summary>
	public bool isOpen = false;

	void Awake () {
		// Keeps the first instance that wakes; a later one does not replace it.
		if (instance == null) {
			instance = this;
		}
	}

	// Use this for initialization
	void Start () {
		if (GameData.gameLevel == 0) {
			return;
		}
		// The timer is restored before InitTasks, which may display it right away through
		// ShowTimes.
		timeTaskCount = PrefsUtil.GetTaskTime (GameData.gameLevel);
		tasks = SqliteUtil.ListMyTasks(GameData.gameLevel);
		InitTasks ();
	}

	// Update is called once per frame
	void Update () {
		if (GameData.gameLevel == 0) {
			return;
		}
		if (timeStart) {
			timeBetween -= Time.deltaTime;
			if (timeBetween <= 0) {
				timeTaskCount++;
				// Reaching the limit restarts the count and adds a task; ProduceNewTask zeroes the
				// count again when the list is full.
				if (timeTaskCount >= timeTaskLimit) {
					timeTaskCount = 0;
					ProduceNewTask ();
				}
				ShowTimes ();
				timeBetween = 1;
			}
		}
	}

	private void ShowTimes(){
		if (GameData.gameLevel == 0) {
			return;
		}
		// Remaining time as minutes and seconds without zero padding: a count of 535 leaves 65
		// seconds and the text becomes 1:5.
		int lastTime = timeTaskLimit - timeTaskCount;
		string timeKedu = (lastTime / 60) + ":" + (lastTime % 60);
		for (int i = 0; i < timeTexts.Length; i++) {
			timeTexts [i].text = timeKedu;
		}
	}

	/// <summary>
	/// Returns a list of every task held at the call, finished or not, and keeps only the
	/// unfinished ones. The timer is then saved as 0 when three or more tasks remain, and as the
	/// current count otherwise.
	/// </summary>
	public List<TaskParam> SaveTasksAndChangeUI(){
		List<TaskParam> doneTasks = new List<TaskParam> ();
		if (GameData.gameLevel == 0) {
			return doneTasks;
		}
		// The list and both panels are rebuilt only when at least one task finished.
		bool hasDone = false;
		for (int i = 0; i < tasks.Count; i++) {
			if (tasks [i].currentNum >= tasks [i].totalNum) {
				AddGoldLuoboManager.instance.SetAddGoldShow(tasks[i].addGoldRadish);
				hasDone = true;
			}
		}
		// Copied before filtering, so the caller still receives finished tasks after they leave
		// the list.
		for (int i = 0; i < tasks.Count; i++) {
			doneTasks.Add (tasks [i]);
		}
		if (hasDone) {
			List<TaskParam> noDone = new List<TaskParam> ();
			for (int i = 0; i < tasks.Count; i++) {
				if (tasks [i].currentNum < tasks [i].totalNum) {
					noDone.Add (tasks [i]);
				}
			}
			tasks.Clear ();
			tasks = noDone;
			InitTasks();
		}
		if (tasks.Count > 2) {
			PrefsUtil.SetTaskTime (0, GameData.gameLevel);
		} else {
			PrefsUtil.SetTaskTime (timeTaskCount, GameData.gameLevel);
		}
		return doneTasks;
	}

	/// <summary>
	/// Adds a generated task only while fewer than three are held; it takes index tasks.Count, so
	/// with two tasks it becomes index 2. At three or more the count is zeroed, and InitTasks then
	/// redraws both panels and sets whether the timer runs.
	/// </summary>
	public void ProduceNewTask(){
		if (GameData.gameLevel == 0) {
			return;
		}
		if (tasks.Count < 3) {
			int tipOrd = tasks.Count;
			// The panel is chosen now, but the tip appears one frame later, after InitTasks below
			// has filled the item at that index.
			StartCoroutine (LazyPointShow (bigBorad.activeSelf, tipOrd));
			tasks.Add (TaskUtil.ProduceNewTask (tasks));
		}
		if (tasks.Count >= 3) {
			timeTaskCount = 0;
		}
		InitTasks ();
	}

	private IEnumerator LazyPointShow(bool isBig, int tipOrd){
		yield return null;
		if(isBig){
			bigItems [tipOrd].ShowPointTip ();
		}else{
			smallItems [tipOrd].ShowPointTip ();
		}
	}

	/// <summary>
	/// Swaps the task at id for a fresh one from TaskUtil, which still sees the old task in the
	/// list. An id outside the list is ignored, and the tip appears only on the big panel.
	/// </summary>
	public void ChangeNewTask(int id){
		if (GameData.gameLevel == 0) {
			return;
		}
		if (id < tasks.Count) {
			tasks[id] = TaskUtil.ProduceNewTask (tasks);
			InitTasks ();
			if (id < bigItems.Length) {
				bigItems [id].ShowPointTip ();
			}
		}
	}

	/// <summary>
	/// Redraws both panels from the task list: filled widgets first, then timer visibility, then
	/// hiding unused widgets. The countdown runs only while the small panel has an empty slot; with
	/// three small widgets, two tasks show the timer and start counting, while three stop it.
	/// </summary>
	private void InitTasks(){
		int smallCount = 0;
		for (int i = 0; i < tasks.Count; i++) {
			if (i < smallItems.Length) {
				smallItems [i].SetActive (TaskUtil.GetActionIcons(tasks[i]), TaskUtil.GetWupingSprite(tasks[i]), TaskUtil.GetWeatherIcons(tasks[i]), tasks [i], TaskUtil.GetIfBigWidth(tasks[i]));
				smallCount++;
			}
		}
		if (smallCount < smallItems.Length) {
			// Refreshes the text first, so the timer shows the current remaining time as soon as
			// it appears.
			ShowTimes ();
			smallTimeRect.SetActive (true);
			timeStart = true;
		} else {
			smallTimeRect.SetActive (false);
			timeStart = false;
		}
		for (int i = smallCount; i < smallItems.Length; i++) {
			smallItems [i].SetHidden ();
		}

		int bigCount = 0;
		for (int i = 0; i < tasks.Count; i++) {
			if (i < bigItems.Length) {
				bigItems [i].SetActive (TaskUtil.GetActionIcons(tasks[i]), TaskUtil.GetWupingSprite(tasks[i]), TaskUtil.GetWeatherIcons(tasks[i]), tasks [i], i);
				bigCount++;
			}
		}
		// Two filled big items give height 175 and three give 210; the width is kept.
		if (bigBoardHeight.ContainsKey (bigCount)) {
			bigBackRect.sizeDelta = new Vector2 (bigBackRect.sizeDelta.x, bigBoardHeight [bigCount]);
		} else {
			bigBackRect.sizeDelta = new Vector2 (bigBackRect.sizeDelta.x, bigBoardHeight [2]);
		}
		if (bigCount < bigItems.Length) {
			bigTimeRect.SetActive (true);
		} else {
			bigTimeRect.SetActive (false);
		}
		for (int i = smallCount; i < bigItems.Length; i++) {
			bigItems [i].SetHidden ();
		}
	}
		
	/// <summary>
	/// Refreshes the shown count of the task at index on both panels; indexes beyond either
	/// panel are skipped.
	/// </summary>
	private void RecountTaskNum(int index, TaskParam param){
		for (int i = 0; i < tasks.Count; i++) {
			if (i < smallItems.Length && i == index) {
				smallItems[i].SetNum (param);
				break;
			}
		}
		for (int i = 0; i < tasks.Count; i++) {
			if (i < bigItems.Length && i == index) {
				bigItems[i].SetNum (param);
				break;
			}
		}
	}

	/// <summary>
	/// Opens the big panel and its overlay. It does nothing at level 0, while the store is busy,
	/// while the player is doing something, or when there are no tasks.
	/// </summary>
	public void ShowTaskBig(){
		if (GameData.gameLevel == 0) {
			return;
		}
		if (StoreWupingManager.instance.isDoingStore) {
			return;
		}
		if (PeoplePlayer.instance.DoingSomething ()) {
			return;
		}
		if (tasks.Count < 1) {
			return;
		}
		bigBorad.SetActive (true);
		mengbanBoard.SetActive (true);
		isOpen = true;
		PeoplePlayer.instance.peopleSound.PlayJiemianBoard ();
	}

	/// <summary>
	/// Deactivates only what is active, but always clears isOpen and plays the cancel sound.
	/// </summary>
	public void HideTaskBig(){
		if (GameData.gameLevel == 0) {
			return;
		}
		if (bigBorad.gameObject.activeSelf) {
			bigBorad.SetActive(false);
		}
		if (mengbanBoard.gameObject.activeSelf) {
			mengbanBoard.SetActive(false);
		}
		isOpen = false;
		PeoplePlayer.instance.peopleSound.PlayCancelBoard ();
	}

	/// <summary>
	/// Weather 0 or below means no condition. 1 needs DayManager.currentType above 0, and 2 needs
	/// WeatherManager.level above 1. Any other positive value fails, so weather 3 always returns
	/// false.
	/// </summary>
	private bool CheckWeatherIsOk(TaskParam param){
		if (param.weather > 0) {
			if (param.weather == 1) {
				if (DayManager.instance.currentType > 0) {
					return true;
				}
			} else if (param.weather == 2) {
				if (WeatherManager.instance.level > 1) {
					return true;
				}
			}
			return false;
		} else {
			return true;
		}
	}

	/// <summary>
	/// Advances each unfinished GetSomeThing task for the same item whose weather condition holds,
	/// caps it at totalNum and redraws its count. One call can advance several matching tasks. With
	/// totalNum 5, currentNum 4 and num 3, the sum 7 is clamped to 5; a task already at 5 is
	/// skipped.
	/// </summary>
	public void CheckGetSomeThing(Wuping wp, int num){
		if (GameData.gameLevel == 0) {
			return;
		}
		for (int i = 0; i < tasks.Count; i++) {
			if (TaskType.GetSomeThing.Equals (tasks [i].taskType)) {
				if (wp.Equals( tasks [i].wp)) {
					if (tasks [i].currentNum < tasks [i].totalNum) {
						if (CheckWeatherIsOk (tasks [i])) {
							tasks [i].currentNum += num;
							if (tasks[i].currentNum > tasks[i].totalNum) {
								tasks[i].currentNum = tasks[i].totalNum;
							}
							RecountTaskNum (i, tasks [i]);
						}
					}
				}
			}
		}

	}

	public void CheckEatSomeThing(Wuping wp, int num){
		if (GameData.gameLevel == 0) {
			return;
		}
		for (int i = 0; i < tasks.Count; i++) {
			if (TaskType.EatSomeThing.Equals (tasks [i].taskType)) {
				if (wp.Equals( tasks [i].wp)) {
					if (tasks [i].currentNum < tasks [i].totalNum) {
						if (CheckWeatherIsOk (tasks [i])) {
							tasks [i].currentNum += num;
							if (tasks[i].currentNum > tasks[i].totalNum) {
								tasks[i].currentNum = tasks[i].totalNum;
							}
							RecountTaskNum (i, tasks [i]);
						}
					}
				}
			}
		}

	}

	/// <summary>
	/// Compares against the task's bt field instead of wp; otherwise it uses the same
	/// advance-and-cap rule as CheckGetSomeThing.
	/// </summary>
	public void CheckBuildSomeThing(BuildThing bt, int num){
		if (GameData.gameLevel == 0) {
			return;
		}
		for (int i = 0; i < tasks.Count; i++) {
			if (TaskType.BuildSomeThing.Equals (tasks [i].taskType)) {
				if (bt.Equals( tasks [i].bt)) {
					if (tasks [i].currentNum < tasks [i].totalNum) {
						if (CheckWeatherIsOk (tasks [i])) {
							tasks [i].currentNum += num;
							if (tasks[i].currentNum > tasks[i].totalNum) {
								tasks[i].currentNum = tasks[i].totalNum;
							}
							RecountTaskNum (i, tasks [i]);
						}
					}
				}
			}
		}

	}

	public void CheckCookSomeThing(Wuping wp, int num){
		if (GameData.gameLevel == 0) {
			return;
		}
		for (int i = 0; i < tasks.Count; i++) {
			if (TaskType.CookSomeThing.Equals (tasks [i].taskType)) {
				if (wp.Equals( tasks [i].wp)) {
					if (tasks [i].currentNum < tasks [i].totalNum) {
						if (CheckWeatherIsOk (tasks [i])) {
							tasks [i].currentNum += num;
							if (tasks[i].currentNum > tasks[i].totalNum) {
								tasks[i].currentNum = tasks[i].totalNum;
							}
							RecountTaskNum (i, tasks [i]);
						}
					}
				}
			}
		}

	}

	public void CheckFightSomeThing(Wuping wp, int num){
		if (GameData.gameLevel == 0) {
			return;
		}
		for (int i = 0; i < tasks.Count; i++) {
			if (TaskType.FightSomething.Equals (tasks [i].taskType)) {
				if (wp.Equals( tasks [i].wp)) {
					if (tasks [i].currentNum < tasks [i].totalNum) {
						if (CheckWeatherIsOk (tasks [i])) {
							tasks [i].currentNum += num;
							if (tasks[i].currentNum > tasks[i].totalNum) {
								tasks[i].currentNum = tasks[i].totalNum;
							}
							RecountTaskNum (i, tasks [i]);
						}
					}
				}
			}
		}

	}

	/// <summary>
	/// The catch methods differ only in the task type they match; each checks the item and the
	/// weather before advancing.
	/// </summary>
	public void CheckCatchThingByStone(Wuping wp, int num){
		if (GameData.gameLevel == 0) {
			return;
		}
		for (int i = 0; i < tasks.Count; i++) {
			if (TaskType.CatchThingByStone.Equals (tasks [i].taskType)) {
				if (wp.Equals( tasks [i].wp)) {
					if (tasks [i].currentNum < tasks [i].totalNum) {
						if (CheckWeatherIsOk (tasks [i])) {
							tasks [i].currentNum += num;
							if (tasks[i].currentNum > tasks[i].totalNum) {
								tasks[i].currentNum = tasks[i].totalNum;
							}
							RecountTaskNum (i, tasks [i]);
						}
					}
				}
			}
		}

	}

	public void CheckCatchThingByZhucha(Wuping wp, int num){
		if (GameData.gameLevel == 0) {
			return;
		}
		for (int i = 0; i < tasks.Count; i++) {
			if (TaskType.CatchThingByZhucha.Equals (tasks [i].taskType)) {
				if (wp.Equals( tasks [i].wp)) {
					if (tasks [i].currentNum < tasks [i].totalNum) {
						if (CheckWeatherIsOk (tasks [i])) {
							tasks [i].currentNum += num;
							if (tasks[i].currentNum > tasks[i].totalNum) {
								tasks[i].currentNum = tasks[i].totalNum;
							}
							RecountTaskNum (i, tasks [i]);
						}
					}
				}
			}
		}

	}

	public void CheckCatchThingByGong(Wuping wp, int num){
		if (GameData.gameLevel == 0) {
			return;
		}
		for (int i = 0; i < tasks.Count; i++) {
			if (TaskType.CatchThingByGong.Equals (tasks [i].taskType)) {
				if (wp.Equals( tasks [i].wp)) {
					if (tasks [i].currentNum < tasks [i].totalNum) {
						if (CheckWeatherIsOk (tasks [i])) {
							tasks [i].currentNum += num;
							if (tasks[i].currentNum > tasks[i].totalNum) {
								tasks[i].currentNum = tasks[i].totalNum;
							}
							RecountTaskNum (i, tasks [i]);
						}
					}
				}
			}
		}

	}

	public void CheckCatchThingByTrap(Wuping wp, int num){
		if (GameData.gameLevel == 0) {
			return;
		}
		for (int i = 0; i < tasks.Count; i++) {
			if (TaskType.CatchThingByTrap.Equals (tasks [i].taskType)) {
				if (wp.Equals( tasks [i].wp)) {
					if (tasks [i].currentNum < tasks [i].totalNum) {
						if (CheckWeatherIsOk (tasks [i])) {
							tasks [i].currentNum += num;
							if (tasks[i].currentNum > tasks[i].totalNum) {
								tasks[i].currentNum = tasks[i].totalNum;
							}
							RecountTaskNum (i, tasks [i]);
						}
					}
				}
			}
		}

	}

	/// <summary>
	/// Tasks of this type carry no item, so any call advances every unfinished SlideFloorWood task
	/// whose weather condition holds.
	/// </summary>
	public void CheckSlideFloorWood(int num){
		if (GameData.gameLevel == 0) {
			return;
		}
		for (int i = 0; i < tasks.Count; i++) {
			if (TaskType.SlideFloorWood.Equals (tasks [i].taskType)) {
				if (tasks [i].currentNum < tasks [i].totalNum) {
					if (CheckWeatherIsOk (tasks [i])) {
						tasks [i].currentNum += num;
						if (tasks[i].currentNum > tasks[i].totalNum) {
							tasks[i].currentNum = tasks[i].totalNum;
						}
						RecountTaskNum (i, tasks [i]);
					}
				}
			}
		}

	}

	public void CheckSlideFloorStone(int num){
		if (GameData.gameLevel == 0) {
			return;
		}
		for (int i = 0; i < tasks.Count; i++) {
			if (TaskType.SlideFloorStone.Equals (tasks [i].taskType)) {
				if (tasks [i].currentNum < tasks [i].totalNum) {
					if (CheckWeatherIsOk (tasks [i])) {
						tasks [i].currentNum += num;
						if (tasks[i].currentNum > tasks[i].totalNum) {
							tasks[i].currentNum = tasks[i].totalNum;
						}
						RecountTaskNum (i, tasks [i]);
					}
				}
			}
		}

	}

	public void CheckDrinkWaterInRiver(int num){
		if (GameData.gameLevel == 0) {
			return;
		}
		for (int i = 0; i < tasks.Count; i++) {
			if (TaskType.DrinkWaterInRiver.Equals (tasks [i].taskType)) {
				if (tasks [i].currentNum < tasks [i].totalNum) {
					if (CheckWeatherIsOk (tasks [i])) {
						tasks [i].currentNum += num;
						if (tasks[i].currentNum > tasks[i].totalNum) {
							tasks[i].currentNum = tasks[i].totalNum;
						}
						RecountTaskNum (i, tasks [i]);
					}
				}
			}
		}

	}

	public void CheckDrinkWaterInBox(int num){
		if (GameData.gameLevel == 0) {
			return;
		}
		for (int i = 0; i < tasks.Count; i++) {
			if (TaskType.DrinkWaterInBox.Equals (tasks [i].taskType)) {
				if (tasks [i].currentNum < tasks [i].totalNum) {
					if (CheckWeatherIsOk (tasks [i])) {
						tasks [i].currentNum += num;
						if (tasks[i].currentNum > tasks[i].totalNum) {
							tasks[i].currentNum = tasks[i].totalNum;
						}
						RecountTaskNum (i, tasks [i]);
					}
				}
			}
		}

	}

	public void CheckEatFruit(int num){
		if (GameData.gameLevel == 0) {
			return;
		}
		for (int i = 0; i < tasks.Count; i++) {
			if (TaskType.EatFruit.Equals (tasks [i].taskType)) {
				if (tasks [i].currentNum < tasks [i].totalNum) {
					if (CheckWeatherIsOk (tasks [i])) {
						tasks [i].currentNum += num;
						if (tasks[i].currentNum > tasks[i].totalNum) {
							tasks[i].currentNum = tasks[i].totalNum;
						}
						RecountTaskNum (i, tasks [i]);
					}
				}
			}
		}

	}

	public void CheckEatMeat(int num){
		if (GameData.gameLevel == 0) {
			return;
		}
		for (int i = 0; i < tasks.Count; i++) {
			if (TaskType.EatMeat.Equals (tasks [i].taskType)) {
				if (tasks [i].currentNum < tasks [i].totalNum) {
					if (CheckWeatherIsOk (tasks [i])) {
						tasks [i].currentNum += num;
						if (tasks[i].currentNum > tasks[i].totalNum) {
							tasks[i].currentNum = tasks[i].totalNum;
						}
						RecountTaskNum (i, tasks [i]);
					}
				}
			}
		}

	}

	public void CheckEatCo3(int num){
		if (GameData.gameLevel == 0) {
			return;
		}
		for (int i = 0; i < tasks.Count; i++) {
			if (TaskType.EatCo3.Equals (tasks [i].taskType)) {
				if (tasks [i].currentNum < tasks [i].totalNum) {
					if (CheckWeatherIsOk (tasks [i])) {
						tasks [i].currentNum += num;
						if (tasks[i].currentNum > tasks[i].totalNum) {
							tasks[i].currentNum = tasks[i].totalNum;
						}
						RecountTaskNum (i, tasks [i]);
					}
				}
			}
		}

	}

	public void CheckAddFireWood(int num){
		if (GameData.gameLevel == 0) {
			return;
		}
		for (int i = 0; i < tasks.Count; i++) {
			if (TaskType.AddFireWood.Equals (tasks [i].taskType)) {
				if (tasks [i].currentNum < tasks [i].totalNum) {
					if (CheckWeatherIsOk (tasks [i])) {
						tasks [i].currentNum += num;
						if (tasks[i].currentNum > tasks[i].totalNum) {
							tasks[i].currentNum = tasks[i].totalNum;
						}
						RecountTaskNum (i, tasks [i]);
					}
				}
			}
		}

	}

	public void CheckTrustShiwu(int num){
		if (GameData.gameLevel == 0) {
			return;
		}
		for (int i = 0; i < tasks.Count; i++) {
			if (TaskType.TrustShiwu.Equals (tasks [i].taskType)) {
				if (tasks [i].currentNum < tasks [i].totalNum) {
					if (CheckWeatherIsOk (tasks [i])) {
						tasks [i].currentNum += num;
						if (tasks[i].currentNum > tasks[i].totalNum) {
							tasks[i].currentNum = tasks[i].totalNum;
						}
						RecountTaskNum (i, tasks [i]);
					}
				}
			}
		}

	}

	public void CheckTrustWater(int num){
		if (GameData.gameLevel == 0) {
			return;
		}
		for (int i = 0; i < tasks.Count; i++) {
			if (TaskType.TrustWater.Equals (tasks [i].taskType)) {
				if (tasks [i].currentNum < tasks [i].totalNum) {
					if (CheckWeatherIsOk (tasks [i])) {
						tasks [i].currentNum += num;
						if (tasks[i].currentNum > tasks[i].totalNum) {
							tasks[i].currentNum = tasks[i].totalNum;
						}
						RecountTaskNum (i, tasks [i]);
					}
				}
			}
		}

	}

	public void CheckTrustTili(int num){
		if (GameData.gameLevel == 0) {
			return;
		}
		for (int i = 0; i < tasks.Count; i++) {
			if (TaskType.TrustTili.Equals (tasks [i].taskType)) {
				if (tasks [i].currentNum < tasks [i].totalNum) {
					if (CheckWeatherIsOk (tasks [i])) {
						tasks [i].currentNum += num;
						if (tasks[i].currentNum > tasks[i].totalNum) {
							tasks[i].currentNum = tasks[i].totalNum;
						}
						RecountTaskNum (i, tasks [i]);
					}
				}
			}
		}

	}

	/// <summary>
	/// Like the other counters, it relies on the level check to stay off the unloaded list at level
	/// 0.
	/// </summary>
	public void CheckTrustHealth(int num){
		if (GameData.gameLevel == 0) {
			return;
		}
		for (int i = 0; i < tasks.Count; i++) {
			if (TaskType.TrustHealth.Equals (tasks [i].taskType)) {
				if (tasks [i].currentNum < tasks [i].totalNum) {
					if (CheckWeatherIsOk (tasks [i])) {
						tasks [i].currentNum += num;
						if (tasks[i].currentNum > tasks[i].totalNum) {
							tasks[i].currentNum = tasks[i].totalNum;
						}
						RecountTaskNum (i, tasks [i]);
					}
				}
			}
		}

	}
}
