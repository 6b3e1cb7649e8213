/*
 * Tracks the player's food, water, stamina and health, plus the day counter, and keeps their UI
 * bars in step. Awake fixes each maximum, raising some from saved level statuses, and fills every
 * stat to it. Meals go through AddShiwuEnergy, which queues energy that FixedUpdate feeds in
 * gradually. When nothing is queued, FixedUpdate runs food and water decay, rain refill, sleep and
 * drinking instead. The stamina bar's maximum is always current food plus water, so every food or
 * water change recaps stamina. SetDayTime advances the day, speeds up decay and applies a
 * nutrition-based health change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/**
 * 存储数据、时间进度、健康等属性
 */
public class HealthManager : MonoBehaviour {

	/// <summary>
	/// Set by the first instance to run Awake; later instances leave it unchanged.
	/// </summary>
	public static HealthManager instance;

	public int dayNum = 1;
	public GameObject dayObject;
	public GameObject nightObject;
	public Text dayNumText;
	public Text leftTimeText;

	public TiliNumShow shiwuTineng;
	public TiliNumShow waterTineng;
	public TiliNumShow tiliTineng;
	public TiliNumShow healthTineng;
	private float shiwuNumMax = 1000;
	public float myShiwuNum = 0;
	private float waterNumMax = 600;
	public float myWaterNum = 0;
	private float tiliNumMax = 1600;
	public float myTiliNum = 0;
	private float healthNumMax = 100;
	public float myHealthNum = 0;

	/// <summary>
	/// Seconds between one-point losses of food and water; the maxima shrink as days pass through
	/// ResetShiwuWaterMaxValue.
	/// </summary>
	private float shiwuDownTimeMax = 4;
	private float shiwuDownTime = 4;
	private float waterDownTimeMax = 3;
	private float waterDownTime = 3;
	private float tiliUpTime = 0.2f;
	private float waterUpTime = 0.8f;
	/// <summary>
	/// Amounts still to be fed in by FixedUpdate, filled by AddShiwuEnergy.
	/// </summary>
	private float eatShiwuEnergy = 0;
	private float eatWaterEnergy = 0;
	private float eatTiliEnergy = 0;
	private float eatHealthEnergy = 0;
	/// <summary>
	/// Feeding rate in units per second; FixedUpdate sets it to zero once nothing is pending.
	/// </summary>
	private float eatTimeBetween = 1;

	/// <summary>
	/// Day 50 gives 0.5, so food drops every 3.5 s and water every 2.5 s; from day 150 the cut
	/// stays at 1.5, giving 2.5 s and 1.5 s.
	/// </summary>
	public void ResetShiwuWaterMaxValue() {
		float reduceEnergy = (float)dayNum / 100;
		if (reduceEnergy > 1.5f) {
			reduceEnergy = 1.5f;
		}
		shiwuDownTimeMax = 4 - reduceEnergy;
		waterDownTimeMax = 3 - reduceEnergy;
	}

	void Awake() {
		//唯一实例化
		if (instance == null) {
			instance = this;
		}
		if (dayNum > 999) {
			dayNum = 999;
		}
		dayNumText.text = dayNum + "";

		// Level statuses above 2 raise the food, water and health maxima before the stats are
		// filled.
		if (PrefsUtil.GetLevelStatus(1) > 2) {
			shiwuNumMax += 100;
		}
		if (PrefsUtil.GetLevelStatus(2) > 2) {
			waterNumMax += 50;
		}
		if (PrefsUtil.GetLevelStatus(3) > 2) {
			healthNumMax += 10;
		}

		myShiwuNum = shiwuNumMax;
		myWaterNum = waterNumMax;
		myTiliNum = tiliNumMax;
		myHealthNum = healthNumMax;
		shiwuTineng.ShowTinengNum(myShiwuNum, shiwuNumMax);
		waterTineng.ShowTinengNum(myWaterNum, waterNumMax);
		tiliTineng.ShowTinengNum(myTiliNum, tiliNumMax);
		healthTineng.ShowTinengNum(myHealthNum, healthNumMax);
	}

