/*
 * A camp building that is placed, fades in piece by piece, and then holds a store of items kept
 * only as counts. ReadyToPut shows a see-through preview with colliders off, and CheckIfCanPut
 * asks boxInput whether the spot is free. SureToPut starts the build, then BaseUpdate in
 * FixedUpdate fades the sprites in one at a time and calls FinishToBuild after the last one. A
 * loaded building skips this animation: RebuildSaveData restores the position and parses the store
 * from the "Name:count" text that GetPlaceSave writes. Every instance adds itself to
 * PlaceManager.mySaveData in Start, and NotToPut removes it again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 营地的东西都有仓库，每天都会更新仓库
/// </summary>
public class BaseYingdiWupi : BaseWupi
{
	// 造什么东西
	public BuildThing buildThing;

	// 是否完成建造
	protected bool buildFinished = true;

	// 这个有哪些碰撞墙壁
	protected Collider[] colliders;

	// 这个的颜色渲染对象
	public SpriteRenderer[] allSprites;

	// 建造时的渐变时间
	protected float buildTime = 2f;

	// 箱子放在这里不会引起碰撞
	public BoxInput boxInput;

	// 是需要自动隐藏
	protected TreeHidden treeHidden;

	// 仓库对象
	public GameObject storeObj;

	// 是否准备建造
	protected bool doBuild = false;

	// 现在改变的颜色下标
	protected int buildOrder = 0;

	// 睡觉时的两个点，左和右
	public Transform sleepPointLeft;
	public Transform sleepPointRight;

	// 它的仓库ID
	public string stroeId;

	// 仓库可挂载食物
	public HomeMeatEnity[] homeMeats;

	// 仓库当前存储的个数
	public int storeNum = 0;

	// 仓库最大容量
	private int storeMax = 200;

	/**
	 * 原则上，仓库的东西都不存储，只存储数量，以此节约空间
	 */
	public Dictionary<Wuping, int> storeThings = new Dictionary<Wuping, int>();

	void Awake()
	{
		this.colliders = GetComponents<Collider>();
		this.treeHidden = GetComponent<TreeHidden>();
		// The store id and the map icon key are both built from hash codes, so they only tell live
		// instances apart and are not kept across loads.
		this.stroeId = "yingdi" + gameObject.GetHashCode();
	}

	void Start()
	{
		// Registration happens in Start, so GetPlaceSave is called for this building from then on,
		// even during the preview.
		PlaceManager.instance.mySaveData.Add(this);
	}

	void FixedUpdate()
	{
		BaseUpdate();
	}

	protected void BaseUpdate()
	{
		// The animation runs only when buildFinished is false and doBuild is true, which is the
		// state between SureToPut and FinishToBuild; buildFinished starts as true, so an object
		// that never went through ReadyToPut never animates.
		if (!buildFinished)
		{
			// 如果不是建造完成
			if (doBuild)
			{
				// 找开始建造
				buildTime -= Time.deltaTime;
				// 改变颜色
				Color mainColor = allSprites[buildOrder].color;
				// Alpha rises by deltaTime each tick, so a sprite starting at 0 becomes fully
				// visible after about 1 s and then waits out the rest of its 2 s slot.
				if (mainColor.a < 1 && buildOrder < allSprites.Length)
				{
					// 让当前正在亮的颜色逐渐亮起来，还没亮完就等会儿
					allSprites[buildOrder].color = new Color(1, 1, 1, allSprites[buildOrder].color.a + Time.deltaTime);
				}
				// Each sprite gets a 2 s slot; with 3 sprites the build finishes after about 6 s.
				if (buildTime <= 0)
				{
					// 建造时间到 
					buildOrder++;
					if (buildOrder >= allSprites.Length)
					{
						// 最后一个碰撞颜色亮完，建造完成
						buildFinished = true;
						// 改变面部的神态
						PeoplePlayer.instance.ToFinishBuild();

						// 完成建造的处理
						FinishToBuild();
					}
					buildTime = 2f;
				}
			}
		}
	}

	/// <summary>
	/// 放置前置数据
	/// </summary>
	public override void ReadyToPut()
	{
		// 左到右颜色变亮
		// 碰撞内容全部关闭
		this.buildFinished = false;
		// 改变颜色
		for (int i = 0; i < allSprites.Length; i++)
		{
			// 颜色全部调为半透明
			allSprites[i].color = new Color(1, 1, 1, 0.75f);
		}
		// Colliders stay off while the preview is shown, so the unplaced building blocks nothing.
		for (int i = 0; i < colliders.Length; i++)
		{
			// 墙壁失效
			colliders[i].enabled = false;
		}
		// 显示这个物体
		this.gameObject.SetActive(true);

		// boxInput is switched on for the preview because CheckIfCanPut reads it; without one,
		// placing is never allowed.
		if (this.boxInput != null)
		{
			this.boxInput.gameObject.SetActive(true);
		}
		if (this.treeHidden != null)
		{
			this.treeHidden.buildOk = false;
		}
	}

	/// <summary>
	/// 确认建造
	/// </summary>
	public override void SureToPut()
	{
		// 开始建造
		this.doBuild = true;
		// 人物放下去的时候面对要放的方向
		PeoplePlayer.instance.SetPositionFaceRight(transform.position);
		// 更新下碰撞墙壁
		for (int i = 0; i < colliders.Length; i++)
		{
			// Colliders come back on as soon as the build starts, not when it finishes.
			colliders[i].enabled = true;
		}
		// 箱子恢复并隐藏
		for (int i = 0; i < allSprites.Length; i++)
		{
			// Alpha is reset to 0 so the fade in BaseUpdate starts from invisible rather than from
			// the 0.75 preview.
			allSprites[i].color = new Color(1, 1, 1, 0);
		}
		if (this.boxInput != null)
		{
			this.boxInput.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// 撤销不放置
	/// </summary>
	public override void NotToPut()
	{
		for (int i = 0; i < PlaceManager.instance.mySaveData.Count; i++)
		{
			if (PlaceManager.instance.mySaveData[i].GetHashCode() == this.GetHashCode())
			{
				PlaceManager.instance.mySaveData.Remove(this);
			}
		}
		// The object is destroyed after it leaves the save list, so a cancelled preview is not
		// saved.
		GameObject.Destroy(this.gameObject);
	}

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

		// 添加地图上的标识
		MapManager.instance.BuildNewItemShowIcon("yingdi_" + transform.GetHashCode(),
												 transform.position,
												 0,
												 BuildUtil.GetMapSprite(MapThing.Home)
		);
		// 新添加营地的位置
		PlaceManager.instance.awayFromHereVe3.Add(transform.position);
		// Both lists get the same position, so later placement and trap logic that reads them can
		// keep its distance from this camp.
		PlaceManager.instance.awayFromTrapVe3.Add(transform.position);

		// Only in the tutorial level at step 5 does a finished GreenHouse complete the current
		// task.
		if (GameData.gameLevel == 0 && TrainManager.instance.trainStart == 5)
		{
			// 教学完成生存屋
			if (BuildThing.GreenHouse.Equals(buildThing))
			{
				TrainManager.instance.FinishTheTask();
			}
		}
	}

	public override bool CheckIfCanPut()
	{
		// Placement needs a boxInput; a building without one can never be put down.
		return this.boxInput != null && this.boxInput.CanPut();
	}

	/// <summary>
	/// 返回睡觉点的位置，这个会根据当前位置进行计算
	/// </summary>
	public Vector3 GetSleepPoint()
	{
		float x = PeoplePlayer.instance.transform.position.x;
		// The player x is clamped between the two sleep points: with left at 2, right at 6 and the
		// player at 8, the result is 6. y is always 0 and z comes from the left point.
		if (this.sleepPointLeft.position.x > x)
		{
			x = this.sleepPointLeft.position.x;
		}
		if (this.sleepPointRight.position.x < x)
		{
			x = this.sleepPointRight.position.x;
		}

		return new Vector3(x, 0, this.sleepPointLeft.position.z);
	}

	/// <summary>
	/// 显示仓库，有东西再放
	/// </summary>
	public void SetStoreObjShow()
	{
		if (!storeObj.activeSelf)
		{
			storeObj.SetActive(true);
		}
	}

	public void SetStoreObjHidden()
	{
		if (storeObj.activeSelf)
		{
			// The store stays visible if any item has a count above 0; it is hidden only when all
			// counts are 0 or the store is empty.
			foreach (KeyValuePair<Wuping, int> item in storeThings)
			{
				if (item.Value > 0)
				{
					return;
				}
			}
			// 能到这里说明都是0
			storeObj.SetActive(false);
		}
	}

	void OnTriggerEnter(Collider collider)
	{
		if (!this.buildFinished)
		{
			return;
		}

		// In the tutorial level the buttons only appear at step 20.
		if (GameData.gameLevel == 0)
		{
			// 教学没到20这个任务时都不能进入
			if (TrainManager.instance.trainStart != 20)
			{
				return;
			}
		}

		if (Tags.Player.Equals(collider.tag))
		{
			buttons.SetActive(true);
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
		}
	}


	/// <summary>
	/// 隐藏建造按钮
	/// </summary>
	public void HideButtons()
	{
		this.buttons.SetActive(false);
	}

	/// <summary>
	/// 比较显示食物挂架上的东西
	/// </summary>
	public void CheckShowHomeMeats()
	{
		// pos is the next free hook; each unit of a listed meat takes one hook, in the order the
		// dictionary yields its entries.
		int pos = 0;
		foreach (KeyValuePair<Wuping, int> item in storeThings)
		{
			if (Constants.homeMeats.Contains(item.Key) && item.Value > 0)
			{
				for (int i = 0; i < item.Value; i++)
				{
					homeMeats[pos].SetMeat(item.Key);
					pos++;
					// With 3 hooks and 2 of each of two meats, the hooks get A, A, B and the
					// method returns; the disable loop below runs only when some hooks stay empty.
					if (pos >= homeMeats.Length)
					{
						// 超出的都不显示
						return;
					}
				}
			}
		}
		// 剩下的挂架不显示
		for (int i = pos; i < homeMeats.Length; i++)
		{
			homeMeats[i].Disable();
		}
	}

	public override PlaceSave GetPlaceSave()
	{
		PlaceSave pls = new PlaceSave();
		pls.wpName = this.buildThing.ToString();
		pls.x = this.transform.position.x;
		pls.y = this.transform.position.y;
		pls.z = this.transform.position.z;
		string value = string.Empty;
		int index = 0;
		// The store becomes "Name:count" pairs joined by commas with no trailing comma, e.g.
		// "FireWood:3,BigLeaf:1"; an empty store gives an empty string.
		foreach (KeyValuePair<Wuping, int> item in storeThings)
		{
			index++;
			value += item.Key.ToString() + ":" + item.Value;
			// index is counted up before this check, so the comma is left off after the last pair.
			if (index < storeThings.Count)
			{
				value += ",";
			}
		}
		pls.saveData = value;
		pls.lastPutDay = 0;
		pls.checkPutDay = 0;
		pls.isEnd = 0;
		return pls;
	}

	public override void RebuildSaveData(PlaceSave data)
	{
		Vector3 old = new Vector3(data.x, data.y, data.z);
		this.transform.position = old;
		// 新添加营地的位置
		PlaceManager.instance.awayFromHereVe3.Add(old);
		PlaceManager.instance.awayFromTrapVe3.Add(old);
		// doBuild is set while buildFinished keeps its initial true, so the rebuilt building is
		// complete at once and skips the fade.
		this.doBuild = true;
		// 记住，开始建造时碰撞墙壁才可使用
		for (int i = 0; i < colliders.Length; i++)
		{
			colliders[i].enabled = true;
		}
		// 显示颜色
		for (int i = 0; i < allSprites.Length; i++)
		{
			allSprites[i].color = new Color(1, 1, 1, 1);
		}
		if (this.boxInput != null)
		{
			this.boxInput.gameObject.SetActive(false);
		}

		// 假如有存储的话
		if (data.saveData != null && !string.Empty.Equals(data.saveData))
		{
			// Parsing mirrors GetPlaceSave: empty entries, entries without ':' and names that are
			// not Wuping values are skipped.
			string[] dls = data.saveData.Split(',');
			if (dls.Length > 0)
			{
				for (int i = 0; i < dls.Length; i++)
				{
					if (dls[i] != null && !string.Empty.Equals(dls[i]))
					{
						string[] its = dls[i].Split(':');
						if (its.Length > 1)
						{
							if (Enum.IsDefined(typeof(Wuping), its[0]))
							{
								// Convert.ToInt32 throws on a count that is not a number, and
								// Dictionary.Add throws if the same name appears twice.
								int number = Convert.ToInt32(its[1]);
								Wuping storedThing = (Wuping)Enum.Parse(typeof(Wuping), its[0]);
								storeThings.Add(storedThing, number);
								// storeNum is the sum of all counts, which GetStoreNumStr shows
								// against storeMax.
								storeNum += number;
							}
						}
					}
				}
			}
			// 显示仓库的东西
			CheckShowHomeMeats();
			// The store is shown whenever the saved text is non-empty, even if every entry was
			// skipped.
			this.storeObj.SetActive(true);
		}
		else
		{
			this.storeObj.SetActive(false);
		}

		// 添加地图上的标识
		MapManager.instance.BuildNewItemShowIcon("yingdi_" + transform.GetHashCode(),
												 old,
												 0,
												 BuildUtil.GetMapSprite(MapThing.Home)
		);
	}

	/// <summary>
	/// 仓库数量的显示文字
	/// </summary>
	public string GetStoreNumStr()
	{
		// Text such as "15 / 200", using the fixed maximum of 200.
		return this.storeNum + " / " + this.storeMax;
	}

	/// <summary>
	/// 仓库中特定物品的数量
	/// </summary>
	/// <param name="wp"></param>
	/// <returns></returns>
	public int GetNumByWuping(Wuping wp)
	{
		if (storeThings.ContainsKey(wp))
		{
			return storeThings[wp];
		}
		else
		{
			return 0;
		}
	}

	public int GetStoreMax()
	{
		return this.storeMax;
	}
}
