using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/*
 * 玩家角色
 * Walks from MoveControl's preMoveX/preMoveY, carries and places things, and runs the actions that
 * the bag, the build menu and the world buttons start. No animation events exist, so every action
 * that ends by itself is timed here with a coroutine.
 */
public class PeoplePlayer : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so it points at the last PeoplePlayer that woke.
	/// </summary>
	public static PeoplePlayer instance;

	/** 是否可以移动(摇杆) */
	public bool canMove = true;
	/** 当前的动作 0没有 >0正在做(4烧烤 5过滤, 火堆按这两个值判断) */
	public int willDoneAction = 0;
	/** 摇杆方向(未归一化) */
	public float preMoveX = 0f;
	public float preMoveY = 0f;

	/** 在外面掉1点健康需要的秒数: 大雨 / 夜晚 */
	public float cutHealthRainTimeMax = 20f;
	public float cutHealthNightTimeMax = 30f;

	/** 正在追自己的危险动物数 */
	public int inDangerNum = 0;
	/** 是否在水里 */
	public bool intoWater = false;
	/** 是否在看宝箱 */
	public bool isLookBaoxiang = false;
	/** 是否在看背包 */
	public bool isLookWuping = false;
	/** 是否在剧情对话中 */
	public bool isTalking = false;
	/** 是否在摆放东西(可以拖动) */
	public bool moveDrop = false;
	/** 搬着或正在摆放的东西 */
	public GameObject lastCarryObj;

	/** 所在的过滤器 */
	public GuolvqiWupi lastGuolvqi;
	public int lastGuolvqiHashCode = 0;
	/** 所在的火堆 */
	public FireWupi lastMyFire;
	public int lastMyFireHashCode = 0;
	/** 所在的营地 */
	public BaseYingdiWupi lastMyYingdi;
	public int lastMyYingdiHashCode = 0;
	/** 所在的海和沼泽(重叠的算一片水) */
	public List<int> lastSeaEnterHashCode = new List<int>();

	/** 声音 */
	public PeopleSound peopleSound;
	/// <summary>
	/// If left unassigned in the inspector, Awake fills this and the other sound references from
	/// components on the same object.
	/// </summary>
	public ToolSound toolSound;
	public Other2DSound other2DSound;

	public Transform mousePoint;						// 说话文字和图标的锚点
	public Transform headTopPoint;						// 头顶(危险标志、体能变化)
	public SpriteRenderer toolSprite;					// 手上的工具
	public SpriteRenderer handSprite;					// 手上搬的、递的、吃的东西
	public GameObject huobaObj;							// 手上的火把
	public GameObject waterBtn;							// 池塘里的喝水按钮("WaterBtn")

	// willDoneAction values
	private const int ActionCaiji = 1;					// 采集、宰杀、打开
	private const int ActionStayBuild = 2;				// 原地制作
	private const int ActionUse = 3;					// 吃、用容器喝水
	private const int ActionCook = 4;					// 烧烤
	private const int ActionGuolv = 5;					// 过滤
	private const int ActionGive = 6;					// 递东西
	private const int ActionPut = 7;					// 放下、建造
	private const int ActionThrow = 8;					// 投掷出手

	private float stayBuildTime = 3f;					// 原地制作时间
	private float cookTime = 3f;						// 烧烤时间
	private float guolvTime = 3f;						// 过滤时间
	private float killTime = 2f;						// 宰杀时间
	private float openTime = 1f;						// 打开时间
	private float putTime = 0.5f;						// 放下时间
	private float hurtNum = 10f;						// 被咬一次掉的健康

	private Animator anim;
	private float moveSpeed;
	private bool faceRight = true;
	/// <summary>
	/// FaceTo records this, but SetFaceRight does not. A turn made only to aim or throw can
	/// therefore be undone by ToResetShootFaceRight.
	/// </summary>
	private bool walkFaceRight = true;					// 走路时的朝向, 投掷后转回来
	/// <summary>
	/// ToReadyShoot sets this and ToResetShootFaceRight clears it. Move also clears it, so if the
	/// player walks off after a throw, the projectile landing does not turn them around.
	/// </summary>
	private bool resetShootFace = false;
	private bool isWalking = false;
	private bool isSitting = false;
	private bool isSleeping = false;
	private bool isDrinking = false;
	private bool isShooting = false;
	/// <summary>
	/// Set by every bag action. Its finishing coroutine clears it just before ToIdle, which does
	/// not clear it.
	/// </summary>
	private bool usingWuping = false;					// 正在用背包里的东西, 背包不能操作
	private bool building = false;						// 已确认建造, 还没完成
	private bool dropping = false;						// 已确认放下, 还没完成
	private int waterType = -1;							// 0池塘 1海 2沼泽
	/// <summary>
	/// Counts seconds spent exposed. Only the amount over the threshold is subtracted, so leftover
	/// time carries into the next point.
	/// </summary>
	private float cutHealthTime = 0f;
	/// <summary>
	/// Camp the player fell asleep in. ToSit compares it with lastMyYingdi before showing that
	/// camp's buttons again.
	/// </summary>
	private BaseYingdiWupi sleepYingdi;

	// Action bools of the animator; one at a time.
	private static readonly string[] actionAnims = new string[] {
		"DoCaiji", "DoEat", "DoDrink", "DoSit", "DoSleep", "DoGive", "DoShoot", "DoThrow", "DoBuild"
	};

	void Awake () {
		instance = this;
		// PlaceManager.Start moves the player, resets speed and health values and resizes the
		// torch before this object's own Start, so everything is set up here.
		canMove = true;
		willDoneAction = 0;
		preMoveX = 0f;
		preMoveY = 0f;
		inDangerNum = 0;
		// Base speed until ResetSpeed applies the body-state multipliers.
		moveSpeed = Speed.PeopleSpeed;
		// Level 0 never gets SetHealthCutValue, and both values are divisors.
		if (cutHealthRainTimeMax <= 0f) {
			cutHealthRainTimeMax = 20f;
		}
		if (cutHealthNightTimeMax <= 0f) {
			cutHealthNightTimeMax = 30f;
		}
		// Nothing is carried and no fire, camp or filter is near at the start.
		lastCarryObj = null;
		lastGuolvqi = null;
		lastGuolvqiHashCode = 0;
		lastMyFire = null;
		lastMyFireHashCode = 0;
		lastMyYingdi = null;
		lastMyYingdiHashCode = 0;
		if (lastSeaEnterHashCode == null) {
			lastSeaEnterHashCode = new List<int>();
		}
		if (peopleSound == null) {
			peopleSound = GetComponent<PeopleSound>();
		}
		if (toolSound == null) {
			toolSound = GetComponent<ToolSound>();
		}
		if (other2DSound == null) {
			other2DSound = GetComponent<Other2DSound>();
		}
		// May be null. Every animator call in this class checks for that first.
		anim = GetComponentInChildren<Animator>();
		// Facing comes from the sign of the x scale, which is the same value SetFaceRight writes.
		faceRight = transform.localScale.x >= 0f;
		walkFaceRight = faceRight;
		if (toolSprite != null) {
			toolSprite.enabled = false;
		}
		if (handSprite != null) {
			handSprite.enabled = false;
		}
		if (waterBtn != null) {
			waterBtn.SetActive(false);
		}
	}

	void Update () {
		// The hand torch shows while the torch slot is in hand and lit.
		if (huobaObj != null && ToolManager.instance != null && ToolManager.instance.toolHuoba != null) {
			// Polled every frame so the hand torch follows the torch state without a callback.
			bool fire = ToolManager.instance.toolHuoba.IfHuobaFire();
			if (huobaObj.activeSelf != fire) {
				huobaObj.SetActive(fire);
			}
		}
	}

	/// <summary>
	/// Move runs here, so its Time.deltaTime returns the fixed step and the walk speed is per
	/// physics step.
	/// </summary>
	void FixedUpdate () {
		// An aim whose button went away (hidden or released without a throw) is cancelled, or the
		// player would stay unable to move.
		if (isShooting && (OnShootStayPressed.instance == null || !OnShootStayPressed.instance.isDown
				|| !OnShootStayPressed.instance.isActiveAndEnabled)) {
			// The aim line is cleared first, then the pose, then the facing. The cancel check runs
			// before Move, so canMove is already back to true for this step's movement.
			if (PeopleActionTail.instance != null) {
				PeopleActionTail.instance.ResetShoot();
			}
			ToResetShoot();
			ToResetShootFaceRight();
		}
		Move();
		CutHealthOutside();
	}

	//走路
	private void Move () {
		// Walking needs every blocker clear and a non-zero stick. Otherwise an ongoing walk is
		// stopped once, through StopWalk.
		if (canMove && willDoneAction == 0 && !moveDrop && !isSleeping && !isDrinking
				&& (preMoveX != 0f || preMoveY != 0f)) {
			// A joystick push gets the player up from sitting after sleep, because ToSit leaves
			// canMove true.
			if (isSitting) {
				isSitting = false;
				SetAction(null);
			}
			// Phone input is a raw pixel offset, so only the direction is used.
			Vector3 dir = new Vector3(preMoveX, 0f, preMoveY).normalized;
			transform.position += dir * moveSpeed * Time.deltaTime;
			// A purely vertical stick (x == 0) keeps the current facing.
			if (preMoveX > 0f) {
				FaceTo(true);
			} else if (preMoveX < 0f) {
				FaceTo(false);
			}
			resetShootFace = false;
			// The Speed float and the walk loop start only on the first moving step, not every
			// step.
			if (!isWalking) {
				isWalking = true;
				if (anim != null) {
					anim.SetFloat(Anim.Speed, 1f);
				}
				PlayWalkAudio();
			}
		} else if (isWalking) {
			StopWalk();
		}
	}

	/// <summary>
	/// Also called from EnterWater and OutWater during a walk, so the loop switches between the
	/// water and grass sounds without stopping.
	/// </summary>
	private void PlayWalkAudio () {
		if (intoWater) {
			peopleSound.PlayWalkWaterAudio();
		} else {
			peopleSound.PlayWalkGrassAudio();
		}
	}

	// Stops walking before an action; the caller's own sound is played after this.
	private void StopWalk () {
		// The Speed float is reset even when the player was not walking, so an action started from
		// standing still gets the idle pose.
		if (isWalking) {
			isWalking = false;
			peopleSound.EndAudio();
		}
		if (anim != null) {
			anim.SetFloat(Anim.Speed, 0f);
		}
		// Clearing the stick values keeps a stale input from restarting the walk as soon as the
		// action ends.
		preMoveX = 0f;
		preMoveY = 0f;
	}

	/*
	 * 在外面淋大雨或者过夜会掉健康(没在营地和火堆边)
	 */
	private void CutHealthOutside () {
		// The tutorial level never drains health this way.
		if (GameData.gameLevel == 0) {
			return;
		}
		// Shelter only pauses the drain. cutHealthTime keeps its value, so a half-finished
		// interval resumes after leaving.
		if (lastMyYingdi != null || lastMyFire != null) {
			return;
		}
		// Same rule as HealthManager.FastPlayHealth: heavy rain first, otherwise night.
		float max = 0f;
		// Heavy rain wins over night. If neither applies, max stays 0 and the timer does not
		// advance.
		if (WeatherManager.instance.level > 2) {
			max = cutHealthRainTimeMax;
		} else if (DayManager.instance.currentType == 2) {
			max = cutHealthNightTimeMax;
		}
		if (max <= 0f) {
			return;
		}
		cutHealthTime += Time.deltaTime;
		// With max 20 and a 0.02 s fixed step, 1000 steps pass before one point is lost.
		// Subtracting max instead of zeroing keeps the overshoot.
		if (cutHealthTime >= max) {
			cutHealthTime -= max;
			HealthManager.instance.CostTineng(3, 1, false);
		}
	}

	/*
	 * 关卡的健康消耗: [0]夜晚 [1]大雨, 每掉1点健康的秒数
	 */
	public void SetHealthCutValue (float[] values) {
		// Indexes are ordered night first, then rain, which is the opposite of the field order.
		// Missing or non-positive entries keep the current value. For example, {40} changes only
		// the night interval.
		if (values == null) {
			return;
		}
		if (values.Length > 0 && values[0] > 0f) {
			cutHealthNightTimeMax = values[0];
		}
		if (values.Length > 1 && values[1] > 0f) {
			cutHealthRainTimeMax = values[1];
		}
	}

	/*
	 * 根据身体状况重新计算速度
	 */
	public void ResetSpeed () {
		// Each call starts again from the base speed, so the multipliers never stack. If the base
		// were 5, a danger stat gives 3 and stamina under 250 gives 4.
		float speed = Speed.PeopleSpeed;
		HealthManager hm = HealthManager.instance;
		if (hm != null) {
			// Any stat in danger slows the player most; low stamina a little.
			if (hm.myShiwuNum < Constants.shiwuDangerMax || hm.myWaterNum < Constants.waterDangerMax
					|| hm.myHealthNum < Constants.healthDangerMax) {
				speed *= 0.6f;
			} else if (hm.myTiliNum < 250) {
				speed *= 0.8f;
			}
		}
		moveSpeed = speed;
	}

	// ---------------------------------------------------------------------------------------
	// 朝向、锚点
	// ---------------------------------------------------------------------------------------

	public bool GetFaceRight () {
		return faceRight;
	}

	/** 翻转人物(x缩放) */
	public void SetFaceRight (bool right) {
		// Abs keeps the flip from depending on the current sign, so repeating a call changes
		// nothing.
		faceRight = right;
		Vector3 scale = transform.localScale;
		scale.x = right ? Mathf.Abs(scale.x) : -Mathf.Abs(scale.x);
		transform.localScale = scale;
	}

	// A turn of the player's own (walking, placing), kept to turn back after a throw.
	private void FaceTo (bool right) {
		// Only a real change of facing touches the transform. The walking direction is recorded
		// either way.
		walkFaceRight = right;
		if (faceRight != right) {
			SetFaceRight(right);
		}
	}

	/** 放东西的时候面对要放的方向 */
	public void SetPositionFaceRight (Vector3 pos) {
		// An equal x leaves the facing as it is.
		if (pos.x > transform.position.x) {
			FaceTo(true);
		} else if (pos.x < transform.position.x) {
			FaceTo(false);
		}
	}

	/*
	 * 说话文字和图标显示的位置
	 */
	public Transform GetMousePoint () {
		return mousePoint;
	}

	/** 头顶的位置 */
	public Transform GetHeadTopPoint () {
		return headTopPoint;
	}

	// ---------------------------------------------------------------------------------------
	// 状态
	// ---------------------------------------------------------------------------------------

	/** 是否正在做事(做事时不能点别的) */
	public bool DoingSomething () {
		// Sitting and walking are not counted, so both can be interrupted by a new action.
		// Drinking and sleeping leave willDoneAction at 0 and are caught by their own flags.
		return willDoneAction > 0 || lastCarryObj != null || moveDrop || building || dropping
			|| isSleeping || isDrinking || isShooting || usingWuping;
	}

	/** 为true时不能打开背包 */
	public bool CannotLookSomething () {
		return DoingSomething();
	}

	/** 烹饪等用东西的时候为false, 背包不能操作 */
	public bool IfCanCook () {
		// Only usingWuping matters here. A carry, placement or aim does not block it.
		return !usingWuping;
	}

	public bool ifCanSleep () {
		if (DoingSomething() || isSleeping) {
			return false;
		}
		// The tutorial's sleep step must work whatever the stamina.
		if (GameData.gameLevel > 0 && !HealthManager.instance.CanSleep()) {
			return false;
		}
		return true;
	}

	public bool ifSleeping () {
		return isSleeping;
	}

	public bool ifDrinking () {
		return isDrinking;
	}

	// Sets the one action bool (null = none).
	private void SetAction (string action) {
		if (anim == null) {
			return;
		}
		for (int i = 0; i < actionAnims.Length; i++) {
			anim.SetBool(actionAnims[i], actionAnims[i].Equals(action));
		}
	}

	private void SetCarryAnim (bool carry) {
		if (anim != null) {
			anim.SetBool("DoCarry", carry);
		}
	}

	// ---------------------------------------------------------------------------------------
	// 基本动作
	// ---------------------------------------------------------------------------------------

	/** 回到站立 */
	public void ToIdle () {
		// Leaves usingWuping, isShooting, moveDrop, building, dropping and lastCarryObj alone. The
		// flows that own those flags clear them before calling this.
		isSleeping = false;
		isSitting = false;
		isDrinking = false;
		isWalking = false;
		canMove = true;
		willDoneAction = 0;
		preMoveX = 0f;
		preMoveY = 0f;
		if (anim != null) {
			anim.SetFloat(Anim.Speed, 0f);
		}
		SetAction(null);
		// Ends the looping sounds (walk, gather, drink, eat, sleep).
		peopleSound.EndAudio();
		// The tool in hand stays: callers hide it with HideDefaultTool.
		if (lastCarryObj == null && handSprite != null) {
			handSprite.enabled = false;
		}
		// The carry pose comes back only while carrying and not placing, for example after a give
		// that happened while carrying.
		SetCarryAnim(lastCarryObj != null && !moveDrop);
		// isDrinking and isSleeping may have just changed, so the drink button visibility is
		// worked out again.
		ShowWaterBtn();
	}

	/** 采集(东西由采集物自己给) */
	public void ToCaiji () {
		// Has no timer of its own. It lasts until ToIdle is called, either by KillEnd or OpenEnd
		// here or by whatever started the gathering.
		StopWalk();
		canMove = false;
		willDoneAction = ActionCaiji;
		SetAction("DoCaiji");
	}

	/**
	 * 手上显示工具
	 * @tool: 1石刀 2石斧 3挖地器 4高级工具
	 */
	public void ShowDefaultTool (int tool) {
		// Tool ids other than 1 to 4 return before touching the sprite, so whatever tool was shown
		// stays shown.
		BuildThing bt;
		if (tool == 1) {
			bt = BuildThing.StoneKnife;
		} else if (tool == 2) {
			bt = BuildThing.StoneAx;
		} else if (tool == 3) {
			bt = BuildThing.Wadiqi;
		} else if (tool == 4) {
			bt = BuildThing.HighTool;
		} else {
			return;
		}
		toolSprite.sprite = BuildUtil.GetBuildSprite(bt);
		toolSprite.enabled = true;
	}

	/** 隐藏手上的工具 */
	public void HideDefaultTool () {
		toolSprite.enabled = false;
	}

	/** 被动物攻击 */
	public void ToBeHurt (Vector3 attackerPos) {
		// Wakes the player up.
		if (isSleeping || isSitting || isDrinking) {
			// Only sleeping, sitting and drinking are interrupted. A timed action keeps running,
			// and only the health loss and effects apply.
			ToIdle();
		}
		// Uses FaceTo, so turning toward the attacker also becomes the walking direction that a
		// later throw turns back to.
		if (attackerPos.x > transform.position.x) {
			FaceTo(true);
		} else if (attackerPos.x < transform.position.x) {
			FaceTo(false);
		}
		// Costs hurtNum (10) health through the same CostTineng call the exposure drain uses for
		// one point.
		HealthManager.instance.CostTineng(3, hurtNum, false);
		BloodManager.instance.ShowBlood();
		peopleSound.PlayHurtAudio();
	}

	// ---------------------------------------------------------------------------------------
	// 水
	// ---------------------------------------------------------------------------------------

	/**
	 * 进入水里
	 * @type: 0池塘 1海 2沼泽
	 */
	public void EnterWater (int type) {
		// Type is 0 for a pond, 1 for the sea, 2 for a swamp. Only a pond shows the drink button.
		intoWater = true;
		waterType = type;
		ShowWaterBtn();
		if (isWalking) {
			PlayWalkAudio();
		}
	}

	/** 离开水 */
	public void OutWater () {
		intoWater = false;
		waterType = -1;
		// Leaving the water while drinking from the pond stands the player up.
		if (isDrinking) {
			ToIdle();
		}
		ShowWaterBtn();
		if (isWalking) {
			PlayWalkAudio();
		}
	}

	// The drink button shows only in a pond and while free to drink.
	private void ShowWaterBtn () {
		if (waterBtn == null) {
			return;
		}
		// In the sea (type 1) the button is hidden even when the player is free. It also hides
		// while drinking or sleeping.
		bool show = intoWater && waterType == 0 && !isDrinking && !isSleeping;
		if (waterBtn.activeSelf != show) {
			waterBtn.SetActive(show);
		}
	}

	/** 在池塘喝水(HealthManager加水, 喝饱后ToIdle) */
	public void ToDrink () {
		// Has no timer here. Drinking lasts until ToIdle is called, for example from OutWater or
		// ToBeHurt.
		if (isDrinking || DoingSomething()) {
			return;
		}
		// Only pond water can be drunk.
		if (!intoWater || waterType != 0) {
			return;
		}
		// The tutorial's drink step must work even when water is nearly full.
		if (GameData.gameLevel > 0 && !HealthManager.instance.CanDrink()) {
			return;
		}
		StopWalk();
		isDrinking = true;
		canMove = false;
		// The refill only runs while willDoneAction is 0.
		willDoneAction = 0;
		SetAction("DoDrink");
		ShowWaterBtn();
		peopleSound.PlayDrinkAudio();
	}

	/** 用空容器装水 */
	public void ToPutWaterByBox (Wuping wp) {
		if (usingWuping || DoingSomething()) {
			return;
		}
		// boxMap keys are empty containers, so only an empty one that is actually in the bag can
		// be filled.
		if (!Constants.boxMap.ContainsKey(wp) || HandWupingManager.instance.GetHandThingNum(wp) < 1) {
			return;
		}
		if (!intoWater) {
			LookImageManager.instance.ShowLookImage(ImageMsg.NeedInRiver);
			return;
		}
		// The filled kind is chosen from the current waterType before the empty container is
		// spent. The swap is instant, with no animation and no usingWuping.
		Wuping full = GetBoxWater(wp);
		CostOneWuping(wp);
		HandWupingManager.instance.AddHandThing(full, 1);
		LookDetailNewManager.instance.GetOneWuping(full, 1);
	}

	// Pond water is clean, sea water salty, swamp water dirty.
	private Wuping GetBoxWater (Wuping box) {
		// For the sea or swamp, only the bamboo and bark containers have special results. Any
		// other container falls through to its boxMap value.
		if (waterType == 1) {
			if (Wuping.BambooBox.Equals(box)) {
				return Wuping.BambooBoxWithSeaWater;
			} else if (Wuping.ShupiBox.Equals(box)) {
				return Wuping.ShupiBoxWithSeaWater;
			}
		} else if (waterType == 2) {
			if (Wuping.BambooBox.Equals(box)) {
				return Wuping.BambooBoxWithDirtyWater;
			} else if (Wuping.ShupiBox.Equals(box)) {
				return Wuping.ShupiBoxWithDirtyWater;
			}
		}
		return Constants.boxMap[box];
	}

	/** 喝容器里的水 */
	public void ToDrinkWaterByBox (Wuping wp) {
		if (usingWuping || DoingSomething()) {
			return;
		}
		// boxMap values are the clean-water containers, so only those can be drunk here.
		if (!Constants.boxMap.ContainsValue(wp) || HandWupingManager.instance.GetHandThingNum(wp) < 1) {
			return;
		}
		// Without a foodParam entry the fallback is 2 s, 60 water and 0 health. Index 3 is the
		// water amount and index 4 is the health.
		float[] param = Constants.foodParam.ContainsKey(wp) ? Constants.foodParam[wp] : new float[] { 0.6f, 2f, 0f, 60f, 0f };
		float water = param[3];
		// Checked before anything is spent, so a refusal leaves the bag unchanged.
		if (!HealthManager.instance.CanEat(0f, water)) {
			return;
		}
		// The empty container comes back.
		Wuping empty = wp;
		// Reverse lookup of the empty container. The ContainsValue check above ensures a key is
		// found.
		foreach (KeyValuePair<Wuping, Wuping> item in Constants.boxMap) {
			if (item.Value.Equals(wp)) {
				empty = item.Key;
				break;
			}
		}
		CostOneWuping(wp);
		HandWupingManager.instance.AddHandThing(empty, 1);
		HealthManager.instance.AddShiwuEnergy(0f, water, param[4], param[1]);
		TaskManager.instance.CheckDrinkWaterInBox((int)water);
		TaskManager.instance.CheckTrustWater((int)water);
		StartUseWuping(wp, ActionUse, "DoDrink");
		peopleSound.PlayDrinkAudio();
		// The drink pose lasts at least 1 s. For example, a time of 0.5 still gives 1 s.
		StartCoroutine(EndUseWuping(Mathf.Max(param[1], 1f)));
	}

	// ---------------------------------------------------------------------------------------
	// 背包里东西的使用
	// ---------------------------------------------------------------------------------------

	// Takes one from the bag; clears the selection when none is left.
	private void CostOneWuping (Wuping wp) {
		HandWupingManager.instance.DropLastCookThing(wp, 1);
	}

	/// <summary>
	/// The hand shows the item at 0.6 scale. The matching end coroutine clears usingWuping and
	/// hides it through ToIdle.
	/// </summary>
	private void StartUseWuping (Wuping wp, int action, string animName) {
		StopWalk();
		usingWuping = true;
		canMove = false;
		willDoneAction = action;
		SetAction(animName);
		if (handSprite != null) {
			handSprite.sprite = BuildUtil.GetWupingSprite(wp);
			handSprite.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
			handSprite.enabled = true;
		}
	}

	private IEnumerator EndUseWuping (float time) {
		yield return new WaitForSeconds(time);
		usingWuping = false;
		ToIdle();
	}

	/** 吃东西 */
	public void ToEat (Wuping wp) {
		if (usingWuping || DoingSomething()) {
			return;
		}
		if (!Constants.foodParam.ContainsKey(wp) || HandWupingManager.instance.GetHandThingNum(wp) < 1) {
			return;
		}
		// Index 1 is the eating time, 2 is food, 3 is water and 4 is health. All of them are
		// passed to AddShiwuEnergy before the animation starts.
		float[] param = Constants.foodParam[wp];
		float eatTime = param[1];
		float food = param[2];
		float water = param[3];
		float health = param[4];
		if (!HealthManager.instance.CanEat(food, water)) {
			return;
		}
		CostOneWuping(wp);
		HealthManager.instance.AddShiwuEnergy(food, water, health, eatTime);
		// Nutrition history and task checks are skipped in the tutorial. A dish listed in several
		// groups is counted once in each.
		if (GameData.gameLevel > 0) {
			// 记录营养: a dish may count for several groups.
			if (Constants.meatFood.Contains(wp)) {
				PlaceManager.instance.AddFoodHistory(0, food);
				TaskManager.instance.CheckEatMeat(1);
			}
			if (Constants.fruitFood.Contains(wp)) {
				PlaceManager.instance.AddFoodHistory(1, food);
				TaskManager.instance.CheckEatFruit(1);
			}
			if (Constants.co3Food.Contains(wp)) {
				PlaceManager.instance.AddFoodHistory(2, food);
				TaskManager.instance.CheckEatCo3(1);
			}
			TaskManager.instance.CheckEatSomeThing(wp, 1);
			TaskManager.instance.CheckTrustShiwu((int)food);
		}
		StartUseWuping(wp, ActionUse, "DoEat");
		peopleSound.PlayEatAudio();
		//教学吃青蛙肉
		if (GameData.gameLevel == 0 && TrainManager.instance.trainStart == 16) {
			TrainManager.instance.FinishTheTask();
		}
		StartCoroutine(EndUseWuping(Mathf.Max(eatTime, 1f)));
	}

	/** 在火堆上烧烤 */
	public void ToCook (Wuping wp) {
		if (usingWuping || DoingSomething()) {
			return;
		}
		if (!Constants.cookMap.ContainsKey(wp) || HandWupingManager.instance.GetHandThingNum(wp) < 1) {
			return;
		}
		// Refuses with a hint when there is no fire here or the fire cannot cook. Nothing is spent
		// at this point.
		if (lastMyFire == null || !lastMyFire.CanCook()) {
			LookImageManager.instance.ShowLookImage(ImageMsg.NeedFire);
			return;
		}
		// The fire is held locally, so the cook sprite is hidden on the same fire even if
		// lastMyFire changes during the 3 s.
		FireWupi fire = lastMyFire;
		StartUseWuping(wp, ActionCook, "DoCaiji");
		// The food is on the fire, not in hand.
		if (handSprite != null) {
			handSprite.enabled = false;
		}
		fire.ShowCookThing(wp);
		peopleSound.PlayCaijiAudio();
		StartCoroutine(CookEnd(wp, fire));
	}

	private IEnumerator CookEnd (Wuping wp, FireWupi fire) {
		yield return new WaitForSeconds(cookTime);
		// 减掉烧烤的物料
		Wuping cooked = Constants.cookMap[wp];
		CostOneWuping(wp);
		HandWupingManager.instance.AddHandThing(cooked, 1);
		LookDetailNewManager.instance.GetOneWuping(cooked, 1);
		TaskManager.instance.CheckCookSomeThing(cooked, 1);
		// A fire destroyed during cooking compares equal to null, so its sprite is not touched.
		if (fire != null) {
			fire.HideCookThing();
		}
		if (GameData.gameLevel > 0) {
			DeyeTalkManager.instance.DeyeTalk(DeyeTalkType.FireCook);
		}
		usingWuping = false;
		ToIdle();
	}

	/** 过滤水(需要过滤器和火) */
	public void ToGuolv (Wuping wp) {
		if (usingWuping || DoingSomething()) {
			return;
		}
		if (!Constants.boxGuolvMap.ContainsKey(wp) || HandWupingManager.instance.GetHandThingNum(wp) < 1) {
			return;
		}
		if (lastGuolvqi == null) {
			LookImageManager.instance.ShowLookImage(ImageMsg.NeedGuolvqi);
			return;
		}
		// The filter is held locally for the same reason as the fire in ToCook. Its fire is
		// switched on for the duration.
		GuolvqiWupi guolvqi = lastGuolvqi;
		StartUseWuping(wp, ActionGuolv, "DoCaiji");
		guolvqi.SetFire(true);
		peopleSound.PlayCaijiAudio();
		StartCoroutine(GuolvEnd(wp, guolvqi));
	}

	private IEnumerator GuolvEnd (Wuping wp, GuolvqiWupi guolvqi) {
		yield return new WaitForSeconds(guolvTime);
		if (guolvqi != null) {
			guolvqi.SetFire(false);
		}
		// The input maps through boxGuolvMap to an empty container, and boxMap then gives that
		// container's clean-water version.
		Wuping clean = Constants.boxMap[Constants.boxGuolvMap[wp]];
		CostOneWuping(wp);
		HandWupingManager.instance.AddHandThing(clean, 1);
		LookDetailNewManager.instance.GetOneWuping(clean, 1);
		usingWuping = false;
		ToIdle();
	}

	/** 宰杀背包里的动物(石刀由调用者检查) */
	public void ToKill (Wuping wp) {
		if (usingWuping || DoingSomething()) {
			return;
		}
		if (!Constants.needKill.ContainsKey(wp) || HandWupingManager.instance.GetHandThingNum(wp) < 1) {
			return;
		}
		// The animal leaves the bag, so one place less is needed.
		int need = 0;
		foreach (KeyValuePair<Wuping, int> kv in Constants.needKill[wp]) {
			need += kv.Value;
		}
		if (HandWupingManager.instance.CheckPackIsFull(need - 1)) {
			LookImageManager.instance.ShowLookImage(ImageMsg.PackageFull);
			return;
		}
		// Stamina under 40 refuses the kill. Otherwise the knife wears by 8 and stamina drops by
		// 30 before the animal is spent.
		if (HealthManager.instance.myTiliNum < 40) {
			LookImageManager.instance.ShowLookImage(ImageMsg.LoseTili);
			return;
		}
		ToolDefaultManager.instance.knife.CutStone(8);
		HealthManager.instance.CostTineng(2, 30, false);
		CostOneWuping(wp);
		// usingWuping is set before ToCaiji, so the bag stays locked during the 2 s. ToCaiji sets
		// willDoneAction to 1.
		usingWuping = true;
		ToCaiji();
		// The knife is shown for the kill. KillEnd hides it again.
		ShowDefaultTool(1);
		peopleSound.PlayCaijiKnifeAudio();
		StartCoroutine(KillEnd(wp));
	}

	private IEnumerator KillEnd (Wuping wp) {
		yield return new WaitForSeconds(killTime);
		// Each result kind is added and checked against tasks. The details panel then gets the
		// whole result map in one call.
		foreach (KeyValuePair<Wuping, int> kv in Constants.needKill[wp]) {
			HandWupingManager.instance.AddHandThing(kv.Key, kv.Value);
			TaskManager.instance.CheckGetSomeThing(kv.Key, kv.Value);
		}
		LookDetailNewManager.instance.GetSomeWuping(Constants.needKill[wp]);
		usingWuping = false;
		HideDefaultTool();
		ToIdle();
	}

	/** 打开(椰子等) */
	public void ToOpen (Wuping wp) {
		if (usingWuping || DoingSomething()) {
			return;
		}
		if (!Constants.needOpen.ContainsKey(wp) || HandWupingManager.instance.GetHandThingNum(wp) < 1) {
			return;
		}
		// The item is spent now, and the opened result arrives only after openTime.
		CostOneWuping(wp);
		usingWuping = true;
		ToCaiji();
		peopleSound.PlayCaijiAudio();
		StartCoroutine(OpenEnd(Constants.needOpen[wp]));
	}

	private IEnumerator OpenEnd (Wuping result) {
		yield return new WaitForSeconds(openTime);
		HandWupingManager.instance.AddHandThing(result, 1);
		LookDetailNewManager.instance.GetOneWuping(result, 1);
		TaskManager.instance.CheckGetSomeThing(result, 1);
		usingWuping = false;
		ToIdle();
	}

	/** 原地制作(材料已扣除, 采集声音由BuildManager播放) */
	public void ReadyStayBuild (BuildThing bt) {
		// Nothing is checked here. The caller has already spent the materials and decided the
		// player is free.
		StopWalk();
		canMove = false;
		willDoneAction = ActionStayBuild;
		SetAction("DoBuild");
		// The current fire is captured so a cooked dish can clear that fire's cook sprite at the
		// end.
		StartCoroutine(StayBuildEnd(bt, lastMyFire));
	}

	private IEnumerator StayBuildEnd (BuildThing bt, FireWupi fire) {
		yield return new WaitForSeconds(stayBuildTime);
		if (BuildThing.StoneKnife.Equals(bt)) {
			ToolDefaultManager.instance.SetKnifeEnable();
			LookImageFollowManager.instance.ShowIconFollow(ImageFollowType.StoneKnife);
		} else if (BuildThing.StoneAx.Equals(bt)) {
			ToolDefaultManager.instance.SetAxEnable();
			LookImageFollowManager.instance.ShowIconFollow(ImageFollowType.StoneAx);
		} else if (BuildThing.Wadiqi.Equals(bt)) {
			ToolDefaultManager.instance.SetWadiqiEnable();
			LookImageFollowManager.instance.ShowIconFollow(ImageFollowType.Wadiqi);
		} else if (BuildThing.HighTool.Equals(bt)) {
			ToolDefaultManager.instance.SetHighToolEnable();
			LookImageFollowManager.instance.ShowIconFollow(ImageFollowType.HighTool);
		} else if (BuildThing.Gong.Equals(bt)) {
			ToolManager.instance.toolGong.SetToolGongEnable();
			LookImageFollowManager.instance.ShowIconFollow(ImageFollowType.Gong);
		} else if (BuildThing.Arrow.Equals(bt)) {
			ToolManager.instance.toolGong.AddArrow();
			LookImageFollowManager.instance.ShowIconFollow(ImageFollowType.Arrow);
		} else if (BuildThing.BambooFork.Equals(bt)) {
			// The slot shows itself only when the count has just become 1.
			ToolManager.instance.toolZuzi.AddZuzi();
			ToolManager.instance.toolZuzi.SetToolZuziEnable();
			LookImageFollowManager.instance.ShowIconFollow(ImageFollowType.Zhucha);
		} else if (BuildThing.HandFire.Equals(bt)) {
			ToolManager.instance.GetHuobaStart();
			LookImageFollowManager.instance.ShowIconFollow(ImageFollowType.Huoba);
		} else if (Constants.stayBuildMap.ContainsKey(bt)) {
			// Traps, rope, containers and dishes go into the bag.
			Wuping wp = Constants.stayBuildMap[bt];
			// Dishes and other bag results use the recipe's result count, not a fixed 1.
			int resultNum = GetBuildResultNum(bt);
			HandWupingManager.instance.AddHandThing(wp, resultNum);
			LookDetailNewManager.instance.GetOneWuping(wp, resultNum);
			// Only foods listed in cookFoodTypeMap count as cooking, with the task check, the fire
			// sprite and the companion remark.
			if (Constants.cookFoodTypeMap.ContainsKey(wp)) {
				TaskManager.instance.CheckCookSomeThing(wp, resultNum);
				if (fire != null) {
					fire.HideCookThing();
				}
				if (GameData.gameLevel > 0) {
					DeyeTalkManager.instance.DeyeTalk(DeyeTalkType.FireCook);
				}
				// The seafood dinner ends its hidden task.
				if (GameData.gameLevel > 0 && Wuping.CookHaixianDacan.Equals(wp)) {
					HideTaskManager.instance.SetTaskToEnd(HideTask.CookHaixianDacan, 2);
				}
			}
		}
		HideDefaultTool();
		ToIdle();
	}

	// How many one build makes (rope makes 2), from the recipe of that BuildThing.
	private int GetBuildResultNum (BuildThing bt) {
		// Scans recipe ids -1 to 99 and returns the first recipe that builds this thing. If none
		// matches, the result is 1.
		for (int id = -1; id < 100; id++) {
			BuildEnity be = BuildUtil.GetBuildEnity(id);
			if (be != null && bt.Equals(be.buildThing)) {
				return be.buildResultNum;
			}
		}
		return 1;
	}

	// ---------------------------------------------------------------------------------------
	// 递东西(隐藏任务, 东西由调用者扣除)
	// ---------------------------------------------------------------------------------------

	/** 递东西给别人, 手上显示这个东西 */
	public void ToDoGiveWaterByOther (Wuping wp) {
		// The give pose is set first, then the hand shows the item at the same 0.6 scale the bag
		// actions use.
		ToDoGiveByOther();
		if (handSprite != null) {
			handSprite.sprite = BuildUtil.GetWupingSprite(wp);
			handSprite.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
			handSprite.enabled = true;
		}
	}

	/** 递的动作(手上没有东西) */
	public void ToDoGiveByOther () {
		StopWalk();
		canMove = false;
		// Has no timer. The give lasts until ToEndGiveWaterByOther is called.
		willDoneAction = ActionGive;
		SetAction("DoGive");
	}

	/** 结束递东西 */
	public void ToEndGiveWaterByOther () {
		// If the player is still carrying something, the hand sprite is left showing it.
		if (handSprite != null && lastCarryObj == null) {
			handSprite.enabled = false;
		}
		ToIdle();
	}

	// ---------------------------------------------------------------------------------------
	// 睡觉
	// ---------------------------------------------------------------------------------------

	/** 去营地睡觉(HealthManager加体力, 睡饱后ToSit) */
	public void ToSleep (Vector3 sleepPoint) {
		StopWalk();
		// Snaps to the sleep spot on x and z and keeps the current height.
		transform.position = new Vector3(sleepPoint.x, transform.position.y, sleepPoint.z);
		isSitting = false;
		isSleeping = true;
		canMove = false;
		// Like drinking, sleeping uses its own flag and leaves willDoneAction at 0.
		willDoneAction = 0;
		SetAction("DoSleep");
		ShowWaterBtn();
		peopleSound.PlaySleepAudio();
		// Records which camp the player slept in and hides that camp's buttons for the duration.
		sleepYingdi = lastMyYingdi;
		if (sleepYingdi != null) {
			sleepYingdi.HideButtons();
		}
		//教学睡觉
		if (GameData.gameLevel == 0 && TrainManager.instance.trainStart == 20) {
			TrainManager.instance.SleepToWakeUp();
		}
	}

	/** 睡醒坐起来 */
	public void ToSit () {
		isSleeping = false;
		isSitting = true;
		// canMove is already true, so the joystick ends the sit through Move.
		canMove = true;
		willDoneAction = 0;
		SetAction("DoSit");
		peopleSound.EndAudio();
		// The camp buttons hidden for the sleep come back while still in that camp.
		if (GameData.gameLevel > 0 && sleepYingdi != null && sleepYingdi == lastMyYingdi) {
			sleepYingdi.buttons.SetActive(true);
		}
		sleepYingdi = null;
		ShowWaterBtn();
	}

	// ---------------------------------------------------------------------------------------
	// 火把
	// ---------------------------------------------------------------------------------------

	/** 火把大小(也在火把没拿在手上时调用) */
	public void ChangeHuobaScale (bool ifBig) {
		if (huobaObj != null) {
			// The torch object is 1 when big and 0.7 when small. DayManager's light for the torch
			// is resized as well.
			float scale = ifBig ? 1f : 0.7f;
			huobaObj.transform.localScale = new Vector3(scale, scale, scale);
		}
		DayManager.instance.ChangePeopleFireScale(ToolManager.huobaTag, ifBig);
	}

	/** 火把烧完 */
	public void HuobaEndTime () {
		if (huobaObj != null) {
			huobaObj.SetActive(false);
		}
		DayManager.instance.RemovePeopleFirePoint(ToolManager.huobaTag);
		ActionManager.instance.HideHuobaBtn();
	}

	// ---------------------------------------------------------------------------------------
	// 投掷
	// ---------------------------------------------------------------------------------------

	/** 开始瞄准(PeopleActionTail已经画线并转向) */
	public void ToReadyShoot () {
		StopWalk();
		// Does not set willDoneAction. isShooting blocks other actions through DoingSomething, and
		// FixedUpdate cancels the aim if the button goes away.
		isShooting = true;
		resetShootFace = true;
		canMove = false;
		SetAction("DoShoot");
	}

	/** 取消瞄准(按下被拒绝后松开也会调用, 没在瞄准就不管) */
	public void ToResetShoot () {
		// Can be called when no aim is running and then does nothing, so a repeat call is
		// harmless.
		if (!isShooting) {
			return;
		}
		isShooting = false;
		canMove = true;
		SetAction(null);
	}

	/** 瞄准取消或投掷物落地后转回原来的方向(可能调用多次) */
	public void ToResetShootFaceRight () {
		// Ignored while still aiming, and works only once per aim because the flag is cleared.
		if (isShooting || !resetShootFace) {
			return;
		}
		resetShootFace = false;
		SetFaceRight(walkFaceRight);
	}

	/**
	 * 投掷
	 * @toolId: 2石头 3竹叉 4弓箭
	 */
	public void ToThrow (int toolId) {
		// isShooting is cleared first, so releasing the button after the throw is not treated as a
		// cancel in FixedUpdate.
		isShooting = false;
		canMove = false;
		willDoneAction = ActionThrow;
		SetAction("DoThrow");
		// OnShootStayPressed hides the aim line only on cancel.
		PeopleActionTail.instance.ResetShoot();
		StartCoroutine(ThrowOut(toolId));
	}

	private IEnumerator ThrowOut (int toolId) {
		// 出手
		yield return new WaitForSeconds(0.2f);
		// The ammo count is read again at release time, and the slot switches to 0 when the last
		// stone or fork is used.
		ToolManager tm = ToolManager.instance;
		if (toolId == 2) {
			if (tm.toolStone.GetStoneNum() > 0) {
				PeopleActionTail.instance.ThrowStone();
				tm.toolStone.CutStone();
				if (tm.toolStone.GetStoneNum() <= 0) {
					tm.Switch(0);
				}
			}
		} else if (toolId == 3) {
			if (tm.toolZuzi.GetZuziNum() > 0) {
				PeopleActionTail.instance.ThrowZuzi();
				tm.toolZuzi.CutZuzi();
				toolSound.PlayZhuchaAudio();
				if (tm.toolZuzi.GetZuziNum() <= 0) {
					tm.Switch(0);
				}
			}
		} else if (toolId == 4) {
			// Arrows do not switch the slot when they run out. An empty bow only shows a hint.
			if (tm.toolGong.GetArrowNum() > 0) {
				PeopleActionTail.instance.ThrowArrow();
				tm.toolGong.CutArrow();
				toolSound.PlayGongEndAudio();
			} else {
				// Nothing flies, so nothing lands to turn the player back.
				LookImageManager.instance.ShowLookImage(ImageMsg.NeedArrow);
				ToResetShootFaceRight();
			}
		}
		// The throw takes 0.5 s in total. resetShootFace stays set, so the projectile landing can
		// turn the player back.
		yield return new WaitForSeconds(0.3f);
		ToIdle();
	}

	// ---------------------------------------------------------------------------------------
	// 搬运和放下地上的东西
	// ---------------------------------------------------------------------------------------

	/** 捡起地上的东西搬着走 */
	public void ToPickUp (GameObject pickObj, SpriteRenderer pickSprite, float useSize) {
		// Its old place leaves the map grid; SureToPut adds the new one.
		BaseWupi wupi = pickObj.GetComponent<BaseWupi>();
		// The tutorial keeps no map grid, so nothing is removed there.
		if (wupi != null && GameData.gameLevel > 0) {
			PlaceManager.instance.RemoveMoveData(wupi.nameTag, pickObj.transform.position);
		}
		lastCarryObj = pickObj;
		// The real object is hidden while carried, and the hand sprite stands in for it at the
		// given size.
		pickObj.SetActive(false);
		if (handSprite != null) {
			handSprite.sprite = pickSprite != null ? pickSprite.sprite : null;
			handSprite.transform.localScale = new Vector3(useSize, useSize, useSize);
			handSprite.enabled = true;
		}
		SetCarryAnim(true);
		ActionManager.instance.ShowDropBtn();
	}

	/** 准备放下搬着的东西 */
	public void ToReadyDrop () {
		// Does nothing without a carried thing or while a placement is already running.
		if (lastCarryObj == null || moveDrop) {
			return;
		}
		StopWalk();
		canMove = false;
		BaseWupi wupi = lastCarryObj.GetComponent<BaseWupi>();
		// The carried object reappears at the placement spot in front of the player, and the hand
		// sprite and carry pose are dropped.
		lastCarryObj.transform.position = GetPutPos(wupi);
		wupi.ReadyToPut();
		if (handSprite != null) {
			handSprite.enabled = false;
		}
		SetCarryAnim(false);
		moveDrop = true;
	}

	/** 不放了, 继续搬着 */
	public void ToNotDrop () {
		// The cancel button stays up while a drop is being done.
		if (!moveDrop || dropping || lastCarryObj == null) {
			return;
		}
		// The object is hidden again through NotToPut, and the player goes back to carrying with
		// movement allowed.
		lastCarryObj.GetComponent<BaseWupi>().NotToPut();
		moveDrop = false;
		canMove = true;
		if (handSprite != null) {
			handSprite.enabled = true;
		}
		SetCarryAnim(true);
	}

	/** 确认放下 */
	public void ToDoingDrop () {
		if (!moveDrop || dropping || lastCarryObj == null) {
			return;
		}
		moveDrop = false;
		dropping = true;
		canMove = false;
		willDoneAction = ActionPut;
		// Faces the placement spot, which may have been dragged since ToReadyDrop.
		SetPositionFaceRight(lastCarryObj.transform.position);
		SetAction("DoBuild");
		StartCoroutine(DropEnd(lastCarryObj));
	}

	private IEnumerator DropEnd (GameObject dropObj) {
		yield return new WaitForSeconds(putTime);
		// lastCarryObj is cleared before ToIdle, so ToIdle hides the hand sprite and leaves the
		// carry pose off.
		dropObj.GetComponent<BaseWupi>().SureToPut();
		lastCarryObj = null;
		dropping = false;
		SetCarryAnim(false);
		ActionManager.instance.DropFinished();
		ToIdle();
	}

	/** 放下时的检查 */
	public bool CheckCanDrop () {
		if (!moveDrop || lastCarryObj == null) {
			return false;
		}
		// Without a placement in progress the answer is false. Otherwise the object decides.
		return lastCarryObj.GetComponent<BaseWupi>().CheckIfCanPut();
	}

	// In front of the player, on the side faced.
	private Vector3 GetPutPos (BaseWupi wupi) {
		// With distance 3 and facing left, the spot is at x − 3. Height is always 0 and z matches
		// the player.
		float distance = wupi != null ? wupi.GetBuildDistance() : 3f;
		if (!faceRight) {
			distance = -distance;
		}
		return new Vector3(transform.position.x + distance, 0f, transform.position.z);
	}

	// ---------------------------------------------------------------------------------------
	// 建造(营地、火堆、过滤器、路标、陷阱、容器)
	// ---------------------------------------------------------------------------------------

	/** 准备摆放新做的东西 */
	public void ToReadyBuild (GameObject buildObj) {
		// The new object becomes lastCarryObj, so DoingSomething blocks other actions. Unlike a
		// carry, no hand sprite is shown.
		StopWalk();
		canMove = false;
		building = false;
		lastCarryObj = buildObj;
		BaseWupi wupi = buildObj.GetComponent<BaseWupi>();
		buildObj.transform.position = GetPutPos(wupi);
		wupi.ReadyToPut();
		moveDrop = true;
	}

	/** 不建了 */
	public void ToNotBuild () {
		// Ignored once the build is confirmed: its materials are spent.
		if (!moveDrop || building) {
			return;
		}
		// lastCarryObj is cleared before ToIdle, so the hand sprite is hidden and the carry pose
		// stays off.
		GameObject buildObj = lastCarryObj;
		lastCarryObj = null;
		moveDrop = false;
		if (buildObj != null) {
			buildObj.GetComponent<BaseWupi>().NotToPut();
		}
		HideDefaultTool();
		ToIdle();
	}

	/** 确认建造 */
	public void ToDoingBuild () {
		if (!moveDrop || building || lastCarryObj == null) {
			return;
		}
		// The state is set before SureToPut, since traps and boxes call ToFinishBuild inside it.
		moveDrop = false;
		building = true;
		canMove = false;
		willDoneAction = ActionPut;
		SetAction("DoBuild");
		BaseWupi wupi = lastCarryObj.GetComponent<BaseWupi>();
		// 扣除材料(陷阱和容器没有要扣的)
		HandWupingManager.instance.StartBuildThing();
		peopleSound.PlayCaijiAudio();
		wupi.SureToPut();
	}

	/** 建造完成 */
	public void ToFinishBuild () {
		// Ignored unless a build was confirmed, so a stray call cannot clear a carry or placement.
		if (!building) {
			return;
		}
		building = false;
		lastCarryObj = null;
		moveDrop = false;
		HideDefaultTool();
		ToIdle();
		// The action manager is told only after the player state is back to idle.
		ActionManager.instance.BuildFinished();
	}
}
