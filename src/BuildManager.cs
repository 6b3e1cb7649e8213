/*
 * Drives the crafting menu. It has a small box of category buttons that fades out on a timer, five
 * category lists of which the Show methods keep one open, and a detail panel for a chosen build.
 * The Show methods store the open list in openTag and save it through PrefsUtil, and Start's
 * coroutine reads it back to reopen that list. ShowBuildDetail fills buildInfo and the material,
 * stamina and tool slots. StartBuild then checks that same buildInfo in a fixed order and either
 * hands a prefab to the player or starts the build in place. At gameLevel 0 most menu actions are
 * gated, by TrainManager steps for the detail panel and by the Train methods for the lists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BuildManager : MonoBehaviour
{
	
	/// <summary>
	/// Set by the first instance's Awake, and other scripts reach this manager through it.
	/// </summary>
	public static BuildManager instance;
	
	/// <summary>
	/// Shown together with the detail panel in ShowBuildDetail and hidden again in CloseBigMenuBox.
	/// </summary>
	public GameObject mengban;
	
	//菜单
	//菜单盒子
	public GameObject boxMune;
	
	//已学盒子
	public GameObject box1List;
	
	//制造盒子
	public GameObject box2List;
	
	//建造盒子
	public GameObject box3List;
	
	//烹饪盒子
	public GameObject box4List;
	
	/// <summary>
	/// Opened by ShowBox5List, and also switched to automatically by the delayed step of
	/// SetLongxiaDinnerEnable.
	/// </summary>
	public GameObject box5List;
	
	//原材料详情
	public GameObject buildDetail;
	
	//详情内容
	private BuildEnity buildInfo;
	
	/// <summary>
	/// Filled with the selected build's sprite from BuildUtil.GetBuildSprite.
	/// </summary>
	public Image buildHeader;
	
	//需求物名称
	public Text buildName;
	
	/// <summary>
	/// Filled with the selected build's description from BuildUtil.GetBuildMsg.
	/// </summary>
	public Text buildIntro;
	
	//所需物品
	//所需材料组件
	public CailiaoItem[] cailiaoItems;
	
	//所需体能组件
	public TinengItem[] tinengItems;

	/// <summary>
	/// Shown whenever the build needs a tool or a fire, not only a knife; needStoneKnifeImage is
	/// set to the axe, knife or fire sprite.
	/// </summary>
	public GameObject needStoneKnife;

	public Image needStoneKnifeImage;

	/// <summary>
	/// Entries of the build lists. buildId identifies each one, and transform.parent.parent is the
	/// row that SetSomeBuildHide and SetLongxiaDinnerEnable switch on and off.
	/// </summary>
	public NeedCailiaoEnity[] needEnitys;
	
	//当前页面选中状态0关闭，1，2，3，4
	public int openTag;
	
	/// <summary>
	/// True while the menu box is shown and counting down; Update only acts while this is set.
	/// </summary>
	private bool selectBox;
	/// <summary>
	/// Seconds left before the box hides. MenuBoxCome sets it to 2.5, so the box stays fully opaque
	/// for 2 seconds and then fades during the last 0.5.
	/// </summary>
	private float selectBoxTime;
	
	/// <summary>
	/// Faded by Update and restored to alpha 1 by HideMenuBox, MenuBoxCome and TrainMenuBoxCom.
	/// </summary>
	public Image[] boxImages;
	
	/// <summary>
	/// Visible whenever some list is open; HideAllItems hides it again.
	/// </summary>
	public GameObject hideBoxBtn;
	
	private void Awake()
	{
		// Only the first instance registers, so a later copy leaves instance pointing at the first
		// one.
		if (instance == null) {
			instance = this;
		}
	}

	// Use this for initialization
	void Start()
	{
		
		StartCoroutine(this.LoadToolHasSelect());
	}
	
	IEnumerator LoadToolHasSelect()
	{
		// The saved list is restored 2 seconds after Start, not on the first frame.
		yield return new WaitForSeconds(2f);
		// Nothing is restored at level 0 or when the saved tag is 0. A tag outside 1 to 5 still
		// sets openTag and shows hideBoxBtn, but no list opens.
		if (GameData.gameLevel > 0) {
			int tag = PrefsUtil.GetToolSwitch();
			if (tag > 0) {
				openTag = tag;
				if (tag == 1) {
					box1List.SetActive(true);
				} else if (tag == 2) {
					box2List.SetActive(true);
				} else if (tag == 3) {
					box3List.SetActive(true);
				} else if (tag == 4) {
					box4List.SetActive(true);
				} else if (tag == 5) {
					box5List.SetActive(true);
				}
				hideBoxBtn.SetActive(true);
				// Called after openTag is set, because ReCountCailiaoIcons skips the entries while
				// openTag is 0.
				ReCountCailiaoIcons();
			}
		}
	}

	// Update is called once per frame
	void Update()
	{
		if (selectBox) {
			// Once under 0.5 s remain, alpha falls by 2 per second. Starting from 1 it reaches
			// about 0 as the timer reaches 0, and HideMenuBox then runs.
			selectBoxTime -= Time.deltaTime;
			if (selectBoxTime < 0.5f) {
				for (int i = 0; i < boxImages.Length; i++) {
					boxImages[i].color = new Color(boxImages[i].color.r, boxImages[i].color.g, boxImages[i].color.b, boxImages[i].color.a - Time.deltaTime * 2);
				}
			}
			if (selectBoxTime <= 0) {
				//执行关闭方式
				HideMenuBox();
			}
		}
	}
	
	/// <summary>
	/// Resets alpha to 1 so the next show is not transparent, and clears the timer and the flag so
	/// Update stops.
	/// </summary>
	void HideMenuBox()
	{
		boxMune.SetActive(false);
		for (int i = 0; i < boxImages.Length; i++) {
			boxImages[i].color = new Color(boxImages[i].color.r, boxImages[i].color.g, boxImages[i].color.b, 1);
		}
		selectBoxTime = 0;
		selectBox = false;
	}
	
	
	//监听打开菜单盒子
	public void ShowBigMenuBox()
	{
		// At level 0 the menu box cannot be toggled; otherwise each call flips between shown and
		// hidden.
		if (GameData.gameLevel == 0) {
			return;
		}
		if (selectBox) {
			HideMenuBox();
		} else {
			MenuBoxCome();
		}
	}
	
	//盒子出现的控制段
	void MenuBoxCome()
	{
		//防止白色盒子
		if (selectBoxTime <= 0.5f) {
			// Alpha is reset only when the box was already fading (0.5 s or less left) or hidden
			// (0). During the first 2 seconds the images are still opaque.
			for (int i = 0; i < boxImages.Length; i++) {
				boxImages[i].color = new Color(boxImages[i].color.r, boxImages[i].color.g, boxImages[i].color.b, 1);
			}
		}
		boxMune.SetActive(true);
		selectBox = true;
		// Every call restarts the full 2.5 s, so pressing a category button keeps the box on
		// screen.
		selectBoxTime = 2.5f;
	}
	
	//隐藏菜单列表
	public void HideAllItems()
	{
		// Closes every list and saves 0, so the restore coroutine opens nothing at the next Start.
		if (GameData.gameLevel == 0) {
			return;
		}
		box1List.SetActive(false);
		box2List.SetActive(false);
		box3List.SetActive(false);
		box4List.SetActive(false);
		box5List.SetActive(false);
		openTag = 0;
		
		hideBoxBtn.SetActive(false);
		
		PrefsUtil.SetToolSwitch(openTag);		
	}
	
	//关闭菜单
	public void CloseBigMenuBox()
	{
		// While the ad tip is open, only the tip closes. The panel stays up, and a second call is
		// needed to close it and free the player.
		if (LookAdTipManager.instance.tipOpen) {
			LookAdTipManager.instance.CloseTip();
		} else {
			// Gives movement back to the player; ShowBuildDetail idles the player when the panel
			// opens.
			PeoplePlayer.instance.ToIdle();
			PeoplePlayer.instance.canMove = true;
			mengban.SetActive(false);
			buildDetail.SetActive(false);
			isOpen = false;
		}
	}
	
	//监听打开列表盒子
	public void ShowBox1List()
	{
		if (GameData.gameLevel == 0) {
			return;
		}
		// The menu box timer restarts even when list 1 is already open. Switching lists,
		// recounting and saving happen only on a change, and the sound plays either way.
		MenuBoxCome();
		if (openTag != 1) {
			openTag = 1;
			buildDetail.SetActive(false);
			
			box2List.SetActive(false);
			box3List.SetActive(false);
			box4List.SetActive(false);
			box5List.SetActive(false);
			box1List.SetActive(true);
			
			hideBoxBtn.SetActive(true);
			ReCountCailiaoIcons();
			
			PrefsUtil.SetToolSwitch(openTag);
		}
		PeoplePlayer.instance.peopleSound.PlayJiemianBoard();
	}
	
	/// <summary>
	/// Same pattern as ShowBox1List for list 2.
	/// </summary>
	public void ShowBox2List()
	{
		if (GameData.gameLevel == 0) {
			return;
		}
		MenuBoxCome();
		if (openTag != 2) {
			openTag = 2;
			buildDetail.SetActive(false);
			
			box1List.SetActive(false);
			box3List.SetActive(false);
			box4List.SetActive(false);
			box5List.SetActive(false);
			box2List.SetActive(true);
			
			hideBoxBtn.SetActive(true);
			ReCountCailiaoIcons();
			
			PrefsUtil.SetToolSwitch(openTag);
		}
		PeoplePlayer.instance.peopleSound.PlayJiemianBoard();
	}
	
	/// <summary>
	/// Same pattern as ShowBox1List for list 3.
	/// </summary>
	public void ShowBox3List()
	{
		if (GameData.gameLevel == 0) {
			return;
		}
		MenuBoxCome();
		if (openTag != 3) {
			openTag = 3;
			buildDetail.SetActive(false);
			
			box1List.SetActive(false);
			box2List.SetActive(false);
			box4List.SetActive(false);
			box5List.SetActive(false);
			box3List.SetActive(true);
			
			hideBoxBtn.SetActive(true);
			ReCountCailiaoIcons();
			
			PrefsUtil.SetToolSwitch(openTag);
		}
		PeoplePlayer.instance.peopleSound.PlayJiemianBoard();
	}
	
	/// <summary>
	/// Same pattern as ShowBox1List for list 4.
	/// </summary>
	public void ShowBox4List()
	{
		if (GameData.gameLevel == 0) {
			return;
		}
		MenuBoxCome();
		if (openTag != 4) {
			openTag = 4;
			buildDetail.SetActive(false);
			
			box1List.SetActive(false);
			box2List.SetActive(false);
			box3List.SetActive(false);
			box5List.SetActive(false);
			box4List.SetActive(true);
			
			hideBoxBtn.SetActive(true);
			ReCountCailiaoIcons();
			
			PrefsUtil.SetToolSwitch(openTag);
		}
		PeoplePlayer.instance.peopleSound.PlayJiemianBoard();
	}
	
	/// <summary>
	/// Same pattern as ShowBox1List for list 5.
	/// </summary>
	public void ShowBox5List()
	{
		if (GameData.gameLevel == 0) {
			return;
		}
		MenuBoxCome();
		if (openTag != 5) {
			openTag = 5;
			buildDetail.SetActive(false);
			
			box1List.SetActive(false);
			box2List.SetActive(false);
			box3List.SetActive(false);
			box4List.SetActive(false);
			box5List.SetActive(true);
			
			hideBoxBtn.SetActive(true);
			ReCountCailiaoIcons();
			
			PrefsUtil.SetToolSwitch(openTag);
		}
		PeoplePlayer.instance.peopleSound.PlayJiemianBoard();
	}
	
	
	//触发查看建造细节
	public void ShowBuildDetail(int id)
	{
		// At level 0 the panel opens only at trainStart steps 5, 14 and 17; other levels pass
		// freely.
		if (GameData.gameLevel == 0 && TrainManager.instance.trainStart != 5 && TrainManager.instance.trainStart != 14 && TrainManager.instance.trainStart != 17) {
			return;
		}
		// No details open while the player is busy with another action.
		if (PeoplePlayer.instance.DoingSomething()) {
			return;
		}
		// buildInfo is kept for StartBuild. If the id has no entry, buildInfo becomes null,
		// nothing is shown, and StartBuild returns at once.
		buildInfo = BuildUtil.GetBuildEnity(id);
		if (buildInfo != null) {
			if (GameData.gameLevel == 0) {
				// At each of the three steps, choosing the build that the step names disables the
				// pointer tip. Any other build leaves the tip in place.
				if (TrainManager.instance.trainStart == 5 && BuildThing.GreenHouse.Equals(buildInfo.buildThing)) {
					PointTipNewManager.instance.SetDisable();
				} else if (TrainManager.instance.trainStart == 14 && BuildThing.Fire.Equals(buildInfo.buildThing)) {
					PointTipNewManager.instance.SetDisable();
				} else if (TrainManager.instance.trainStart == 17 && BuildThing.SmallWaterTrap.Equals(buildInfo.buildThing)) {
					PointTipNewManager.instance.SetDisable();
				}
			}
			buildName.text = BuildUtil.GetBuildName(buildInfo.buildThing);
			buildIntro.text = BuildUtil.GetBuildMsg(buildInfo.buildThing);
			buildHeader.sprite = BuildUtil.GetBuildSprite(buildInfo.buildThing);
			
			int show = 0;
			// Material slots are filled from index 0 in enumeration order. For example, 2
			// materials and 4 slots fill slots 0 and 1, and the next loop disables slots 2 and 3.
			foreach (KeyValuePair<Wuping,int> pair in buildInfo.needCailiao) {
				cailiaoItems[show].SetCailiaoEnable(pair.Key, pair.Value);
				show++;
			}
			for (int i = show; i < cailiaoItems.Length; i++) {
				cailiaoItems[i].SetCailiaoDisable();
			}
			
			int count = 0;
			// Stamina slots are filled the same way. StartBuild later reads slot index 0, 1 and 2
			// as food, water and stamina.
			foreach (KeyValuePair<int,float> cost in buildInfo.needCost) {
				tinengItems[count].SetTinengEnable(cost.Key, cost.Value);
				count++;
			}
			for (int i = count; i < tinengItems.Length; i++) {
				tinengItems[i].SetTinengDisable();
			}

			
			// Only one requirement is shown, with axe before knife before fire, the same order
			// StartBuild checks.
			if (buildInfo.needStoneAx) {
				needStoneKnifeImage.sprite = BuildUtil.GetBuildSprite(BuildThing.StoneAx);
				needStoneKnife.SetActive(true);
			} else if (buildInfo.needStoneKnife) {
				needStoneKnifeImage.sprite = BuildUtil.GetBuildSprite(BuildThing.StoneKnife);
				needStoneKnife.SetActive(true);
			} else if (buildInfo.needFire) {
				needStoneKnifeImage.sprite = BuildUtil.GetBuildSprite(BuildThing.Fire);
				needStoneKnife.SetActive(true);
			} else {
				needStoneKnife.SetActive(false);
			}
			
			buildDetail.SetActive(true);
			
			// The player is idled while the panel is open; CloseBigMenuBox restores movement.
			PeoplePlayer.instance.ToIdle();
			mengban.SetActive(true);
			isOpen = true;
			TaskManager.instance.HideTaskBig();
			PeoplePlayer.instance.peopleSound.PlayJiemianBoard();
		}

	}

	//检查材料丢失
	public void CheckIfLoseCailiao()
	{
		// Gathers shortfalls from the visible material slots. Dictionary.Add needs each visible
		// slot to hold a different Wuping.
		bool need = false;
		Dictionary<Wuping,int> needCailiao = new Dictionary<Wuping, int>();
		for (int i = 0; i<cailiaoItems.Length; i++) {
			if (cailiaoItems[i].gameObject.activeSelf) {
				int lackNum = cailiaoItems[i].ifLoseCailiao();
				if (lackNum > 0) {
					need = true;
					needCailiao.Add(cailiaoItems[i].currentWp, lackNum);
				}
			}
		}
		if (need) {
			// On any shortfall, the missing amounts go to LookDetailNewManager and the panel
			// closes. If every material is met, nothing happens.
			LookDetailNewManager.instance.NeedWuping(needCailiao);
			CloseBigMenuBox();
		}
	}


	
	//开始建造
	public void StartBuild()
	{
		// Checks run in order: weather, bag space, tool and stock limits, materials, stamina,
		// required tool. The first failure shows a message, closes the panel and returns.
		if (buildInfo == null) {
			return;
		}
		// Weather level above 1 blocks both Fire and HandFire.
		if (BuildThing.Fire.Equals(buildInfo.buildThing) && WeatherManager.instance.level > 1) {
			//超过中雨不能建造火堆
			LookImageManager.instance.ShowLookImage(ImageMsg.WeatherRain);
			CloseBigMenuBox();
			return;
		}
		if (BuildThing.HandFire.Equals(buildInfo.buildThing) && WeatherManager.instance.level > 1) {
			LookImageManager.instance.ShowLookImage(ImageMsg.WeatherRain);
			CloseBigMenuBox();
			return;
		}
		if (buildInfo.needPackageNum > 0) {
			// CheckPackIsFull returning true is treated as a full bag here, so the build stops.
			if (HandWupingManager.instance.CheckPackIsFull(buildInfo.needPackageNum)) {
				LookImageManager.instance.ShowLookImage(ImageMsg.PackageFull);
				CloseBigMenuBox();
				return;
			}
		}
		// HandFire is refused while the torch tool object is active.
		if (BuildThing.HandFire.Equals(buildInfo.buildThing) && ToolManager.instance.toolHuoba.gameObject.activeSelf) {
			LookTextManager.instance.ShowLookText(LangUtil.GetValue(LangKey.IHaveOne));
			CloseBigMenuBox();
			return;
		}
		// An existing knife with num above 25 blocks a new one. At 25 or below, making one is
		// allowed. The axe, Wadiqi and HighTool checks below use the same threshold.
		if (BuildThing.StoneKnife.Equals(buildInfo.buildThing) && ToolDefaultManager.instance.knife.gameObject.activeSelf && ToolDefaultManager.instance.knife.num > 25) {
			LookTextManager.instance.ShowLookText(LangUtil.GetValue(LangKey.ItCanUseALongTime));
			CloseBigMenuBox();
			return;
		}
		if (BuildThing.StoneAx.Equals(buildInfo.buildThing) && ToolDefaultManager.instance.ax.gameObject.activeSelf && ToolDefaultManager.instance.ax.num > 25) {
			LookTextManager.instance.ShowLookText(LangUtil.GetValue(LangKey.ItCanUseALongTime));
			CloseBigMenuBox();
			return;
		}
		if (BuildThing.Wadiqi.Equals(buildInfo.buildThing) && ToolDefaultManager.instance.wadiqi.gameObject.activeSelf && ToolDefaultManager.instance.wadiqi.num > 25) {
			LookTextManager.instance.ShowLookText(LangUtil.GetValue(LangKey.ItCanUseALongTime));
			CloseBigMenuBox();
			return;
		}
		if (BuildThing.HighTool.Equals(buildInfo.buildThing) && ToolDefaultManager.instance.highTool.gameObject.activeSelf && ToolDefaultManager.instance.highTool.num > 25) {
			LookTextManager.instance.ShowLookText(LangUtil.GetValue(LangKey.ItCanUseALongTime));
			CloseBigMenuBox();
			return;
		}
		// Refused once GetZuziNum reaches 2.
		if (BuildThing.BambooFork.Equals(buildInfo.buildThing) && ToolManager.instance.toolZuzi.GetZuziNum() >= 2) {
			LookTextManager.instance.ShowLookText(LangUtil.GetValue(LangKey.MakeTooMuch));
			CloseBigMenuBox();
			return;
		}
		if (BuildThing.Gong.Equals(buildInfo.buildThing) && ToolManager.instance.toolGong.gameObject.activeSelf) {
			LookTextManager.instance.ShowLookText(LangUtil.GetValue(LangKey.IHaveOne));
			CloseBigMenuBox();
			return;
		}
		// Arrows need an active gong and fewer than 5 arrows. At 5 or more the build is refused.
		if (BuildThing.Arrow.Equals(buildInfo.buildThing)) {
			if (!ToolManager.instance.toolGong.gameObject.activeSelf) {
				LookImageManager.instance.ShowLookImage(ImageMsg.NeedGong);
				CloseBigMenuBox();
				return;
			} else {
				if (ToolManager.instance.toolGong.GetArrowNum() >= 5) {
					LookTextManager.instance.ShowLookText(LangUtil.GetValue(LangKey.MakeTooMuch));
					CloseBigMenuBox();
					return;
				}
				
			}

		}
		
		//检查材料是否足够
		bool need = false;
		// Same shortfall scan as CheckIfLoseCailiao, but here a shortfall also ends StartBuild.
		Dictionary<Wuping,int> needCailiao = new Dictionary<Wuping, int>();
		for (int i = 0; i<cailiaoItems.Length; i++) {
			if (cailiaoItems[i].gameObject.activeSelf) {
				int lackNum = cailiaoItems[i].ifLoseCailiao();
				if (lackNum > 0) {
					need = true;
					needCailiao.Add(cailiaoItems[i].currentWp, lackNum);
				}
			}
		}
		if (need) {
			LookDetailNewManager.instance.NeedWuping(needCailiao);
			CloseBigMenuBox();
			return;
		}
        
        //检查人物体能
        for (int i = 0; i<tinengItems.Length; i++) {
            if (tinengItems[i].gameObject.activeSelf) {
                if (!tinengItems[i].canBuild) {
                    // The slot index picks the message: 0 for food, 1 for water, 2 for stamina. A
                    // failing slot at index 3 or higher closes the panel with no message.
                    if (i == 0) {
                        LookImageManager.instance.ShowLookImage(ImageMsg.LoseShiwu);
                    }
                    else if (i == 1) {
                        LookImageManager.instance.ShowLookImage(ImageMsg.LoseWater);
                    }
                    else if (i == 2) {
                        LookImageManager.instance.ShowLookImage(ImageMsg.LoseTili);
                    }
                    CloseBigMenuBox();
                    return;
                }
            }
        }

		// CutStone(4) runs only after every earlier check has passed. No later branch returns, so
		// the tool is used only for a build that goes ahead.
		if (buildInfo.needStoneAx) {
			if (!ToolDefaultManager.instance.ax.gameObject.activeSelf) {
				LookImageManager.instance.ShowLookImage(ImageMsg.NeedStoneAx);
				CloseBigMenuBox();
				return;
			} else {
				ToolDefaultManager.instance.ax.CutStone(4);
				PeoplePlayer.instance.ShowDefaultTool(2);
			}
		} else if (buildInfo.needStoneKnife) {
			if (!ToolDefaultManager.instance.knife.gameObject.activeSelf) {
				LookImageManager.instance.ShowLookImage(ImageMsg.NeedStoneKnife);
				CloseBigMenuBox();
				return;
			} else {
				ToolDefaultManager.instance.knife.CutStone(4);
				PeoplePlayer.instance.ShowDefaultTool(1);
			}

		} else if (buildInfo.needFire) {
			// A fire requirement only checks that lastMyFire exists; nothing is consumed.
			if ((PeoplePlayer.instance.lastMyFire == null)) {
				{
					LookImageManager.instance.ShowLookImage(ImageMsg.NeedFire);
					CloseBigMenuBox();
					return;
				}
			}
		}
		// Closes the panel and restores movement before the build starts on either branch.
		CloseBigMenuBox();
		//非探索类建造直接开始
		string prefab = BuildUtil.GetPrefabName(buildInfo.buildThing);
		// A prefab name means a placed build: the spawned object goes to the player to position,
		// and SureBuildThing records it with the current camp. A null name starts the build in
		// place at once.
		if (prefab != null) {
			GameObject buildObj = PrefabUtil.ProducePrefab(prefab);
			PeoplePlayer.instance.ToReadyBuild(buildObj);
			//animation状态切换
			ActionManager.instance.Build();
			HandWupingManager.instance.SureBuildThing(buildInfo, PeoplePlayer.instance.lastMyYingdi);
		} else {
			//探索类建造直接建造
			HandWupingManager.instance.SureBuildThing(buildInfo, PeoplePlayer.instance.lastMyYingdi);
			HandWupingManager.instance.StartBuildThing();
			PeoplePlayer.instance.ReadyStayBuild(buildInfo.buildThing);
			PeoplePlayer.instance.peopleSound.PlayCaijiAudio();
			//判断状态，如果是笼子+开始，如果是时刻，立即开始煮肉干
			if (buildInfo.needFire && PeoplePlayer.instance.lastMyFire != null) {
				if (Constants.stayBuildMap.ContainsKey(buildInfo.buildThing)) {
					if (Constants.cookFoodTypeMap.ContainsKey(Constants.stayBuildMap[buildInfo.buildThing])) {
						PeoplePlayer.instance.lastMyFire.ShowCookThing(Constants.stayBuildMap[buildInfo.buildThing]);
					}
				}
			}
			//自动开始煮动物
			if (PeoplePlayer.instance.lastMyYingdi != null) {
				if (Constants.stayBuildMap.ContainsKey(buildInfo.buildThing)) {
					if (Constants.cookFoodTypeMap.ContainsKey(Constants.stayBuildMap[buildInfo.buildThing])) {
						PeoplePlayer.instance.lastMyYingdi.CheckShowHomeMeats();
					}
				}
			}
		}
	}
	
	
	/// <summary>
	/// Knife-based refresh; it is skipped while no list is open.
	/// </summary>
	public void ReCountCailiaoIconsByKnife()
	{
		if (openTag > 0) {
			for (int i = 0; i < needEnitys.Length; i++) {
				needEnitys[i].CheckVisibleByKnife();
			}
		}
	}

	/// <summary>
	/// The ActionManager recount always runs, but the list entries are checked only while a list is
	/// open.
	/// </summary>
	public void ReCountCailiaoIcons()
	{
		ActionManager.instance.ReCountHuobaCailiao();
		if (openTag > 0) {
			for (int i = 0; i < needEnitys.Length; i++) {
				needEnitys[i].CheckVisible();
			}
		}
	}
	
	
	/// <summary>
	/// Same as ReCountCailiaoIcons, but driven by a material dictionary passed in.
	/// </summary>
	public void ReCountCailiaoByDetail(Dictionary<Wuping, int> cailiao)
	{
		ActionManager.instance.ReCountHuobaCailiaoByDetail(cailiao);
		if (openTag > 0) {
			for (int i = 0; i < needEnitys.Length; i++) {
				needEnitys[i].CheckVisibleByCailiao(cailiao);
			}
		}
	}
	
	
	/// <summary>
	/// Same as ReCountCailiaoIcons, but for a single material.
	/// </summary>
	public void ReCountCailiaoBySingle(Wuping wp)
	{
		ActionManager.instance.ReCountHuobaCailiaoBySingle(wp);
		if (openTag > 0) {
			for (int i = 0; i < needEnitys.Length; i++) {
				needEnitys[i].CheckVisibleBySingle(wp);
			}
		}
	}
	
	
	
	//伐木训练盒子
	public void TrainMenuBoxCom()
	{
		// The Train methods run only at level 0, the reverse of the normal gates. They never start
		// the timer, so Update does not fade the box here.
		if (GameData.gameLevel > 0) {
			return;
		}
		for (int i = 0; i < boxImages.Length; i++) {
			boxImages[i].color = new Color(boxImages[i].color.r, boxImages[i].color.g, boxImages[i].color.b, 1);
		}
		boxMune.SetActive(true);
	}
	
	//伐木训练打开列表1
	public void TrainShowBox1List()
	{
		if (GameData.gameLevel > 0) {
			return;
		}
		// Only lists 1 to 3 are touched. Lists 4 and 5 and hideBoxBtn are left alone, and openTag
		// is not saved.
		box2List.SetActive(false);
		box3List.SetActive(false);

		box1List.SetActive(true);
		
		boxMune.SetActive(false);
		
		openTag = 1;
		ReCountCailiaoIcons();
	}
	
	//伐木训只能打开制造物品盒子3
	public void TrainShowBox3List()
	{
		if (GameData.gameLevel > 0) {
			return;
		}
		// Opens list 3 and hides lists 1 and 2, with openTag set to 3 so the recount runs.
		box2List.SetActive(false);
		box3List.SetActive(true);
		
		box1List.SetActive(false);
		
		boxMune.SetActive(false);
		
		openTag = 3;
		ReCountCailiaoIcons();
	}

	/// <summary>
	/// Hides every row whose buildId is not in shows. Rows in shows are left as they are, except
	/// ids 64 and 65, which show only at level 3 once HideTask CookHaixianDacan has ended (value
	/// above 0).
	/// </summary>
	public void SetSomeBuildHide(List<int> shows)
	{
		for (int i = 0; i < needEnitys.Length; i++) {
			if (!shows.Contains(needEnitys[i].buildId)) {
				needEnitys[i].transform.parent.parent.gameObject.SetActive(false);
			} else if (needEnitys[i].buildId == 64 || needEnitys[i].buildId == 65) {
				if (GameData.gameLevel == 3 && HideTaskManager.instance.GetTaskEnd(HideTask.CookHaixianDacan) > 0) {
					needEnitys[i].transform.parent.parent.gameObject.SetActive(true);
				} else {
					needEnitys[i].transform.parent.parent.gameObject.SetActive(false);
				}
			}
		}
	}


    /// <summary>
    /// True while the detail panel is open. Cleared by CloseBigMenuBox and by
    /// LazyShowDalongxiaPoint.
    /// </summary>
    public bool isOpen;
	/// <summary>
	/// Level 3 only. Shows rows 64 and 65, then after 5 seconds switches to list 5 and points at
	/// dalongxiRect.
	/// </summary>
	public void SetLongxiaDinnerEnable()
	{
		if (GameData.gameLevel != 3) {
			return;
		}
		for (int i = 0; i < needEnitys.Length; i++) {
			if (needEnitys[i].buildId == 64 || needEnitys[i].buildId == 65) {
				needEnitys[i].transform.parent.parent.gameObject.SetActive(true);
			}
		}
		StartCoroutine(LazyShowDalongxiaPoint());
	}
	
	/// <summary>
	/// Target that the pointer tip points at after list 5 opens automatically.
	/// </summary>
	public RectTransform dalongxiRect;
	
	/// <summary>
	/// Works like ShowBox5List, but without restarting the menu box timer and without the sound.
	/// </summary>
	void ShowBox5ListAuto()
	{
		if (GameData.gameLevel == 0) {
			return;
		}
		if (openTag != 5) {
			openTag = 5;
			buildDetail.SetActive(false);
			
			box1List.SetActive(false);
			box2List.SetActive(false);
			box3List.SetActive(false);
			box4List.SetActive(false);
			box5List.SetActive(true);
			
			hideBoxBtn.SetActive(true);
			ReCountCailiaoIcons();
			
			PrefsUtil.SetToolSwitch(openTag);
		}
	}
	
	
	IEnumerator LazyShowDalongxiaPoint()
	{
		// Runs 5 seconds after SetLongxiaDinnerEnable.
		yield return new WaitForSeconds(5f);
		ShowBox5ListAuto();
        isOpen = false;
		StartCoroutine(LazyDalongxiaPoint());
	}

	IEnumerator LazyDalongxiaPoint()
	{
		// Waits one frame after list 5 is switched on before giving the pointer tip.
		yield return 0;
		PointTipNewManager.instance.GiveThePointTip(dalongxiRect, PointTipTime.NormalTime);
	}
	
}