	/// <summary>
	/// Only one pending kind is fed per step, in the order food, water, health, stamina, so stamina
	/// starts rising only after the other three reach zero or their maxima.
	/// </summary>
	void FixedUpdate() {		
		//进食时，逐步添加食物等效果
		if (eatShiwuEnergy > 0) {
			eatShiwuEnergy -= eatTimeBetween * Time.deltaTime;
			myShiwuNum += eatTimeBetween * Time.deltaTime;
			if (myShiwuNum > shiwuNumMax) {
				myShiwuNum = shiwuNumMax;
				eatShiwuEnergy = 0;
			}
			shiwuTineng.ShowTinengNum(myShiwuNum, shiwuNumMax);
			// The stamina bar is redrawn because its maximum, food plus water, has just grown.
			tiliTineng.ShowTinengNum(myTiliNum, (myShiwuNum + myWaterNum));
		} else if(eatWaterEnergy > 0) {
			eatWaterEnergy -= eatTimeBetween * Time.deltaTime;
			myWaterNum += eatTimeBetween * Time.deltaTime;
			if (myWaterNum > waterNumMax) {
				myWaterNum = waterNumMax;
				eatWaterEnergy = 0;
			}
			waterTineng.ShowTinengNum(myWaterNum, waterNumMax);
			tiliTineng.ShowTinengNum(myTiliNum, (myShiwuNum + myWaterNum));
		} else if(eatHealthEnergy > 0) {
			eatHealthEnergy -= eatTimeBetween * Time.deltaTime;
			myHealthNum += eatTimeBetween * Time.deltaTime;
			if (myHealthNum > healthNumMax) {
				myHealthNum = healthNumMax;
				eatHealthEnergy = 0;
			}
			healthTineng.ShowTinengNum(myHealthNum, healthNumMax);
		} else if(eatTiliEnergy > 0) {
			// Stamina is fed ten times faster than the others: at a rate of 100, 150 pending
			// stamina takes 0.15 s.
			eatTiliEnergy -= 10 * eatTimeBetween * Time.deltaTime;
			myTiliNum += 10 * eatTimeBetween * Time.deltaTime;
			if (myTiliNum >= (myShiwuNum + myWaterNum)) {
				myTiliNum = (myShiwuNum + myWaterNum);
				eatTiliEnergy = 0;
			}
			tiliTineng.ShowTinengNum(myTiliNum, (myShiwuNum + myWaterNum));
		} else {
			// Resetting the rate to zero lets AddShiwuEnergy pick a new rate for the next meal, or
			// at least 10 when no eat time is given.
			if (eatTimeBetween > 0) {
				eatTimeBetween = 0;
			}
			
			if (shiwuDownTime > 0) {
				shiwuDownTime -= Time.deltaTime;
				if (shiwuDownTime <= 0) {
					shiwuDownTime = shiwuDownTimeMax;
					myShiwuNum -= 1;
					shiwuTineng.ShowTinengNum(myShiwuNum, shiwuNumMax);
					if (myTiliNum > (myShiwuNum + myWaterNum)) {
						myTiliNum = (myShiwuNum + myWaterNum);
					}
					tiliTineng.ShowTinengNum(myTiliNum, (myShiwuNum + myWaterNum));
				}
			}

			if (waterDownTime > 0) {
				waterDownTime -= Time.deltaTime;
				if (waterDownTime <= 0) {
					waterDownTime = waterDownTimeMax;
					// When the weather level is above 1, water rises by that level on each tick
					// instead of dropping by one, capped at the water maximum.
					if (WeatherManager.instance.level > 1) { //下雨补充
						myWaterNum += WeatherManager.instance.level;
						if (myWaterNum > waterNumMax) {
							myWaterNum = waterNumMax;
						}
					} else {
						myWaterNum -= 1;
					}
					waterTineng.ShowTinengNum(myWaterNum, waterNumMax);
					if (myTiliNum > (myShiwuNum + myWaterNum)) {
						myTiliNum = (myShiwuNum + myWaterNum);
					}
					tiliTineng.ShowTinengNum(myTiliNum, (myShiwuNum + myWaterNum));
				}
			}

			// While sleeping, stamina gains 16 every 0.8 s (the first gain after 0.2 s), capped at
			// food plus water.
			if (PeoplePlayer.instance.ifSleeping()) {
				tiliUpTime -= Time.deltaTime;
				if (tiliUpTime < 0) {
					tiliUpTime = 0.8f;
					myTiliNum += 16;
					if (myTiliNum >= (myShiwuNum + myWaterNum)) {
						myTiliNum = (myShiwuNum + myWaterNum);
						//睡饱时直接坐起
						if(GameData.gameLevel > 0) {
							PeoplePlayer.instance.ToSit();
							ActionManager.instance.ShowFastPlayBtn();
						}
					} else {
						//记录信任关系
						TaskManager.instance.CheckTrustTili(16);
						TinengChangeManager.instance.SetTinengChange(TinengChange.TiliChange, 16);
					}
					tiliTineng.ShowTinengNum(myTiliNum, (myShiwuNum + myWaterNum));
				}
			}
			
			// While drinking with no queued action, water gains 40 every 0.8 s; at or above the
			// maximum it is capped and the player goes idle.
			if (PeoplePlayer.instance.ifDrinking() && PeoplePlayer.instance.willDoneAction == 0) {
				waterUpTime -= Time.deltaTime;
				if (waterUpTime < 0) {
					waterUpTime = 0.8f;
					myWaterNum += 40;
					//记录信任关系
					TaskManager.instance.CheckDrinkWaterInRiver(40);
					TaskManager.instance.CheckTrustWater(40);
					//气泡表情
					TinengChangeManager.instance.SetTinengChange(TinengChange.WaterChange, 40);
					if (myWaterNum >= waterNumMax) {
						myWaterNum = waterNumMax;
						PeoplePlayer.instance.ToIdle();
						//教学喝水任务
						if(GameData.gameLevel == 0 && TrainManager.instance.trainStart == 6) {
							TrainManager.instance.FinishTheTask();
						}
					}
					waterTineng.ShowTinengNum(myWaterNum, waterNumMax);
				}
			}
		}
	}

