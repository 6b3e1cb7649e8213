/*
 * A campfire built like the other camp buildings, which then burns down over time. lifeTime falls
 * in FixedUpdate and, through its ranges, picks one of four fireScale steps (2.5, 1.75, 1, 0).
 * SetFireScale tells DayManager about the change and HideFires switches the visuals, particle
 * sizes and volume to match. Adding wood in ToBigFire raises the fire one step and resets
 * lifeTime. UpdateFire makes an upgraded fire that burns more slowly and still counts after it
 * goes out. The save text holds lifeTime and the upgrade flag, and RebuildSaveData turns it back
 * into the same state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class FireWupi : BaseYingdiWupi
{
	/// <summary>
	/// 大火显示
	/// </summary>
	public GameObject fireBigObj;
	/// <summary>
	/// 中大火显示
	/// </summary>
	public GameObject fireMidObj;
	/// <summary>
	/// 小火
	/// </summary>
	public GameObject fireSmallObj;
	/// <summary>
	/// 没有火
	/// </summary>
	public GameObject fireNoObj;

	/// <summary>
	/// 坐下时的坐标
	/// </summary>
	public Transform sitPoint;

	/// <summary>
	/// 火焰熄灭的寿命，大于300为大火，200-300为中大火 0-200为小火，小于等于0无火
	/// </summary>
	public float lifeTime = 400;

	/// <summary>
	/// 火焰大小系数，2.5最大，0为无火
	/// </summary>
	private float fireScale = 2.5f;

	/// <summary>
	/// 火焰区域的引导
	/// </summary>
	public GameObject fireHidden;

	/// <summary>
	/// 已经被更新过
	/// </summary>
	private bool isFireUpgraded;

	public GameObject otherButtons;

	public FireCicleEnity fireCicleEnity;

	// 火光的导向粒子

	public EllipsoidParticleEmitter fireParticle;

	/// <summary>
	/// Each array holds minSize, maxSize, minEnergy and maxEnergy for fireParticle, in that order,
	/// for the big, medium and small fire.
	/// </summary>
	private float[] bigFireParam = new float[] { 1.5f, 2f, 1f, 1.2f };
	private float[] midFireParam = new float[] { 1.2f, 1.6f, 0.8f, 1.0f };
	private float[] litFireParam = new float[] { 0.5f, 1f, 0.4f, 0.8f };

	// 火物体
	public GameObject fireObj;

	// 隐藏火的按钮和增加柴火的按钮
	public GameObject hideFireBtn;
	public GameObject addWoodBtn;

	// 自己的声音
	private AudioSource audioSource;

	// 自己烹饪的时候的那个东西
	public Transform cookThingObj;
	// 烹饪时的两个坐标
	private Vector3 cookBigFirePos = new Vector3(0f, 0.289f, 0.259f);
	/// <summary>
	/// ShowCookThing places the cooked item at the higher point over a big or medium fire and at
	/// the lower one over a small fire.
	/// </summary>
	private Vector3 cookSmallFirePos = new Vector3(0f, 0.164f, 0.134f);

	// 检查自己
	private float checkPeopleTime = 2f;

	void Awake()
	{
		// Unlike the base Awake, this one sets nameTag and audioSource and does not fetch
		// treeHidden, so treeHidden stays unset here.
		this.colliders = GetComponents<Collider>();
		this.nameTag = "Fire_" + gameObject.GetHashCode();
		this.audioSource = GetComponent<AudioSource>();
	}

	void Start()
	{
		PlaceManager.instance.mySaveData.Add(this);
	}

	void FixedUpdate()
	{
		BaseUpdate();
		if (this.doBuild)
		{
			// When lifeTime first drops to 0 or below, the tick still reaches the scale code and
			// calls SetFireScale(0). Once it is below 0, this return stops every later tick.
			if (lifeTime < 0)
			{
				return;
			}

			// 新手教学时火不消耗
			if (GameData.gameLevel > 0)
			{
				// Burn rate per second is 1 once upgraded, and WeatherManager.instance.level
				// otherwise; at a level of 2, a fire at 400 lasts 200 s. In the tutorial level
				// lifeTime never falls.
				if (isFireUpgraded)
				{
					// 已经更新过就是普通的
					lifeTime -= Time.deltaTime;
				}
				else
				{
					// 没更新肯定寿命是撑不过去的
					lifeTime -= WeatherManager.instance.level * Time.deltaTime;
				}
			}

			if (lifeTime > 0)
			{
				checkPeopleTime -= Time.deltaTime;
				// The distance check runs every 2 s, not every tick; fireObj turns off beyond 10
				// units from the player and back on within 10.
				if (checkPeopleTime <= 0)
				{
					// 人物距离超过一定范围关闭火焰效果
					if (fireObj.activeSelf)
					{
						if (Vector3.Distance(transform.position, PeoplePlayer.instance.transform.position) > 10)
						{
							fireObj.SetActive(false);
						}
					}
					else
					{
						if (Vector3.Distance(transform.position, PeoplePlayer.instance.transform.position) <= 10)
						{
							fireObj.SetActive(true);
						}
					}

					checkPeopleTime = 2f;
				}
			}

			// 火的大小计算
			if (lifeTime > 300)
			{
				// Each step is set only when it changes, so DayManager and the visuals are not
				// updated on every tick.
				if (this.fireScale != 2.5f)
				{
					SetFireScale(2.5f);
				}
			}
			else if (lifeTime > 200)
			{
				if (this.fireScale != 1.75f)
				{
					SetFireScale(1.75f);
				}
			}
			else if (lifeTime > 0)
			{
				if (this.fireScale != 1f)
				{
					SetFireScale(1f);
				}
			}
			else if (lifeTime <= 0)
			{
				SetFireScale(0f);
			}
		}
	}

	/// <summary>
	/// 设置火的等级
	/// </summary>
	/// <param name="scale"></param>
	public void SetFireScale(float scale)
	{
		// The scale is stored first because HideFires picks its branch from this field.
		this.fireScale = scale;
		// 小于一定级别需要告诉白天管理器增加感冒风险
		DayManager.instance.ChangeFireScale(nameTag, fireScale);
		HideFires();
	}

	/// <summary>
	/// 隐藏火的显示
	/// </summary>
	public void HideFires()
	{
		this.fireBigObj.SetActive(false);
		this.fireMidObj.SetActive(false);
		this.fireSmallObj.SetActive(false);
		this.fireNoObj.SetActive(false);
		// The exact float comparisons work because only the literals 2.5, 1.75, 1 and 0 are ever
		// stored; any other value falls to the no-fire branch.
		if (fireScale == 2.5f)
		{
			// 增加发光半径
			this.fireParticle.minSize = this.bigFireParam[0];
			this.fireParticle.maxSize = this.bigFireParam[1];
			this.fireParticle.minEnergy = this.bigFireParam[2];
			this.fireParticle.maxEnergy = this.bigFireParam[3];

			this.fireBigObj.SetActive(true);
			audioSource.volume = 1f;
		}
		else if (fireScale == 1.75f)
		{
			// 增加发光半径
			this.fireParticle.minSize = this.midFireParam[0];
			this.fireParticle.maxSize = this.midFireParam[1];
			this.fireParticle.minEnergy = this.midFireParam[2];
			this.fireParticle.maxEnergy = this.midFireParam[3];

			this.fireMidObj.SetActive(true);
			audioSource.volume = 0.75f;
		}
		else if (fireScale == 1f)
		{
			// 增加发光半径
			this.fireParticle.minSize = this.litFireParam[0];
			this.fireParticle.maxSize = this.litFireParam[1];
			this.fireParticle.minEnergy = this.litFireParam[2];
			this.fireParticle.maxEnergy = this.litFireParam[3];

			this.fireSmallObj.SetActive(true);
			audioSource.volume = 0.5f;
		}
		else
		{
			// If the player last added wood to this fire, that link is cleared and the knife item
			// icons are counted again.
			if (PeoplePlayer.instance.lastMyFireHashCode == this.transform.GetHashCode())
			{
				PeoplePlayer.instance.lastMyFireHashCode = 0;
				PeoplePlayer.instance.lastMyFire = null;
				// 重新计算可采集物单
				BuildManager.instance.ReCountCailiaoIconsByKnife();
			}

			this.fireObj.SetActive(false);
			this.fireNoObj.SetActive(true);
			// 从白天管理器中移除
			DayManager.instance.RemoveFirePoint(nameTag);
			// An upgraded fire keeps its colliders after it goes out; an unupgraded one stops
			// blocking.
			if (!isFireUpgraded)
			{
				for (int i = 0; i < colliders.Length; i++)
				{
					// 不更新不能影响碰撞
					colliders[i].enabled = false;
				}
			}
			this.buttons.SetActive(false);
			SoundUtil.Stop(this.audioSource);
		}
	}

	public override void NotToPut()
	{
		base.NotToPut();
	}

	/// <summary>
	/// This replaces the base FinishToBuild without calling it, so it adds the sound, the
	/// DayManager fire point, FireManager registration and entry into the fire circle, and adds no
	/// camp map icon.
	/// </summary>
	public override void FinishToBuild()
	{
		// 改变颜色
		for (int i = 0; i < allSprites.Length; i++)
		{
			// 颜色全部调为全亮
			allSprites[i].color = new Color(1, 1, 1, 1);
		}

		// 换个自动隐藏
		if (this.treeHidden != null)
		{
			this.treeHidden.buildOk = true;
		}

		// 启动火焰的声音
		SoundUtil.PlayLoop(this.audioSource);
		audioSource.volume = 1f;
		fireObj.SetActive(true);

		// 添加到白天管理器
		DayManager.instance.BuildFirePoint(transform, nameTag);
		// 添加到火堆管理器中
		FireManager.instance.AddNewFire(this);
		// 直接进入火元素
		fireCicleEnity.EnterFireCircle();

		// 新添加火堆的位置
		PlaceManager.instance.awayFromHereVe3.Add(transform.position);
		PlaceManager.instance.awayFromTrapVe3.Add(transform.position);

		// 教学
		if (GameData.gameLevel == 0 && TrainManager.instance.trainStart == 14)
		{
			// In the tutorial level, finishing the fire at step 14 completes the current task.
			TrainManager.instance.FinishTheTask();
		}
	}

	/// <summary>
	/// 有可见的火吗？
	/// </summary>
	/// <returns></returns>
	public bool HaveVisibleFire()
	{
		if (lifeTime <= 0)
		{
			return false;
		}
		return true;
	}

	// 覆盖下接触的方法对象
	void OnTriggerEnter(Collider collider)
	{
		if (!this.buildFinished)
		{
			return;
		}

		// In the tutorial level, buttons only appear at step 18, and the add-wood and hide-fire
		// buttons are turned off then.
		if (GameData.gameLevel == 0)
		{
			// 教学到了烹饪前不弹出按钮
			if (TrainManager.instance.trainStart != 18)
			{
				return;
			}
			// 加柴火和隐藏火的按钮不能有
			addWoodBtn.SetActive(false);
			hideFireBtn.SetActive(false);
		}

		if (Tags.Player.Equals(collider.tag))
		{
			if (PeoplePlayer.instance.willDoneAction == 4 || PeoplePlayer.instance.willDoneAction == 5)
			{
				// 烧烤倒计时期间不出来按钮
				return;
			}

			// A fire that has gone out only offers otherButtons, and only if it was upgraded.
			if (this.lifeTime <= 0)
			{
				if (isFireUpgraded)
				{
					// 弹出其他按钮
					this.otherButtons.SetActive(true);
				}
			}
			else
			{
				// 有火时就用一般的buttons
				buttons.SetActive(true);
			}
		}
	}

	void OnTriggerExit(Collider collider)
	{
		if (!this.buildFinished)
		{
			return;
		}

		if (Tags.Player.Equals(collider.tag))
		{
			buttons.SetActive(false);
			this.otherButtons.SetActive(false);
		}
	}

	public void ToBigFire()
	{
		if (fireScale == 2.5f)
		{
			LookTextManager.instance.ShowLookText(LangUtil.GetValue(LangKey.FireIsBig));
		}
		else
		{
			// One FireWood is taken only if CheckIfLoseCailiao reports nothing missing.
			if (lifeTime < 0)
			{
				return;
			}
			// 消耗一根柴火
			Dictionary<Wuping, int> removeDic = new Dictionary<Wuping, int> {
				{ Wuping.FireWood,  1}
			};
			if (HandWupingManager.instance.CheckIfLoseCailiao(removeDic) == false)
			{
				// 移除物质
				HandWupingManager.instance.RemoveHandAndYingdiCailiao(removeDic);
				// Wood raises the fire one step and sets lifeTime to the top of the new range:
				// medium to big sets 400, small to medium sets 300. A fire at scale 0 takes the
				// wood without a change here.
				if (fireScale == 1.75f)
				{
					SetFireScale(2.5f);
					lifeTime = 400;
				}
				else if (fireScale == 1f)
				{
					SetFireScale(1.75f);
					lifeTime = 300;
				}
				// 火已经被点燃
				LookDetailNewManager.instance.CostWuping(removeDic);

				// 检查是否是燃料货消耗白桦木
				TaskManager.instance.CheckAddFireWood(1);

				// 记住最近添加柴火的火堆
				PeoplePlayer.instance.lastMyFireHashCode = this.transform.GetHashCode();
				PeoplePlayer.instance.lastMyFire = this;
			}
		}
	}

	public void SetButtonsHide()
	{
		this.buttons.SetActive(false);
	}

	public bool CanCook()
	{
		if (!buildFinished)
		{
			return false;
		}
		// Small, medium and big fires all count, since their scales are 1 or more; only scale 0
		// cannot cook.
		if (fireScale >= 1)
		{
			// 小火的时候能烤
			return true;
		}
		return false;
	}

	/// <summary>
	/// 升级火
	/// </summary>
	public void UpdateFire()
	{
		if (isFireUpgraded)
		{
			LookTextManager.instance.ShowLookText(LangUtil.GetValue(LangKey.IHaveOne));
			return;
		}

		// Upgrading needs at least 20 of myTiliNum, and costs 2 HardLittleWood and 4 BigLeaf.
		if (HealthManager.instance.myTiliNum < 20.0f)
		{
			LookImageManager.instance.ShowLookImage(ImageMsg.LoseTili);
			return;
		}

		Dictionary<Wuping, int> upgradeCost = new Dictionary<Wuping, int>{
			{ Wuping.HardLittleWood, 2 },
			{ Wuping.BigLeaf, 4 }
		};
		if (HandWupingManager.instance.CheckIfLoseCailiao(upgradeCost) == false)
		{
			// 扣除体能
			HealthManager.instance.CostTineng(2, 15f, false);
			// 我消耗这些东西啊
			LookDetailNewManager.instance.CostWuping(upgradeCost);
			// 扣除体素
			HandWupingManager.instance.RemoveHandAndYingdiCailiao(upgradeCost);
			// 升级完成额,新增火炉
			fireHidden.SetActive(true);
			isFireUpgraded = true;

			// 保护火实现
			TaskManager.instance.CheckBuildSomeThing(BuildThing.ProtectFire, 1);
		}
	}

	public void ReGet()
	{
		if (!isFireUpgraded)
		{
			return;
		}

		// ReGet works only on an upgraded fire and gives back the same 2 HardLittleWood and 4
		// BigLeaf the upgrade cost; the 6 passed is their total.
		if (HandWupingManager.instance.CheckPackIsFull(6))
		{
			LookImageManager.instance.ShowLookImage(ImageMsg.PackageFull);
			return;
		}

		// 获取材料
		HandWupingManager.instance.AddHandThing(Wuping.BigLeaf, 4);
		HandWupingManager.instance.AddHandThing(Wuping.HardLittleWood, 2);
		LookDetailNewManager.instance.GetSomeWuping(new Dictionary<Wuping, int> {
			{ Wuping.BigLeaf, 4 },
			{ Wuping.HardLittleWood, 2 }
		});
		PeoplePlayer.instance.peopleSound.PlayCaijiAudioNoLoop();

		// Destroy takes effect at the end of the frame, so the list removals below still run.
		GameObject.Destroy(this.gameObject);
		FireManager.instance.RemoveFire(this);
		for (int i = 0; i < PlaceManager.instance.mySaveData.Count; i++)
		{
			if (PlaceManager.instance.mySaveData[i].GetHashCode() == this.GetHashCode())
			{
				PlaceManager.instance.mySaveData.Remove(this);
			}
		}
	}

	public override PlaceSave GetPlaceSave()
	{
		// An unupgraded fire that has gone out produces no save data.
		if (!isFireUpgraded && lifeTime <= 0)
		{
			return null;
		}
		PlaceSave pls = new PlaceSave();
		pls.wpName = this.buildThing.ToString();
		pls.x = this.transform.position.x;
		pls.y = this.transform.position.y;
		pls.z = this.transform.position.z;
		// The format is "lifeTime,flag", e.g. "250.5,1" for an upgraded fire; InvariantCulture
		// keeps '.' as the decimal point so the comma split still works in any locale.
		string sd = lifeTime.ToString(CultureInfo.InvariantCulture) + ",";
		if (isFireUpgraded)
		{
			sd += "1";
		}
		else
		{
			sd += "0";
		}
		pls.saveData = sd;
		pls.lastPutDay = 0;
		pls.checkPutDay = 0;
		pls.isEnd = 0;
		return pls;
	}

	public override void RebuildSaveData(PlaceSave data)
	{
		Vector3 old = new Vector3(data.x, data.y, data.z);
		this.transform.position = old;
		// 新添加火堆的位置
		PlaceManager.instance.awayFromHereVe3.Add(old);
		PlaceManager.instance.awayFromTrapVe3.Add(old);

		doBuild = true;

		// 先隐藏按钮
		buttons.SetActive(false);
		otherButtons.SetActive(false);


		// 重新记录白天需要的参数
		nameTag = "Fire_" + gameObject.GetHashCode();

		// 添加阳光计算
		DayManager.instance.BuildFirePoint(transform, nameTag);

		if (data.saveData != null && !string.Empty.Equals(data.saveData))
		{
			string[] saveFields = data.saveData.Split(',');
			// With fewer than two fields the method returns here, which also skips the FireManager
			// registration at the end.
			if (saveFields.Length < 2)
			{
				return;
			}

			// 是否已升级
			if ("1".Equals(saveFields[1]))
			{
				isFireUpgraded = true;
				fireHidden.SetActive(true);
			}
			else
			{
				isFireUpgraded = false;
				fireHidden.SetActive(false);
			}
			// The ranges match FixedUpdate, and each lit range also restarts the looping sound at
			// that step's volume.
			lifeTime = Convert.ToSingle(saveFields[0], CultureInfo.InvariantCulture);
			if (lifeTime > 300)
			{
				SetFireScale(2.5f);

				fireObj.SetActive(true);
				// 启动循环声音
				SoundUtil.PlayLoop(this.audioSource);
				audioSource.volume = 1f;
			}
			else if (lifeTime > 200)
			{
				SetFireScale(1.75f);

				fireObj.SetActive(true);
				// 启动循环声音
				SoundUtil.PlayLoop(this.audioSource);
				audioSource.volume = 0.75f;
			}
			else if (lifeTime > 0)
			{
				SetFireScale(1f);

				fireObj.SetActive(true);
				// 启动循环声音
				SoundUtil.PlayLoop(this.audioSource);
				audioSource.volume = 0.5f;
			}
			else if (lifeTime <= 0)
			{
				SetFireScale(0f);
				fireObj.SetActive(false);
			}
		}

		// 添加到火堆管理器中
		FireManager.instance.AddNewFire(this);

	}

	public void FastPlayFire(float time)
	{
		if (lifeTime <= 0)
		{
			return;
		}
		// Fast-forwarding never puts a lit fire out: lifeTime is clamped to at least 30, so 250
		// minus 500 gives 30, which is a small fire.
		this.lifeTime -= time;
		if (this.lifeTime < 30)
		{
			this.lifeTime = 30;
		}
		// 火的大小计算
		if (lifeTime > 300)
		{
			SetFireScale(2.5f);
		}
		else if (lifeTime > 200)
		{
			SetFireScale(1.75f);
		}
		else if (lifeTime > 0)
		{
			SetFireScale(1f);
		}
	}

	/// <summary>
	/// 展示烹饪时火堆上的东西
	/// </summary>
	/// <param name="wp"></param>
	public void ShowCookThing(Wuping wp)
	{
		buttons.SetActive(false);
		this.cookThingObj.GetComponent<SpriteRenderer>().sprite = BuildUtil.GetWupingSprite(wp);
		float thingScale = 0.5f;
		// The item scale comes from the first foodParam value when the item has one, and is 0.5
		// otherwise.
		if (Constants.foodParam.ContainsKey(wp))
		{
			thingScale = Constants.foodParam[wp][0];
		}
		this.cookThingObj.localScale = new Vector3(thingScale, thingScale, thingScale);
		// Above 1.5 means the big or medium fire, which uses the higher cooking point.
		if (fireScale > 1.5f)
		{
			cookThingObj.localPosition = this.cookBigFirePos;
		}
		else
		{
			cookThingObj.localPosition = this.cookSmallFirePos;
		}
		this.cookThingObj.gameObject.SetActive(true);
	}

	/// <summary>
	/// 隐藏烹饪时火堆上的东西
	/// </summary>
	public void HideCookThing()
	{
		if (this.cookThingObj.gameObject.activeSelf)
		{
			this.cookThingObj.gameObject.SetActive(false);
		}
	}
}
