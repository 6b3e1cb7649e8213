/*
 * Keeps the player's carried inventory as counts per Wuping and keeps a UI row for each one, with
 * a running total limited by a carry maximum. Items enter through AddHandThing and leave through
 * RemoveHandThing; both update the count, the row, the category filter and the total label.
 * Building, cooking, storing and placing all draw from these two methods, and building can also
 * take from a campsite's store. SureBuildThing must run before StartBuildThing, because it records
 * the recipe, the campsite and the player position that StartBuildThing and RemoveFloorThing use.
 * FloorTree and FloorStone are not carried: they are counted and removed from registered scene
 * objects near the player.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Scene singleton for the carried inventory, reached through instance by other managers and UI
/// button handlers.
/// </summary>
public class HandWupingManager : MonoBehaviour {

	/** 单例 */
	public static HandWupingManager instance;

	/** 要建造的东西 */
	private BuildEnity currentBuild;
	/** 建造的东西需要的营地物品 */
	private BaseYingdiWupi currentYingdi;
	/** 最后选中的东西 */
	public HandWupingItem lastSelectItem;
	/** 建造时的坐标 */
	private Vector3 currentPos;

	/** 包里的总物品 */
	public int wupingNum = 0;
	/** 显示物品的数量 */
	public Text wupingNumText;

	public Text wupingNumText2;

	/** 物品列表 */
	public GameObject handWupingList;
	public Transform gridParent;
	/** 丢弃按钮 */
	public GameObject dropBtn;
	/** 存入按钮**/
	public GameObject storeBtn;
	/** 全部存入按钮 */
	public GameObject storeAllBtn;
	/** 关闭列表按钮 */
	public GameObject closeBtn;
	/** 需要点火按钮 */
	public GameObject needFireBtn;
	/** 吃按钮 */
	public GameObject eatBtn;
	/** 放置陷阱按钮 */
	public GameObject putBtn;
	/** 击杀按钮 */
	public GameObject killBtn;
    /** 放置水按钮 */
    public GameObject putWaterBtn;
    /** 丢弃水杯按钮 */
    public GameObject dropWaterBtn;
    /** 过滤水按钮 */
    public GameObject guolvWaterBtn;
    /** 放置他处按钮***/
    public GameObject putOtherBtn;
    /** 打开按钮 */
    public GameObject openBtn;
    /** 喝水按钮 */
    public GameObject drinkWaterBtn;

	/** 是否正在存放物品 */
	private bool isStore = false;

	/** 最后选中的食物 */
	private Wuping lastSelectWuping;

	/// <summary>
	/// Active category filter for the list: 0 all, 1 food, 2 traps, 3 other. AddHandThing and
	/// RemoveHandThing also read it, so a row whose count changes while a filter is active gets the
	/// same visibility rule.
	/// </summary>
	private int lookOne = 0;

	public GameObject lookShiwuBtn;
	public GameObject lookTrapBtn;
	public GameObject lookOtherBtn;

    /// <summary>
    /// Filled in Awake from this object's AudioSource and used only by PlayAddThingSound, which
    /// picks one of the clips below.
    /// </summary>
    private AudioSource audioSource;
    public AudioClip addThingNormalClip;
    public AudioClip addThingMeatClip;
    public AudioClip addThingMucaiClip;
    public AudioClip addThingShupiClip;
    public AudioClip addThingWaterClip;

	/** 获取到的物品列表 */
	public Dictionary<Wuping,int> handThings = new Dictionary<Wuping, int>();
	/** 物品列表 */
	public Dictionary<Wuping, HandWupingItem> handThingsItems = new Dictionary<Wuping, HandWupingItem> ();

	/** 地上的垃圾 */
	private Dictionary<Wuping, List<Transform>> floorThings = new Dictionary<Wuping, List<Transform>>();

	/** 最多携带的数量 */
	private int wupingMax = 30;

	//预设路径
	private string prefabName = "Prefab/UI/HandWupingItem";

	/// <summary>
	/// Only the first instance is kept as the singleton. The carry limit goes from 30 to 35 once
	/// level status 4 is above 2, and both count labels show the starting "0 / 30" or "0 / 35".
	/// </summary>
	void Awake(){
		if (instance == null) {
			instance = this;
		}
        if (PrefsUtil.GetLevelStatus(4) > 2)
        {
            wupingMax += 5;
        }
		wupingNumText.text = wupingNum + " / " + wupingMax;
		wupingNumText2.text = wupingNum + " / " + wupingMax;
        audioSource = GetComponent<AudioSource>();
	}

	void Start () {
	}

	/// <summary>
	/// Handler for the category tabs. Pressing the active tab again resets the filter to 0 (all);
	/// for example, with lookOne at 1, SelectLookOne(1) shows everything. Passing -1 keeps the
	/// current filter and only redraws, which is how ShowHandThingList opens the list. In store
	/// mode the store panel is filtered the same way.
	/// </summary>
	public void SelectLookOne(int look){
		if (look > -1) {
			if(lookOne == look){
				lookOne = 0;
			}else{
				lookOne = look;
			}
			if(isStore){
				StoreWupingManager.instance.ListItems(lookOne);
			}
		}
		ListItems (lookOne);
	}

	/**
	 * 展示物品列表
	 * @lookOne:想看的物品类别  0所有 1食物 2陷阱 3其他
	 **/
	public void ListItems(int look){
		lookOne = look;
		// Every tab is first dimmed to translucent grey, then only the chosen one is highlighted,
		// so filter 0 leaves all three dimmed.
		lookShiwuBtn.GetComponent<Image>().color = new Color(0.8f,0.8f,0.8f,0.75f);
		lookShiwuBtn.GetComponentInChildren<Text>().color = new Color(1f,1f,1f,0.75f);
		lookTrapBtn.GetComponent<Image>().color = new Color(0.8f,0.8f,0.8f,0.75f);
		lookTrapBtn.GetComponentInChildren<Text>().color = new Color(1f,1f,1f,0.75f);
		lookOtherBtn.GetComponent<Image>().color = new Color(0.8f,0.8f,0.8f,0.75f);
		lookOtherBtn.GetComponentInChildren<Text>().color = new Color(1f,1f,1f,0.75f);
		if (lookOne == 1) {
			lookShiwuBtn.GetComponent<Image>().color = new Color(0.16f,0.25f,0f,1f);
			lookShiwuBtn.GetComponentInChildren<Text>().color = new Color(1f,1f,1f,1f);
		} else if (lookOne == 2) {
			lookTrapBtn.GetComponent<Image>().color = new Color(0.16f,0.25f,0f,1f);
			lookTrapBtn.GetComponentInChildren<Text>().color = new Color(1f,1f,1f,1f);
		} else if (lookOne == 3) {
			lookOtherBtn.GetComponent<Image>().color = new Color(0.16f,0.25f,0f,1f);
			lookOtherBtn.GetComponentInChildren<Text>().color = new Color(1f,1f,1f,1f);
		}
		// Redrawing drops any selection, so the action buttons are hidden until a row is clicked
		// again.
		HideActionBtn ();
		lastSelectItem = null;
		foreach (KeyValuePair<Wuping, HandWupingItem> item in handThingsItems) {
			item.Value.ClearSelect();
			// Only rows with a positive count are touched. Rows at zero or below keep whatever
			// active state they already had.
			if(handThings[item.Key] > 0){
				if(lookOne == 1){
					// Food covers anything in foodParam or needKill. Category 3 is the complement
					// of food and traps, so every item falls into exactly one tab.
					if(Constants.foodParam.ContainsKey(item.Key) || Constants.needKill.ContainsKey(item.Key)){
						item.Value.gameObject.SetActive(true);
					}else{
						item.Value.gameObject.SetActive(false);
					}
				}else if(lookOne == 2){
					if(Constants.traps.ContainsKey(item.Key)){
						item.Value.gameObject.SetActive(true);
					}else{
						item.Value.gameObject.SetActive(false);
					}
				}else if(lookOne == 3){
					if(Constants.traps.ContainsKey(item.Key) || Constants.foodParam.ContainsKey(item.Key) || Constants.needKill.ContainsKey(item.Key)){
						item.Value.gameObject.SetActive(false);
					}else{
						item.Value.gameObject.SetActive(true);
					}
				}else{
					item.Value.gameObject.SetActive(true);
				}
			}
		}
	}

	/**
	 * 拿到一个物品
	 * @wp:物品类型
	 * @num：数量
	 **/
	public void AddHandThing(Wuping wp, int num){
		// handThings and handThingsItems get their keys together. A new Wuping gets a fresh row
		// prefab under gridParent, with its scale reset to 1 after parenting.
		if (handThings.ContainsKey (wp)) {
			int heldNum;
			handThings.TryGetValue(wp,out heldNum);
			handThings[wp] = heldNum + num;
			handThingsItems[wp].SetItemValue(wp,heldNum + num);
		} else {
			handThings.Add(wp,num);
			GameObject item = PrefabUtil.ProducePrefab(prefabName);
			item.transform.SetParent(gridParent);
			item.transform.localScale = new Vector3(1,1,1);
			handThingsItems.Add(wp,item.GetComponent<HandWupingItem>());
			handThingsItems[wp].SetItemValue(wp,num);
		}
		// Applies the current filter to just this row. Filter 0 has no branch here, so the row's
		// active state is left as it is.
		if (handThings [wp] > 0) {
			if (lookOne == 1) {
				if (Constants.foodParam.ContainsKey (wp) || Constants.needKill.ContainsKey (wp)) {
					handThingsItems [wp].gameObject.SetActive (true);
				} else {
					handThingsItems [wp].gameObject.SetActive (false);
				}
			} else if (lookOne == 2) {
				if (Constants.traps.ContainsKey (wp)) {
					handThingsItems [wp].gameObject.SetActive (true);
				} else {
					handThingsItems [wp].gameObject.SetActive (false);
				}
			} else if (lookOne == 3) {
				if (Constants.traps.ContainsKey (wp) || Constants.foodParam.ContainsKey (wp) || Constants.needKill.ContainsKey (wp)) {
					handThingsItems [wp].gameObject.SetActive (false);
				} else {
					handThingsItems [wp].gameObject.SetActive (true);
				}
			}
		}
		// The total is increased without checking wupingMax. Callers test CheckPackIsFull first
		// when the limit matters.
		wupingNum += num;
		wupingNumText.text = wupingNum + " / " + wupingMax;
		wupingNumText2.text = wupingNum + " / " + wupingMax;
		// Tutorial level. Each training stage finishes when the held count of its item reaches a
		// threshold. For example, at stage 1 the eighteenth BigLeaf calls FinishTheTask. Because
		// the check is ">=", every later pickup of the same item during that stage calls it again.
		if (GameData.gameLevel == 0 ) {
			if(TrainManager.instance.trainStart == 1){
				if(Wuping.BigLeaf.Equals(wp)){
					if(handThings[wp] >= 18){
						TrainManager.instance.FinishTheTask();
					}
				}
			}
			if(TrainManager.instance.trainStart == 2){
				if(Wuping.Tengtiao.Equals(wp)){
					if(handThings[wp] >= 4){
						TrainManager.instance.FinishTheTask();
					}
				}
			}
            if(TrainManager.instance.trainStart == 10){
                if(Wuping.HardLittleWood.Equals(wp)){
                    if(handThings[wp] >= 1){
                        TrainManager.instance.FinishTheTask();
                    }
                }
            }
            if(TrainManager.instance.trainStart == 11){
                if(Wuping.FireGrass.Equals(wp)){
                    if(handThings[wp] >= 3){
                        TrainManager.instance.FinishTheTask();
                    }
                }
            }
			if(TrainManager.instance.trainStart == 12){
				if(Wuping.Shuzhi.Equals(wp)){
					if(handThings[wp] >= 1){
						TrainManager.instance.FinishTheTask();
					}
				}
			}
			if(TrainManager.instance.trainStart == 13){
				if(Wuping.FireWood.Equals(wp)){
					if(handThings[wp] >= 4){
						TrainManager.instance.FinishTheTask();
					}
				}
			}
			if(TrainManager.instance.trainStart == 15){
				if(Wuping.FrogMeatCanEat.Equals(wp)){
					if(handThings[wp] >= 1){
						TrainManager.instance.FinishTheTask();
					}
				}
			}
			if (TrainManager.instance.trainStart == 17) {
				if(Wuping.SmallWaterTrap.Equals(wp)){
					if(handThings[wp] >= 1){
						TrainManager.instance.FinishTheTask();
					}
				}
			}
		}else if(GameData.gameLevel == 3){
			// On level 3 the first DalongxiaFresh, while the hidden task is still open, shows the
			// message for 4 seconds, closes the task with a point and enables the lobster dinner.
			// After that the task is ended, so this branch stops firing.
			if(Wuping.DalongxiaFresh.Equals(wp) && HideTaskManager.instance.GetTaskEnd(HideTask.CookHaixianDacan) == 0){
				LookTextManager.instance.ShowLookTextWithTime(LangUtil.GetValue(LangKey.SoLuckToGetDalongxia),4f);
				HideTaskManager.instance.SetTaskToEndWithPoint(HideTask.CookHaixianDacan,1);
				BuildManager.instance.SetLongxiaDinnerEnable();
			}
		}
		// Lets the build menu update how much of this material is available.
		BuildManager.instance.ReCountCailiaoBySingle (wp);
	}

	/**
	 * 丢掉一个物品
	 * @wp:物品类型
	 * @num：数量
	 * 减掉一个物品
	 **/
	public void RemoveHandThing(Wuping wp, int num){
		// A zero amount does nothing, which lets callers pass a held count of 0 without a check.
		if (num == 0)
			return;
		// Floor items have no hand entry. Removing them hides nearby scene objects instead of
		// changing handThings or wupingNum.
		if (Wuping.FloorTree.Equals (wp) || Wuping.FloorStone.Equals (wp)) {
			RemoveFloorThing(wp,num);
			return;
		}
		if (handThings.ContainsKey (wp)) {
			int heldNum;
			handThings.TryGetValue(wp,out heldNum);
			handThings[wp] = heldNum - num;
			handThingsItems[wp].SetItemValue(wp,heldNum - num);
		}
		// Reapplies the current filter to the row only while its count is still positive. A row
		// that reaches zero is not hidden here, and callers such as DropLastSelectThing clear its
		// selection.
		if (handThings [wp] > 0) {
			if (lookOne == 1) {
				if (Constants.foodParam.ContainsKey (wp) || Constants.needKill.ContainsKey (wp)) {
					handThingsItems [wp].gameObject.SetActive (true);
				} else {
					handThingsItems [wp].gameObject.SetActive (false);
				}
			} else if (lookOne == 2) {
				if (Constants.traps.ContainsKey (wp)) {
					handThingsItems [wp].gameObject.SetActive (true);
				} else {
					handThingsItems [wp].gameObject.SetActive (false);
				}
			} else if (lookOne == 3) {
				if (Constants.traps.ContainsKey (wp) || Constants.foodParam.ContainsKey (wp) || Constants.needKill.ContainsKey (wp)) {
					handThingsItems [wp].gameObject.SetActive (false);
				} else {
					handThingsItems [wp].gameObject.SetActive (true);
				}
			}
		}
		wupingNum -= num;
		wupingNumText.text = wupingNum + " / " + wupingMax;
		wupingNumText2.text = wupingNum + " / " + wupingMax;
	}

	/**
	 * 获取一个物品的数量
	 **/
	public int GetHandThingNum(Wuping wp){
		// Floor items are counted live: active registered objects within 6 units of the player's
		// current position.
		if (Wuping.FloorTree.Equals (wp) || Wuping.FloorStone.Equals (wp)) {
			return CountFloorThingNum(wp,PeoplePlayer.instance.transform.position);
		}
		if (handThings.ContainsKey (wp)) {
			int heldNum;
			handThings.TryGetValue(wp,out heldNum);
			return heldNum;
		} else {
			return 0;
		}
	}

	/// <summary>
	/// Scene objects register themselves by type so floor items can be found by distance later.
	/// Registering the same Transform twice would add it twice.
	/// </summary>
	public void RegisterFloorThing(Wuping wp, Transform tran){
		if (floorThings.ContainsKey (wp)) {
			floorThings[wp].Add(tran);
		} else {
			floorThings[wp] = new List<Transform>();
			floorThings[wp].Add(tran);
		}
	}

	/// <summary>
	/// Distance is measured from currentPos, which is the position SureBuildThing stored, not the
	/// player's live position. Each matching object is reported to PlaceManager with its nameTag
	/// and type, then deactivated so later counts skip it. Removal stops after num objects. If
	/// fewer lie within range, only those are removed.
	/// </summary>
	private void RemoveFloorThing(Wuping wp, int num){
		int c = 0;
		if (floorThings.ContainsKey (wp)) {
			foreach(Transform tran in floorThings[wp]){
				if(!tran.gameObject.activeSelf)
					continue;
				if(Vector3.Distance(tran.position, currentPos) <= 6){
					PlaceManager.instance.AddChangeObj(tran.GetComponent<BaseWupi>().nameTag,1,tran.GetComponent<BaseWupi>().wpType);
					tran.gameObject.SetActive(false);
					c++;
				}
				// This runs after every active object, in range or not, so the loop ends as soon
				// as enough have been hidden.
				if(c>=num){
					break;
				}
			}
		}
	}

	/// <summary>
	/// For example, three active FloorStone objects at 2, 5 and 7 units from centpos give a count
	/// of 2.
	/// </summary>
	private int CountFloorThingNum(Wuping wp, Vector3 centpos){
		int c = 0;
		if (floorThings.ContainsKey (wp)) {
			foreach(Transform tran in floorThings[wp]){
				if(!tran.gameObject.activeSelf){
					continue;
				}
				if(Vector3.Distance(tran.position, centpos) <= 6 && tran.gameObject.activeSelf){
					c++;
				}
			}
		}
		return c;
	}

	/** 建造过程中先确定需要的东西 */
	public void SureBuildThing(BuildEnity enity, BaseYingdiWupi yingdi){
		currentPos = PeoplePlayer.instance.transform.position;
		currentBuild = enity;
		currentYingdi = yingdi;
	}

	/** 开始建造 */
	public void StartBuildThing(){
		// Does nothing if no recipe is pending, for example after GoToPut has cleared it.
		if (currentBuild == null)
			return;
		// With no campsite, the whole recipe comes out of the hand. Callers are expected to have
		// checked the amounts with CheckIfLoseCailiao first.
		if (currentYingdi == null) {
			foreach (KeyValuePair<Wuping, int> item in currentBuild.needCailiao) {
				RemoveHandThing (item.Key, item.Value);
			}
		} else {
			//计算背包中没有的物品
			Dictionary<Wuping,int> currWuping = new Dictionary<Wuping, int>();
			// The hand is used first and the shortfall is taken from the campsite. For example,
			// with 5 needed and 3 held, the 3 are removed from the hand and 2 are subtracted from
			// the campsite. Items the campsite does not list are skipped.
			foreach (KeyValuePair<Wuping, int> item in currentBuild.needCailiao) {
				int c = GetHandThingNum(item.Key);
				if(c < item.Value){
					RemoveHandThing (item.Key, c);
					currWuping.Add(item.Key, item.Value - c);
				}else{
					RemoveHandThing (item.Key, item.Value);
				}
			}
			foreach (KeyValuePair<Wuping, int> item in currWuping) {
				if(currentYingdi.storeThings.ContainsKey(item.Key)){
					currentYingdi.storeThings[item.Key] = currentYingdi.storeThings[item.Key] - item.Value;
					currentYingdi.storeNum -= item.Value;
				}
			}
			// Clears the store manager's reference to the campsite after its contents change here.
			StoreWupingManager.instance.lastStoreYingdi = null;
		}
		// Each needCost entry is a key and amount passed to CostTineng. Body stats are then
		// recounted after all costs are applied.
		foreach (KeyValuePair<int, float> item in currentBuild.needCost) {
			HealthManager.instance.CostTineng(item.Key, item.Value,true);
		}
		LookDetailNewManager.instance.CostWuping (currentBuild.needCailiao);
		HealthManager.instance.ReCountTili ();
        BuildManager.instance.ReCountCailiaoByDetail(currentBuild.needCailiao);
		TaskManager.instance.CheckBuildSomeThing (currentBuild.buildThing,currentBuild.buildResultNum);
	}

	/** 查看背包是否已满 */
	public bool CheckPackIsFull(int num){
		// The limit is inclusive. With 28 held and a limit of 30, adding 2 gives 30 and is
		// allowed, while adding 3 gives 31 and the pack counts as full.
		if (wupingNum + num > wupingMax)
			return true;
		return false;
	}

	/**展示携带物品列表 */
	public void ShowHandThingList(bool store){
		// In tutorial stages 15 and 19, opening the pack turns off the pointer tip.
		if(GameData.gameLevel == 0){
			if(TrainManager.instance.trainStart == 15 || TrainManager.instance.trainStart == 19){
				PointTipNewManager.instance.SetDisable();
			}
		}
		isStore = store;
		// An empty pack opens only in store mode, so items can still be taken out at a store. The
		// list also stays shut while the player cannot look at things.
		if (wupingNum <= 0 && !isStore)
			return;
		if (PeoplePlayer.instance.CannotLookSomething ())
			return;
		// Store mode swaps the close button for "store all".
		if (isStore) {
			storeAllBtn.SetActive(true);
			closeBtn.SetActive(false);
		} else {
			storeAllBtn.SetActive(false);
			closeBtn.SetActive(true);
		}
		SelectLookOne (-1);
		PeoplePlayer.instance.isLookWuping = true;
		handWupingList.SetActive (true);
        PeoplePlayer.instance.peopleSound.PlayOpenPackage();
	}

	/** 隐藏携带物品列表 */
	public void HideHandThingList(){
		// Uses the same IfCanCook gate as DropLastSelectThing, so the list cannot be closed while
		// that check fails.
		if (!PeoplePlayer.instance.IfCanCook()) {
			return;
		}
		PeoplePlayer.instance.isLookWuping = false;
		handWupingList.SetActive (false);
	}

	/// <summary>
	/// Called when a row is selected. Outside store mode each button appears only when the item is
	/// in the matching Constants table. Most buttons are also suppressed while isLookBaoxiang is
	/// set. In store mode only the store button is shown.
	/// </summary>
	public void ShowActionBtn(Wuping wp){
		if (!isStore) {
			// Dropping is off throughout the tutorial, and SeaStar can never be dropped.
			if(GameData.gameLevel > 0){
				if(!Wuping.SeaStar.Equals(wp)){
					dropBtn.SetActive(true);
				}else{
					dropBtn.SetActive(false);
				}
			}else{
				dropBtn.SetActive(false);
			}
			// Remembered so the GoTo handlers below know which item to act on.
			lastSelectWuping = wp;
			if (Constants.needFire.Contains (wp) && !PeoplePlayer.instance.isLookBaoxiang) {
				needFireBtn.SetActive(true);
			}else{
				needFireBtn.SetActive(false);
			}
			if(Constants.canEat.Contains(wp)){
				eatBtn.SetActive(true);
			}else{
				eatBtn.SetActive(false);
			}
			if(Constants.traps.ContainsKey(wp) && !PeoplePlayer.instance.isLookBaoxiang){
				// In the tutorial a trap can be placed only at stage 19.
				if(GameData.gameLevel == 0){
					if(TrainManager.instance.trainStart == 19){
						putBtn.SetActive(true);
					}else{
						putBtn.SetActive(false);
					}
				}else{
					putBtn.SetActive(true);
				}
			}else{
				putBtn.SetActive(false);
			}
			if(Constants.needKill.ContainsKey(wp) && !PeoplePlayer.instance.isLookBaoxiang){
				killBtn.SetActive(true);
			}else{
				killBtn.SetActive(false);
			}
		    // The water and open buttons are optional in the scene, so each is null-checked.
		    // Put-water tests the keys of boxMap, while drink-water tests its values.
		    if(putWaterBtn != null){
		       if(Constants.boxMap.ContainsKey(wp) && !PeoplePlayer.instance.isLookBaoxiang){
		          putWaterBtn.SetActive(true);
		       }else{
			      putWaterBtn.SetActive(false);
		       }
		    }
            if(dropWaterBtn != null){
                if(Constants.boxGuolvMap.ContainsKey(wp) && !PeoplePlayer.instance.isLookBaoxiang){
                    dropWaterBtn.SetActive(true);
                }else{
                    dropWaterBtn.SetActive(false);
                }
            }
            if(guolvWaterBtn != null){
                if(Constants.boxGuolvMap.ContainsKey(wp) && !PeoplePlayer.instance.isLookBaoxiang){
                    guolvWaterBtn.SetActive(true);
                }else{
                    guolvWaterBtn.SetActive(false);
                }
            }
            if(putOtherBtn != null){
                if(Constants.otherPuts.ContainsKey(wp) && !PeoplePlayer.instance.isLookBaoxiang){
                    putOtherBtn.SetActive(true);
                }else{
                    putOtherBtn.SetActive(false);
                }
            }
		    if(openBtn != null){
		       if(Constants.needOpen.ContainsKey(wp) && !PeoplePlayer.instance.isLookBaoxiang){
			      openBtn.SetActive(true);
		       }else{
			       openBtn.SetActive(false);
		       }
		    }
		    if(drinkWaterBtn != null){
		       if(Constants.boxMap.ContainsValue(wp) && !PeoplePlayer.instance.isLookBaoxiang){
			       drinkWaterBtn.SetActive(true);
			   }else{
				   drinkWaterBtn.SetActive(false);
			   }
		    }
		} else {
			storeBtn.SetActive(true);
		}
	}
	
	/** 隐藏界面底部功能按钮 */
	public void HideActionBtn(){
		dropBtn.SetActive (false);
		storeBtn.SetActive (false);
		needFireBtn.SetActive (false);
		eatBtn.SetActive (false);
		putBtn.SetActive (false);
		killBtn.SetActive (false);
		if (putWaterBtn != null) {
			putWaterBtn.SetActive(false);
		}
		if (drinkWaterBtn != null) {
			drinkWaterBtn.SetActive(false);
		}
        if (putOtherBtn != null) {
            putOtherBtn.SetActive(false);
        }
		if (openBtn != null) {
			openBtn.SetActive(false);
		}
        if (dropWaterBtn != null) {
            dropWaterBtn.SetActive(false);
        }
        if (guolvWaterBtn != null) {
            guolvWaterBtn.SetActive(false);
        }
	}

	/** 丢弃/吃 */
	public void DropLastSelectThing(){
		if (!PeoplePlayer.instance.IfCanCook()) {
			return;
		}
		// Takes one unit of the selected row. The selection and buttons are cleared only when the
		// row's initNum reaches zero, so repeated presses keep working on the same item.
		if (lastSelectItem != null) {
			RemoveHandThing (lastSelectItem.itemWp, 1);
			BuildManager.instance.ReCountCailiaoBySingle (lastSelectItem.itemWp);
			if (lastSelectItem.initNum <= 0) {
				lastSelectItem.ClearSelect ();
				lastSelectItem = null;
				HideActionBtn ();
			}
		}
	}

	/** 减掉烧烤的物料 */
	public void DropLastCookThing(Wuping wp, int num){
		RemoveHandThing (wp, num);
		BuildManager.instance.ReCountCailiaoBySingle (wp);
		// Once the cooked item runs out, its row is deselected and the action buttons are hidden.
		if (handThings [wp] <= 0) {
			handThingsItems[wp].ClearSelect();
			HideActionBtn();
		}
	}

	/** 存入物品 */
	public void StoreLastSelectThing(){
		if (lastSelectItem != null) {
			// One unit leaves the hand only if the store manager accepts it, with the add sound
			// played for the item going into the store.
			if(StoreWupingManager.instance.StoreSomeThing (lastSelectItem.itemWp)){
                PlayAddThingSound(lastSelectItem.itemWp);
				DropLastSelectThing ();
			}
		}
	}

	/** 存入全部物品 */
	public void StoreAllThings(){
		if (wupingNum > 0) {
			if(lastSelectItem != null){
				lastSelectItem.ClearSelect();
				lastSelectItem = null;
				HideActionBtn();
			}
			// After the store manager takes the items, each count is reloaded from its row's
			// initNum, so handThings matches what the rows now show.
			StoreWupingManager.instance.StoreAllThings (handThings);
			foreach(KeyValuePair<Wuping,HandWupingItem> val in handThingsItems){
				handThings[val.Key] = val.Value.initNum;
			}
			wupingNumText.text = wupingNum + " / " + wupingMax;
			wupingNumText2.text = wupingNum + " / " + wupingMax;
            PeoplePlayer.instance.peopleSound.PlayOpenPackage();
		}
	}

	//检查东西是否缺乏
	public bool CheckIfLoseCailiao(Dictionary<Wuping,int> needCailiao){
		// Returns true when the hand, plus the campsite the player last stood at, cannot cover
		// needCailiao, and passes only the remaining shortfall to NeedWuping. For example, with 4
		// needed, 1 in hand and 2 in camp, the missing amount reported is 1.
		bool missing = false;
		Dictionary<Wuping,int> currWuping = new Dictionary<Wuping, int>();
		foreach (KeyValuePair<Wuping, int> item in needCailiao) {
			int c = GetHandThingNum(item.Key);
			if(item.Value > c){
				currWuping.Add(item.Key, item.Value - c);
				missing = true;
			}
		}
		if (missing) {
			//如果到了储存地点
			if(PeoplePlayer.instance.lastMyYingdi != null){
				missing = false;
				Dictionary<Wuping,int> currWupingOut = new Dictionary<Wuping, int>();
				foreach(KeyValuePair<Wuping, int> item in currWuping){
					int c = PeoplePlayer.instance.lastMyYingdi.GetNumByWuping(item.Key);
					if(item.Value > c){
						currWupingOut.Add(item.Key, item.Value - c);
						missing = true;
					}
				}
				if(missing){
					LookDetailNewManager.instance.NeedWuping(currWupingOut);
				}
			}else{
				LookDetailNewManager.instance.NeedWuping(currWuping);
			}
		}
		return missing;
	}

	/**
	 * 去烧烤
	 **/
	public void GoToCook(){
		PeoplePlayer.instance.ToCook (lastSelectWuping);
	}
	
	/**
	 * 去吃
	 **/
	public void GoToEat(){
		PeoplePlayer.instance.ToEat (lastSelectWuping);
	}
	/**
	 * 去丢弃过滤水
	 **/
	public void GoToDropWater(){
		// Emptying a filter container gives back the item that boxGuolvMap maps it to, before the
		// selected unit itself is removed.
		if(Constants.boxGuolvMap.ContainsKey(lastSelectWuping)){
			AddHandThing(Constants.boxGuolvMap[lastSelectWuping],1);
			LookDetailNewManager.instance.GetOneWuping(Constants.boxGuolvMap[lastSelectWuping],1);
		}
		DropLastSelectThing ();
	}
	
	/**
	 * 去过滤
	 **/
	public void GoToGuolvWater(){
		// Filtering needs a filter that can currently work and either a visible campfire or a
		// burning torch. Otherwise the matching hint image is shown and nothing happens.
		if (PeoplePlayer.instance.lastGuolvqi == null || !PeoplePlayer.instance.lastGuolvqi.CanGuolvWater ()) {
			LookImageManager.instance.ShowLookImage(ImageMsg.NeedGuolvqi);
			return;
		}
		if(PeoplePlayer.instance.lastMyFire == null || !PeoplePlayer.instance.lastMyFire.HaveVisibleFire()){
			if(!ToolManager.instance.toolHuoba.IfHuobaFire()){
				LookImageManager.instance.ShowLookImage(ImageMsg.NeedFire);
				return;
			}
		}
		PeoplePlayer.instance.ToGuolv (lastSelectWuping);
	}
	
	/**
	 * 放置陷阱
	 **/
	public void GoToPut(){
        // Counts recorded traps within 10 units of the player. With three already nearby, c is 3,
        // the limit message is shown and nothing is placed.
        int c = 0;
        foreach (KeyValuePair<int, Vector3> item in PlaceManager.instance.trapTotals)
        {
            if (Vector3.Distance(item.Value, PeoplePlayer.instance.transform.position) < 10f)
            {
                c++;
            }
        }
        if (c > 2)
        {
            LookTextManager.instance.ShowLookText(LangUtil.GetValue(LangKey.TooManyTrapsHere));
            return;
        }
		// Clearing currentBuild makes a later StartBuildThing do nothing. The trap item itself is
		// taken by PutTrapThing instead.
		currentBuild = null;
		if (Constants.traps.ContainsKey (lastSelectWuping)) {
			GameObject trapObj = PrefabUtil.ProducePrefab(Constants.traps[lastSelectWuping]);
			PeoplePlayer.instance.ToReadyBuild (trapObj);
			ActionManager.instance.Build ();
		}
		HideHandThingList ();
	}

	/**
	 * 放置他物
	 **/
	public void GoToPutOther(){
		// Works like GoToPut but uses the otherPuts prefab table and has no limit on nearby
		// objects.
		currentBuild = null;
		if (Constants.otherPuts.ContainsKey (lastSelectWuping)) {
			GameObject putObj = PrefabUtil.ProducePrefab(Constants.otherPuts[lastSelectWuping]);
			PeoplePlayer.instance.ToReadyBuild (putObj);
			ActionManager.instance.Build ();
		}
		HideHandThingList ();
	}

	//放置陷阱物品
	public void PutTrapThing(){
		// Takes one unit of the item last selected in ShowActionBtn.
		RemoveHandThing (lastSelectWuping, 1);
	}

	//点击打开
	public void GoToOpen(){
		PeoplePlayer.instance.ToOpen (lastSelectWuping);
	}
	
	/**
	 * 击杀
	 **/
	public void GoToKill(){
		// Killing requires the knife tool object to be active. Otherwise a hint image is shown.
		if (!ToolDefaultManager.instance.knife.gameObject.activeSelf) {
			LookImageManager.instance.ShowLookImage(ImageMsg.NeedStoneKnife);
			return;
		}
		PeoplePlayer.instance.ToKill (lastSelectWuping);
	}
	/** 放置水 */
	public void GoToPutWater(){
        PeoplePlayer.instance.ToPutWaterByBox(lastSelectWuping);
	}
    /** 喝水 */
    public void GoToDrinkWater(){
        PeoplePlayer.instance.ToDrinkWaterByBox(lastSelectWuping);
    }

	/** 减掉包里和营地里的东西 */
	public void RemoveHandAndYingdiCailiao(Dictionary<Wuping,int> cailiao){
		// Takes each material from the hand first and the remainder from the player's last
		// campsite. It never fails: if both together fall short, the campsite count for that item
		// is reduced by what it holds. For example, with 5 needed, 3 held and 1 stored, the hand
		// loses 3 and the camp loses 1.
		bool haveDrop = true;
		Dictionary<Wuping,int> currWuping = new Dictionary<Wuping, int>();
		foreach (KeyValuePair<Wuping, int> item in cailiao) {
			int c = GetHandThingNum(item.Key);
			if(item.Value > c){
				// A hand count of 0 is skipped here. RemoveHandThing would also return early for
				// 0.
				if(c > 0){
					RemoveHandThing(item.Key, c);
				}
				currWuping.Add(item.Key, item.Value - c);
				haveDrop = false;
			}else{
				RemoveHandThing (item.Key, item.Value);
			}
		}
		if (!haveDrop) {
			if(PeoplePlayer.instance.lastMyYingdi != null){
				foreach(KeyValuePair<Wuping, int> item in currWuping){
					if(PeoplePlayer.instance.lastMyYingdi.storeThings.ContainsKey(item.Key)){
						int c = PeoplePlayer.instance.lastMyYingdi.GetNumByWuping(item.Key);
						if(item.Value > c){
							PeoplePlayer.instance.lastMyYingdi.storeThings[item.Key] = PeoplePlayer.instance.lastMyYingdi.storeThings[item.Key] - c;
							PeoplePlayer.instance.lastMyYingdi.storeNum -= c;
						}else{
							PeoplePlayer.instance.lastMyYingdi.storeThings[item.Key] = PeoplePlayer.instance.lastMyYingdi.storeThings[item.Key] - item.Value;
							PeoplePlayer.instance.lastMyYingdi.storeNum -= item.Value;
						}
					}
				}
				StoreWupingManager.instance.lastStoreYingdi = null;
			}
		}
		// Uses the full recipe for the recount, not only the part taken from the hand.
		BuildManager.instance.ReCountCailiaoByDetail (cailiao);
	}

	/// <summary>
	/// Returns a square display size for each item. The listed larger creatures and items get 55 to
	/// 85, and everything else gets 45.
	/// </summary>
	public Vector2 GetWupingHW(Wuping wp){
		if(Wuping.SanjiBirdObj.Equals(wp) || Wuping.HainiaoObj.Equals(wp) || Wuping.YeyaObj.Equals(wp)){
			return new Vector2(70, 70);
		}
		if(Wuping.NianyuFresh.Equals(wp) || Wuping.NianyuCanEat.Equals(wp)){
			return new Vector2(61, 61);
		}
		if(Wuping.DalongxiaFresh.Equals(wp) || Wuping.DalongxiaCanEat.Equals(wp)){
			return new Vector2(85, 85);
		}
		if(Wuping.TuziObj.Equals(wp)){
			return new Vector2(66, 66);
		}
		if(Wuping.BigLeaf.Equals(wp) || Wuping.SeaLuyuFresh.Equals(wp) || Wuping.SeaLuyuCanEat.Equals(wp) || Wuping.BigShuihulu.Equals(wp)){
			return new Vector2(55,55);
		}
		return new Vector2(45, 45);
	}

    /** 播放添加物品的声音 */
    public void PlayAddThingSound(Wuping wp)
    {
        // The checks run in order, so an item that is both meat and a waterPuts key plays the meat
        // clip.
        if(Constants.homeMeats.Contains(wp) || Constants.meatFood.Contains(wp)){
            //播放肉类的声音
            audioSource.clip = addThingMeatClip;
        }else if(Wuping.HardLittleWood.Equals(wp) || Wuping.FireWood.Equals(wp)){
            //播放木材的声音
            audioSource.clip = addThingMucaiClip;
        }else if(Wuping.Shupi.Equals(wp)){
            audioSource.clip = addThingShupiClip;
        }else if(Constants.waterPuts.ContainsKey(wp)){
            audioSource.clip = addThingWaterClip;
        }else{
            audioSource.clip = addThingNormalClip;
        }
        SoundUtil.Play(audioSource);
    }

}