	/// <summary>
	/// 125.7 s gives 2 and 5, shown as "2:05".
	/// </summary>
	public void SetLeftTime(float leftTime) {
		int leftM = (int)(leftTime / 60f);
		int leftS = (int)leftTime % 60;
		if(leftS < 10) {
			leftTimeText.text = leftM + ":0" + leftS;
		} else {
			leftTimeText.text = leftM + ":" + leftS;
		}
	}

	/// <summary>
	/// id 0 food, 1 water, 2 stamina, 3 health. canUp keeps food or water from falling below 20. A
	/// negative amount heals, and health is then clamped to its maximum.
	/// </summary>
	public void CostTineng(int id, float amount, bool canUp) {
		if (id == 0) {
			myShiwuNum -= amount;
			if (canUp && myShiwuNum < 20) {
				myShiwuNum = 20;
			}
			TinengChangeManager.instance.SetTinengChange(TinengChange.ShiwuChange, -amount);
			shiwuTineng.ShowTinengNum(myShiwuNum, shiwuNumMax);
		} else if (id == 1) {
			myWaterNum -= amount;
			if (canUp && myWaterNum < 20) {
				myWaterNum = 20;
			}
			TinengChangeManager.instance.SetTinengChange(TinengChange.WaterChange, -amount);
			waterTineng.ShowTinengNum(myWaterNum, waterNumMax);
		} else if(id == 2) {
			// ReCountTili clamps stamina to between 1 and food plus water and redraws its bar;
			// below 10 the tool is switched to slot 0.
			myTiliNum -= amount;
			ReCountTili();
			TinengChangeManager.instance.SetTinengChange(TinengChange.TiliChange, -amount);
			if (myTiliNum < 10) {
				ToolManager.instance.Switch(0);
			}
		} else if(id == 3) {
			// Only the upper bound is clamped here, so damage can take health to zero or below.
			myHealthNum -= amount;
			if (myHealthNum > healthNumMax) {
				myHealthNum = healthNumMax;
			}
			TinengChangeManager.instance.SetTinengChange(TinengChange.HealthChange, -amount);
			healthTineng.ShowTinengNum(myHealthNum, healthNumMax);
		}
	}

	/// <summary>
	/// The floor of 1 is applied after the cap, so it wins when food plus water is below 1.
	/// </summary>
	public void ReCountTili() {
		if (myTiliNum > (myShiwuNum + myWaterNum)) {
			myTiliNum = (myShiwuNum + myWaterNum);
		}
		if (myTiliNum < 1) {
			myTiliNum = 1;
		}
		tiliTineng.ShowTinengNum(myTiliNum, (myShiwuNum + myWaterNum));
	}

	public void SetDayTime() {
		dayObject.SetActive(true);
		nightObject.SetActive(false);
		dayNum += 1;
		if (dayNum > 999) {
			dayNum = 999;
		}
		dayNumText.text = dayNum + "";
		ResetShiwuWaterMaxValue();
		//计算食物营养，扣除健康
		if(GameData.gameLevel > 0) {
			CountMyFoodHealth();
			CheckPeopleStatus();
		}
	}

	/// <summary>
	/// Sums meat, fruit and co3 from the stored history and from in-memory days with keys strictly
	/// between dayNum - 5 and dayNum. Each nutrient under its constant adds its negative shortfall;
	/// the total is divided by 20. A total shortfall of 300 gives -15, so 15 health is lost, at
	/// most 25. With no shortfall, health heals by 6 minus dayNum / 20 (capped at 5): day 40 heals
	/// 4, day 100 onward heals 1.
	/// </summary>
	private void CountMyFoodHealth() {
		if (dayNum < 5) {
			return;
		}
		List<PlaceFood> foods = SqliteUtil.ListMyFoodHistory(GameData.gameLevel, dayNum - 5, dayNum);
		float meat = 0;
		float fruit = 0;
		float co3 = 0;
		for (int i=0; i<foods.Count; i++) {
			meat += foods[i].meatFoodValue;
			fruit += foods[i].fruitFoodValue;
			co3 += foods[i].co3FoodValue;
		}
		// The in-memory history is read under PlaceManager's save lock.
		lock (PlaceManager.instance.saveLock) {
			foreach (KeyValuePair<int, PlaceFood> entry in PlaceManager.instance.foodHistory) {
				if (entry.Key > dayNum - 5 && entry.Key < dayNum) {
					meat += entry.Value.meatFoodValue;
					fruit += entry.Value.fruitFoodValue;
					co3 += entry.Value.co3FoodValue;
				}
			}
		}
		float health = 0;
		if (meat < Constants.FoodMeatMax) {
			health += (meat - Constants.FoodMeatMax);
		}
		if (fruit < Constants.FoodFruitMax) {
			health += (fruit - Constants.FoodFruitMax);
		}
		if (co3 < Constants.FoodCo3Max) {
			health += (co3 - Constants.FoodCo3Max);
		}
		health /= 20;
		if (health < 0) {
			if(health < -25) {
				health = -25;
			}
			CostTineng(3, -health, false);
		} else {
			float increase = dayNum / 20f;
			if (increase > 5) {
				increase = 5;
			}
			CostTineng(3, -6 + increase, false);
			TaskManager.instance.CheckTrustHealth(6-(int)increase);
		}
	}

	/// <summary>
	/// Waits the given seconds, then shows the given image message.
	/// </summary>
	private IEnumerator NeedWhatTypeFood(float time, ImageMsg msg) {
		yield return new WaitForSeconds(time);
		LookImageManager.instance.ShowLookImage(msg);
	}

	public void SetNightTime() {
		dayObject.SetActive(false);
		nightObject.SetActive(true);
	}

	/// <summary>
	/// Sleeping is allowed only if stamina is at least 20 below food plus water.
	/// </summary>
	public bool CanSleep() {
		if ((myTiliNum + 20) > (myShiwuNum + myWaterNum)) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Drinking needs at least 50 free room under the water maximum.
	/// </summary>
	public bool CanDrink() {
		if((myWaterNum + 50) > waterNumMax) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Food is always allowed while stamina is under 500. With food 900 of 1000 and a meal of 200,
	/// the overflow is 100 and stamina gains 200 + 100 = 300, so eating is allowed if stamina is
	/// below 1100. Water may fill up to 50 over its maximum.
	/// </summary>
	public bool CanEat(float energy, float water) {
		if(energy > 0) { //少于500的时候可以多吃
			if (myTiliNum < 500) {
				return true;
			}
			if ((myShiwuNum + energy) <= shiwuNumMax) {
				return true;
			} else {
				// Same overflow rule as AddShiwuEnergy: the part over the food maximum counts
				// double toward stamina and the whole meal adds half.
				float moreEnergy = energy - shiwuNumMax + myShiwuNum;
				float addTili = moreEnergy * 2 + energy / 2;
				if (addTili + myTiliNum < 1400) {
					return true;
				}
			}
		}
		if(water > 0 && (water + myWaterNum) <= (waterNumMax + 50)) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// The rate comes from the larger of energy and water over eatTime: 200 energy, 50 water and 4
	/// s give 50 per second. With no eat time, the rate is raised to at least 10. Energy that fits
	/// under the food maximum also queues half as much stamina. With food at 900 of 1000, 200
	/// energy queues 100 food and 200 + 100 = 300 stamina.
	/// </summary>
	public void AddShiwuEnergy(float energy, float water, float health, float eatTime) {
		if (eatTime > 0) {
			if (energy > 0 && energy >= water) {
				eatTimeBetween = energy / eatTime;
			} else if(water > 0 && energy < water) {
				eatTimeBetween = water / eatTime;
			} else {
				eatTimeBetween = 10;
			}
		} else {
			if(eatTimeBetween < 10) {
				eatTimeBetween = 10;
			}
		}
		if (energy > 0) {
			TinengChangeManager.instance.SetTinengChange(TinengChange.ShiwuChange, energy);
		}
		if (water > 0) {
			TinengChangeManager.instance.SetTinengChange(TinengChange.WaterChange, water);
		}
		if (health > 0) {
			TinengChangeManager.instance.SetTinengChange(TinengChange.HealthChange, health);
		}
		if((myShiwuNum + energy + eatShiwuEnergy) <= shiwuNumMax) {
			eatShiwuEnergy += energy;
			eatTiliEnergy += energy / 2;
		} else {
			float moreEnergy = energy - shiwuNumMax + myShiwuNum + eatShiwuEnergy;
			eatShiwuEnergy = shiwuNumMax - myShiwuNum;
			eatTiliEnergy = moreEnergy * 2 + energy / 2;
		}
		eatWaterEnergy += water;
		eatHealthEnergy += health;
	}

	/// <summary>
	/// Values are taken as given; stamina's bar is drawn last, against the restored food plus
	/// water.
	/// </summary>
	public void ReloadSaveData(float shiwu, float water, float tili, float health) {
		myShiwuNum = shiwu;
		myWaterNum = water;
		myTiliNum = tili;
		myHealthNum = health;
		shiwuTineng.ShowTinengNum(myShiwuNum, shiwuNumMax);
		waterTineng.ShowTinengNum(myWaterNum, waterNumMax);
		healthTineng.ShowTinengNum(myHealthNum, healthNumMax);
		tiliTineng.ShowTinengNum(myTiliNum, (myShiwuNum + myWaterNum));
	}

	public void ReloadDayData(int day) {
		dayNum = day;
		if (dayNum > 999) {
			dayNum = 999;
		}
		dayNumText.text = dayNum + "";
		// Recomputes the decay intervals for the restored day.
		ResetShiwuWaterMaxValue();
	}

	/// <summary>
	/// Applies leftTime seconds of decay in one step: on day 1, 60 s removes 60 / 4 = 15 food and
	/// 60 / 3 = 20 water.
	/// </summary>
	public void FastPlayHealth(float leftTime) {
		myShiwuNum -= leftTime / shiwuDownTimeMax;
		myWaterNum -= leftTime / waterDownTimeMax;
		TinengChangeManager.instance.SetTinengChange(TinengChange.ShiwuChange, -leftTime / shiwuDownTimeMax);
		TinengChangeManager.instance.SetTinengChange(TinengChange.WaterChange, -leftTime / waterDownTimeMax);
		//如果没有搭帐篷或者在火堆边休息，结束的时候扣健康
		if(PeoplePlayer.instance.lastMyYingdi == null && PeoplePlayer.instance.lastMyFire == null) {
			float cutHealth = 0;
			if(WeatherManager.instance.level > 2) { //下雨的话
				cutHealth = -leftTime / PeoplePlayer.instance.cutHealthRainTimeMax;
			} else if(DayManager.instance.currentType == 2) { //夜晚
				cutHealth = -leftTime / PeoplePlayer.instance.cutHealthNightTimeMax;
			}
			if(cutHealth < 0) {
				TinengChangeManager.instance.SetTinengChange(TinengChange.HealthChange, cutHealth);
				myHealthNum += cutHealth;
				healthTineng.ShowTinengNum(myHealthNum, healthNumMax);
			}
		}
		shiwuTineng.ShowTinengNum(myShiwuNum, shiwuNumMax);
		waterTineng.ShowTinengNum(myWaterNum, waterNumMax);
		tiliTineng.ShowTinengNum(myTiliNum, (myShiwuNum + myWaterNum));
	}

	/// <summary>
	/// Food is checked first; fast play is refused, with a message, if either food or water would
	/// end below 20.
	/// </summary>
	public bool IfCanFastPlay(float leftTime) {
		if(myShiwuNum - leftTime / shiwuDownTimeMax < 20) {
			LookImageManager.instance.ShowLookImage(ImageMsg.LoseShiwu);
			return false;
		}
		if(myWaterNum - leftTime / waterDownTimeMax < 20) {
			LookImageManager.instance.ShowLookImage(ImageMsg.LoseWater);
			return false;
		}
		return true;
	}

	/// <summary>
	/// Death when any one of food, water or health is at or below zero.
	/// </summary>
	public bool IfDie() {
		if(myShiwuNum <= 0 || myWaterNum <= 0 || myHealthNum <= 0) {
			return true;
		}
		return false;
	}

	public GameObject badStatusObj;
	public GameObject foodMeatLoseObj;
	public GameObject foodFruitLoseObj;
	public GameObject foodCo3LoseObj;
	/// <summary>
	/// From day 4, sums the stored history for dayNum - 4 to dayNum + 1 and in-memory days from
	/// dayNum - 3 to dayNum. It shows one icon per nutrient under its constant, and the bad-status
	/// badge if any icon is shown.
	/// </summary>
	public void CheckPeopleStatus() {
		//教学关不用显示
		if(GameData.gameLevel == 0) {
			return;
		}
		if(dayNum > 3) {
			List<PlaceFood> foods = SqliteUtil.ListMyFoodHistory(GameData.gameLevel, dayNum - 4, dayNum + 1);
			float meat = 0;
			float fruit = 0;
			float co3 = 0;
			for (int i=0; i<foods.Count; i++) {
				meat += foods[i].meatFoodValue;
				fruit += foods[i].fruitFoodValue;
				co3 += foods[i].co3FoodValue;
			}
			lock (PlaceManager.instance.saveLock) {
				foreach (KeyValuePair<int, PlaceFood> entry in PlaceManager.instance.foodHistory) {
					if (entry.Key > dayNum - 4 && entry.Key < dayNum + 1) {
						meat += entry.Value.meatFoodValue;
						fruit += entry.Value.fruitFoodValue;
						co3 += entry.Value.co3FoodValue;
					}
				}
			}
			int showLoseCount = 0;
			if (meat < Constants.FoodMeatMax) {
				foodMeatLoseObj.gameObject.SetActive(true);
				showLoseCount += 1;
			} else {
				foodMeatLoseObj.gameObject.SetActive(false);
			}
			if(fruit < Constants.FoodFruitMax) {
				foodFruitLoseObj.gameObject.SetActive(true);
				showLoseCount += 1;
			} else {
				foodFruitLoseObj.gameObject.SetActive(false);
			}
			if(co3 < Constants.FoodCo3Max) {
				foodCo3LoseObj.gameObject.SetActive(true);
				showLoseCount += 1;
			} else {
				foodCo3LoseObj.gameObject.SetActive(false);
			}
			if (showLoseCount > 0) {
				badStatusObj.gameObject.SetActive(true);
			} else {
				badStatusObj.gameObject.SetActive(false);
			}
		} else {
			badStatusObj.gameObject.SetActive(false);
		}
	}
}
