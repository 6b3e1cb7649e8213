/*
 * Generates and describes task entries. ProduceNewTask makes a series of weighted random rolls to
 * pick a task kind. It then draws a target and a "count-diff" string from the candidate tables of
 * PlaceManager.instance.placeData, rejects duplicates of tasks already held, and fills in rewards
 * through CountWillProduceTask. GetTaskIntroduce turns a finished TaskParam into a one-line
 * description in the language chosen by GameData.lang. The sprite getters resolve the icons for a
 * task's target, action and weather, loading each from Resources on first use and keeping it in
 * static dictionaries that every caller shares and nothing here clears.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every member is static, so the class holds no per-instance state.
/// </summary>
public class TaskUtil
{
	/// <summary>
	/// Resource paths for the target icon of task kinds whose target is not one wp or bt value.
	/// GetWupingSprite checks this map before falling back to item or build sprites. Several kinds
	/// share a path, for example both drinking kinds and TrustWater.
	/// </summary>
	public static Dictionary<TaskType, string> extraTaskSpriteMap = new Dictionary<TaskType, string>() {
		{ TaskType.SlideFloorWood,"CailiaoUI/floorTreeCailiao" },
		{ TaskType.SlideFloorStone,"CailiaoUI/floorStoneCailiao" },
		{ TaskType.DrinkWaterInRiver,"IconUI/waterIcon" },
		{ TaskType.DrinkWaterInBox,"IconUI/waterIcon" },
		{ TaskType.EatFruit,"IconUI/eatFruitIcon" },
		{ TaskType.EatMeat,"IconUI/eatMeatIcon" },
		{ TaskType.EatCo3,"IconUI/eatCo3Icon" },
		{ TaskType.AddFireWood,"IconUI/huoyanitem" },
		{ TaskType.TrustShiwu,"IconUI/foodIcon" },
		{ TaskType.TrustWater,"IconUI/waterIcon" },
		{ TaskType.TrustTili,"IconUI/tiliIcon" },
		{ TaskType.TrustHealth,"IconUI/healthIcon" },
	};

	/// <summary>
	/// Lazy cache filled by GetTaskTypeSprite, keyed by task kind. Each kind is added at most once.
	/// </summary>
	private static Dictionary<TaskType, Sprite> taskTypeSpriteDict = new Dictionary<TaskType, Sprite>();

	/// <summary>
	/// Returns the cached sprite if there is one; otherwise it loads the mapped path, stores the
	/// result and returns it. Kinds absent from extraTaskSpriteMap give null and are not cached.
	/// </summary>
	public static Sprite GetTaskTypeSprite(TaskType taskType) {
		if (taskTypeSpriteDict.ContainsKey(taskType)) {
			return taskTypeSpriteDict[taskType];
		}

		if (extraTaskSpriteMap.ContainsKey(taskType)) {
			// Resources.Load yields null when no asset exists at the path, and the as-cast yields
			// null for a non-Sprite asset. That null is still cached, so later calls return null
			// without trying the load again.
			Sprite sprite = Resources.Load(extraTaskSpriteMap[taskType], typeof(Sprite)) as Sprite;
			taskTypeSpriteDict.Add(taskType, sprite);
			return sprite;
		}

		return null;
	}

	/// <summary>
	/// Resource paths for the icon of the action a task asks for. Besides every kind in
	/// extraTaskSpriteMap, this map also covers the item and build kinds, such as GetSomeThing,
	/// BuildSomeThing and the four CatchThingBy kinds.
	/// </summary>
	public static Dictionary<TaskType, string> extraTaskActionSpriteMap = new Dictionary<TaskType, string>() {
		{ TaskType.GetSomeThing,"IconUI/GetSomeThingIcon" },
		{ TaskType.EatSomeThing,"IconUI/EatSomeThingIcon" },
		{ TaskType.BuildSomeThing,"IconUI/BuildSomeThingIcon" },
		{ TaskType.CookSomeThing,"IconUI/huoyanitem" },
		{ TaskType.FightSomething,"IconUI/tiliIcon" },
		{ TaskType.CatchThingByStone,"IconUI/CatchSomeThingByStoneIcon" },
		{ TaskType.CatchThingByZhucha,"IconUI/zuziicon" },
		{ TaskType.CatchThingByGong,"IconUI/gongjianicon" },
		{ TaskType.CatchThingByTrap,"IconUI/CatchByTrapIcon" },
		{ TaskType.SlideFloorWood,"IconUI/SlideWoodIcon" },
		{ TaskType.SlideFloorStone,"IconUI/SlideStoneIcon" },
		{ TaskType.DrinkWaterInRiver,"IconUI/drinkInRiverIcon" },
		{ TaskType.DrinkWaterInBox,"IconUI/drinkinboxIcon" },
		{ TaskType.EatFruit,"IconUI/EatSomeThingIcon" },
		{ TaskType.EatMeat,"IconUI/EatSomeThingIcon" },
		{ TaskType.EatCo3,"IconUI/EatSomeThingIcon" },
		{ TaskType.AddFireWood,"IconUI/addWoodIcon" },
		{ TaskType.TrustShiwu,"IconUI/trustIcon" },
		{ TaskType.TrustWater,"IconUI/trustIcon" },
		{ TaskType.TrustTili,"IconUI/trustIcon" },
		{ TaskType.TrustHealth,"IconUI/trustIcon" },
	};

	/// <summary>
	/// Cache for GetTaskTypeActionSprite, filled the same way as taskTypeSpriteDict.
	/// </summary>
	private static Dictionary<TaskType, Sprite> taskTypeActionSpriteDict = new Dictionary<TaskType, Sprite>();

	/// <summary>
	/// Uses the same lookup-then-load pattern as GetTaskTypeSprite, but against
	/// extraTaskActionSpriteMap. A missing asset is cached as null here too.
	/// </summary>
	public static Sprite GetTaskTypeActionSprite(TaskType taskType) {
		if (taskTypeActionSpriteDict.ContainsKey(taskType)) {
			return taskTypeActionSpriteDict[taskType];
		}

		if (extraTaskActionSpriteMap.ContainsKey(taskType)) {
			Sprite sprite = Resources.Load(extraTaskActionSpriteMap[taskType], typeof(Sprite)) as Sprite;
			taskTypeActionSpriteDict.Add(taskType, sprite);
			return sprite;
		}

		return null;
	}

	/// <summary>
	/// Builds the text by appending to result in three branches: Chinese, ChineseFt, and every
	/// other value of GameData.lang, which gets English. A taskType that matches none of the listed
	/// kinds leaves only the weather text, or an empty string when weather is not 1 or 2.
	/// </summary>
	public static string GetTaskIntroduce(TaskParam param) {
		string result = string.Empty;
		if (Language.Chinese.Equals (GameData.lang)) {
			// In both Chinese branches the weather word comes first. Only weather 1 and 2 add
			// text; any other value adds no prefix.
			if(param.weather==1) {
				result += "晚上";
			} else if(param.weather==2) {
				result += "雨天";
			}

			// Only BuildSomeThing names its target through bt. The other item kinds name wp, and
			// the slide, fire and Zhucha kinds name fixed Wuping or BuildThing values regardless
			// of the task's own wp.
			if (TaskType.GetSomeThing.Equals (param.taskType)) {
				result += "获得 " + param.totalNum + " 个" + BuildUtil.GetWupingName (param.wp);
			} else if (TaskType.EatSomeThing.Equals (param.taskType)) {
				result += "食用 " + param.totalNum + " 次" + BuildUtil.GetWupingName (param.wp);
			} else if (TaskType.BuildSomeThing.Equals (param.taskType)) {
				result += "制作 " + param.totalNum + " 个" + BuildUtil.GetBuildName (param.bt);
			} else if (TaskType.CookSomeThing.Equals (param.taskType)) {
				result += "烹饪 " + param.totalNum + " 次" + BuildUtil.GetWupingName (param.wp);
			} else if (TaskType.FightSomething.Equals (param.taskType)) {
				result += "赶跑 " + param.totalNum + " 次" + BuildUtil.GetWupingName (param.wp);
			} else if (TaskType.CatchThingByStone.Equals (param.taskType)) {
				result += "用坚固的石头捕捉" + BuildUtil.GetWupingName (param.wp) + " " + param.totalNum + " 次";
			} else if (TaskType.CatchThingByZhucha.Equals (param.taskType)) {
				result += "用" + BuildUtil.GetBuildName (BuildThing.BambooFork) + "捕捉" + BuildUtil.GetWupingName (param.wp) + " " + param.totalNum + " 次";
			} else if (TaskType.CatchThingByGong.Equals (param.taskType)) {
				result += "用弓箭捕捉" + BuildUtil.GetWupingName (param.wp) + " " + param.totalNum + " 次";
			} else if (TaskType.CatchThingByTrap.Equals (param.taskType)) {
				result += "用陷阱捕捉" + BuildUtil.GetWupingName (param.wp) + " " + param.totalNum + " 次";
			} else if (TaskType.SlideFloorWood.Equals (param.taskType)) {
				result += "分解" + BuildUtil.GetWupingName (Wuping.FloorTree) + " " + param.totalNum + " 次";
			} else if (TaskType.SlideFloorStone.Equals (param.taskType)) {
				result += "分解" + BuildUtil.GetWupingName (Wuping.FloorStone) + " " + param.totalNum + " 次";
			} else if (TaskType.DrinkWaterInRiver.Equals (param.taskType)) {
				result += "在水塘喝水 " + param.totalNum + " 容量";
			} else if (TaskType.DrinkWaterInBox.Equals (param.taskType)) {
				result += "用容器喝水 " + param.totalNum + " 容量";
			} else if (TaskType.EatFruit.Equals (param.taskType)) {
				result += "食用蔬果类食物 " + param.totalNum + " 次";
			} else if (TaskType.EatMeat.Equals (param.taskType)) {
				result += "食用肉类食物 " + param.totalNum + " 次";
			} else if (TaskType.EatCo3.Equals (param.taskType)) {
				result += "食用碳水化合物食物 " + param.totalNum + " 次";
			} else if (TaskType.AddFireWood.Equals (param.taskType)) {
				result += "给" + BuildUtil.GetBuildName (BuildThing.Fire) + "添加" + BuildUtil.GetWupingName (Wuping.FireWood) + " " + param.totalNum + " 次";
			} else if (TaskType.TrustShiwu.Equals (param.taskType)) {
				result += "补充定量的食物 " + param.totalNum;
			} else if (TaskType.TrustWater.Equals (param.taskType)) {
				result += "补充定量的水分 " + param.totalNum;
			} else if (TaskType.TrustTili.Equals (param.taskType)) {
				result += "补充定量的体力 " + param.totalNum;
			} else if (TaskType.TrustHealth.Equals (param.taskType)) {
				result += "提升定量的健康值 " + param.totalNum;
			}
		} else if (Language.ChineseFt.Equals (GameData.lang)) {
			if(param.weather==1) {
				result += "晚上";
			} else if(param.weather==2) {
				result += "雨天";
			}

			if (TaskType.GetSomeThing.Equals (param.taskType)) {
				result += "獲得 " + param.totalNum + " 個" + BuildUtil.GetWupingName (param.wp);
			} else if (TaskType.EatSomeThing.Equals (param.taskType)) {
				result += "食用 " + param.totalNum + " 次" + BuildUtil.GetWupingName (param.wp);
			} else if (TaskType.BuildSomeThing.Equals (param.taskType)) {
				result += "建造 " + param.totalNum + " 個" + BuildUtil.GetBuildName (param.bt);
			} else if (TaskType.CookSomeThing.Equals (param.taskType)) {
				result += "烹饪 " + param.totalNum + " 次" + BuildUtil.GetWupingName (param.wp);
			} else if (TaskType.FightSomething.Equals (param.taskType)) {
				result += "趕跑 " + param.totalNum + " 次" + BuildUtil.GetWupingName (param.wp);
			} else if (TaskType.CatchThingByStone.Equals (param.taskType)) {
				result += "用堅固的石頭捕捉" + BuildUtil.GetWupingName (param.wp) + " " + param.totalNum + " 次";
			} else if (TaskType.CatchThingByZhucha.Equals (param.taskType)) {
				result += "用" + BuildUtil.GetBuildName (BuildThing.BambooFork) + "捕捉" + BuildUtil.GetWupingName (param.wp) + " " + param.totalNum + " 次";
			} else if (TaskType.CatchThingByGong.Equals (param.taskType)) {
				result += "用弓箭捕捉" + BuildUtil.GetWupingName (param.wp) + " " + param.totalNum + " 次";
			} else if (TaskType.CatchThingByTrap.Equals (param.taskType)) {
				result += "用陷阱捕捉" + BuildUtil.GetWupingName (param.wp) + " " + param.totalNum + " 次";
			} else if (TaskType.SlideFloorWood.Equals (param.taskType)) {
				result += "分解" + BuildUtil.GetWupingName (Wuping.FloorTree) + " " + param.totalNum + " 次";
			} else if (TaskType.SlideFloorStone.Equals (param.taskType)) {
				result += "分解" + BuildUtil.GetWupingName (Wuping.FloorStone) + " " + param.totalNum + " 次";
			} else if (TaskType.DrinkWaterInRiver.Equals (param.taskType)) {
				result += "在水塘喝水 " + param.totalNum + " 容量";
			} else if (TaskType.DrinkWaterInBox.Equals (param.taskType)) {
				result += "用容器喝水 " + param.totalNum + " 容量";
			} else if (TaskType.EatFruit.Equals (param.taskType)) {
				result += "食用蔬果類食物 " + param.totalNum + " 次";
			} else if (TaskType.EatMeat.Equals (param.taskType)) {
				result += "食用肉類食物 " + param.totalNum + " 次";
			} else if (TaskType.EatCo3.Equals (param.taskType)) {
				result += "食用碳水化合物食物 " + param.totalNum + " 次";
			} else if (TaskType.AddFireWood.Equals (param.taskType)) {
				result += "給" + BuildUtil.GetBuildName (BuildThing.Fire) + "添加" + BuildUtil.GetWupingName (Wuping.FireWood) + " " + param.totalNum + " 次";
			} else if (TaskType.TrustShiwu.Equals (param.taskType)) {
				result += "補充定量的食物 " + param.totalNum;
			} else if (TaskType.TrustWater.Equals (param.taskType)) {
				result += "補充定量的水分 " + param.totalNum;
			} else if (TaskType.TrustTili.Equals (param.taskType)) {
				result += "補充定量的體力 " + param.totalNum;
			} else if (TaskType.TrustHealth.Equals (param.taskType)) {
				result += "提升定量的健康值 " + param.totalNum;
			}
		} else {
			if (TaskType.GetSomeThing.Equals (param.taskType)) {
				result += "Get " + param.totalNum + " " + BuildUtil.GetWupingName (param.wp);
			} else if (TaskType.EatSomeThing.Equals (param.taskType)) {
				result += "Eat " + param.totalNum + " " + BuildUtil.GetWupingName (param.wp);
			} else if (TaskType.BuildSomeThing.Equals (param.taskType)) {
				result += "Build " + param.totalNum + " " + BuildUtil.GetBuildName (param.bt);
			} else if (TaskType.CookSomeThing.Equals (param.taskType)) {
				result += "Cook " + param.totalNum + " " + BuildUtil.GetWupingName (param.wp);
			} else if (TaskType.FightSomething.Equals (param.taskType)) {
				result += "Fight with " + BuildUtil.GetWupingName (param.wp) + " ";
				// Any totalNum of 1 or less reads "one time". For example, 3 gives "3 times" and 1
				// gives "one time". The same rule repeats in each counted English kind below.
				if (param.totalNum > 1) {
					result += param.totalNum + " times";
				} else {
					result += "one time";
				}
			} else if (TaskType.CatchThingByStone.Equals (param.taskType)) {
				result += "Use stone to catch " + BuildUtil.GetWupingName (param.wp) + " ";
				if (param.totalNum > 1) {
					result += param.totalNum + " times";
				} else {
					result += "one time";
				}
			} else if (TaskType.CatchThingByZhucha.Equals (param.taskType)) {
				result += "Use " + BuildUtil.GetBuildName (BuildThing.BambooFork) + " to catch " + BuildUtil.GetWupingName (param.wp) + " ";
				if (param.totalNum > 1) {
					result += param.totalNum + " times";
				} else {
					result += "one time";
				}
			} else if (TaskType.CatchThingByGong.Equals (param.taskType)) {
				result += "Use bow to catch " + BuildUtil.GetWupingName (param.wp) + " ";
				if (param.totalNum > 1) {
					result += param.totalNum + " times";
				} else {
					result += "one time";
				}
			} else if (TaskType.CatchThingByTrap.Equals (param.taskType)) {
				result += "Use trap to catch " + BuildUtil.GetWupingName (param.wp) + " ";
				if (param.totalNum > 1) {
					result += param.totalNum + " times";
				} else {
					result += "one time";
				}
			} else if (TaskType.SlideFloorWood.Equals (param.taskType)) {
				result += "Split the " + BuildUtil.GetWupingName (Wuping.FloorTree) + " ";
				if (param.totalNum > 1) {
					result += param.totalNum + " times";
				} else {
					result += "one time";
				}
			} else if (TaskType.SlideFloorStone.Equals (param.taskType)) {
				result += "Split the " + BuildUtil.GetWupingName (Wuping.FloorStone) + " ";
				if (param.totalNum > 1) {
					result += param.totalNum + " times";
				} else {
					result += "one time";
				}
			} else if (TaskType.DrinkWaterInRiver.Equals (param.taskType)) {
				// The drinking and Trust kinds print totalNum as a plain amount, with no times
				// clause.
				result += "Drink water " + param.totalNum + " in a pool";
			} else if (TaskType.DrinkWaterInBox.Equals (param.taskType)) {
				result += "Drink water " + param.totalNum + " by a container";
			} else if (TaskType.EatFruit.Equals (param.taskType)) {
				result += "Have some vege and fruit ";
				if (param.totalNum > 1) {
					result += param.totalNum + " times";
				} else {
					result += "one time";
				}
			} else if (TaskType.EatMeat.Equals (param.taskType)) {
				result += "Have some meat ";
				if (param.totalNum > 1) {
					result += param.totalNum + " times";
				} else {
					result += "one time";
				}
			} else if (TaskType.EatCo3.Equals (param.taskType)) {
				result += "Have some carbonhyrate food ";
				if (param.totalNum > 1) {
					result += param.totalNum + " times";
				} else {
					result += "one time";
				}
			} else if (TaskType.AddFireWood.Equals (param.taskType)) {
				result += "Add a " + BuildUtil.GetWupingName (Wuping.FireWood) + " to the " + BuildUtil.GetBuildName (BuildThing.Fire) + " ";
				if (param.totalNum > 1) {
					result += param.totalNum + " times";
				} else {
					result += "one time";
				}
			} else if (TaskType.TrustShiwu.Equals (param.taskType)) {
				result += "Appease hunger " + param.totalNum;
			} else if (TaskType.TrustWater.Equals (param.taskType)) {
				result += "Replenish body water " + param.totalNum;
			} else if (TaskType.TrustTili.Equals (param.taskType)) {
				result += "Recover the physical power " + param.totalNum;
			} else if (TaskType.TrustHealth.Equals (param.taskType)) {
				result += "Recover the health " + param.totalNum;
			}
			// Appended after the task text, so weather 2 with GetSomeThing and totalNum 5 reads
			// "Get 5 ", then the item name, then " in rain".
			if(param.weather==1) {
				result += " at night";
			} else if(param.weather==2) {
				result += " in rain";
			}
		}

		return result;
	}

	/// <summary>
	/// Picks one new task by trying tiers in a fixed order: build, the kinds from ListOtherTasks,
	/// catching, cooking, fighting, then eating or getting. Each tier must first pass its own
	/// random roll, and the first tier that accepts a candidate returns. If the last tier accepts
	/// none, the method calls itself and starts over with a fresh TaskParam. tasks is only read,
	/// for duplicate checks; this method never adds the result to it.
	/// </summary>
	public static TaskParam ProduceNewTask(List<TaskParam> tasks) {
		TaskParam p = new TaskParam ();
		// Integer Random.Range excludes its upper bound, so this gives 0 to 9. The check below
		// passes only on 9, a one-in-ten chance.
		int buildRoll = UnityEngine.Random.Range (0, 10);
		if (buildRoll > 8) {
			p.taskType = TaskType.BuildSomeThing;
			// Each candidate maps a target to an array of "count-diff" strings, and one of them is
			// drawn at random below.
			Dictionary<BuildThing,string[]> candidates = PlaceManager.instance.placeData.ListTaskCanBuild ();
			// A Dictionary has no index access, so i holds the randomly chosen position and m
			// counts positions during iteration. Only the entry where they meet is examined.
			int i=UnityEngine.Random.Range(0,candidates.Count);
			int m=0;
			foreach (KeyValuePair<BuildThing, string[]> pair in candidates) {
				if(i==m) {
					p.bt = pair.Key;
					// When the examined entry duplicates a held task, or is a build the player
					// already has according to IfHaveBuild, both counters advance and the next
					// entry is examined instead. If rejections run to the end of the dictionary,
					// the loop ends and control falls through to the next tier.
					if(IfHaveSomeTask(p,tasks)||IfHaveBuild(p.bt)) {
						i += 1;
						m += 1;
						continue;
					}
					// The string is split on '-', so "10-2" gives totalNum 10 and diff 2.
					// Convert.ToInt32 throws a FormatException if a part is not an integer.
					int choice=UnityEngine.Random.Range(0,pair.Value.Length);
					string[] countAndDiff=pair.Value[choice].Split('-');
					p.totalNum=Convert.ToInt32(countAndDiff[0]);
					p.diff=Convert.ToInt32(countAndDiff[1]);
					// Rewards are computed only after diff and weather are final, because
					// CountWillProduceTask reads both.
					CountWillProduceTask(p);
					return p;
				} else {
					m += 1;
				}
			}
		}
		// Passes on 7, 8 or 9, three chances in ten. In this tier the task kind itself is the
		// dictionary key, so p.taskType is taken from the entry.
		if (UnityEngine.Random.Range (0, 10) > 6) {
			Dictionary<TaskType,string[]> candidates = PlaceManager.instance.placeData.ListOtherTasks ();
			int i=UnityEngine.Random.Range(0,candidates.Count);
			int m=0;
			foreach (KeyValuePair<TaskType, string[]> pair in candidates) {
				if(i==m) {
					p.taskType = pair.Key;
					// For these kinds, IfHaveSomeTask counts any held task of the same kind as a
					// duplicate, whatever its target.
					if(IfHaveSomeTask(p,tasks)) {
						i += 1;
						m += 1;
						continue;
					}
					int choice=UnityEngine.Random.Range(0,pair.Value.Length);
					string[] countAndDiff=pair.Value[choice].Split('-');
					p.totalNum=Convert.ToInt32(countAndDiff[0]);
					p.diff=Convert.ToInt32(countAndDiff[1]);
					CountWillProduceTask(p);
					return p;
				} else {
					m += 1;
				}
			}
		}
		// Passes on 8 or 9, two chances in ten.
		if (UnityEngine.Random.Range (0, 10) > 7) {
			// Chooses the catching method from 0 to 99: 76 to 99 gives stone, 51 to 75 Zhucha, 26
			// to 50 Gong, and 0 to 25 trap. The trap has 26 values, the stone 24.
			int catchRoll = UnityEngine.Random.Range (0, 100);
			Dictionary<Wuping,string[]> candidates = null;
			// p.taskType is set before the scan because IfHaveSomeTask compares it along with wp.
			// If no candidate is accepted, a later tier overwrites it.
			if(catchRoll > 75) {
				p.taskType = TaskType.CatchThingByStone;
				candidates = PlaceManager.instance.placeData.ListTaskCanToolStoneCatch();
			} else if(catchRoll > 50) {
				p.taskType = TaskType.CatchThingByZhucha;
				candidates = PlaceManager.instance.placeData.ListTaskCanToolZhuchaCatch();
			} else if(catchRoll > 25) {
				p.taskType = TaskType.CatchThingByGong;
				candidates = PlaceManager.instance.placeData.ListTaskCanToolGongCatch();
			} else {
				p.taskType = TaskType.CatchThingByTrap;
				candidates = PlaceManager.instance.placeData.ListTaskCanToolTrapCatch();
			}
			int i=UnityEngine.Random.Range(0,candidates.Count);
			int m=0;
			foreach (KeyValuePair<Wuping, string[]> pair in candidates) {
				if(i==m) {
					p.wp = pair.Key;
					if(IfHaveSomeTask(p,tasks)) {
						i += 1;
						m += 1;
						continue;
					}
					int choice=UnityEngine.Random.Range(0,pair.Value.Length);
					string[] countAndDiff=pair.Value[choice].Split('-');
					p.totalNum=Convert.ToInt32(countAndDiff[0]);
					p.diff=Convert.ToInt32(countAndDiff[1]);
					// Every catching method except the trap can become a weather task. A roll of 9
					// sets weather 2 and adds 2 to diff; 7 or 8 sets weather 1 and adds 1; 0 to 6
					// changes nothing. For example, "4-1" followed by a roll of 9 gives totalNum
					// 4, diff 3 and weather 2.
					if(!TaskType.CatchThingByTrap.Equals(p.taskType)) {
						int tempRnd = UnityEngine.Random.Range(0,10);
						if(tempRnd>8) {
							p.diff+=2;
							p.weather = 2;
						} else if(tempRnd>6) {
							p.diff +=1;
							p.weather = 1;
						}
					}
					CountWillProduceTask(p);
					return p;
				} else {
					m += 1;
				}
			}
		}
		// Cooking tier: two chances in ten, with the same scan and the same duplicate rule by wp.
		if (UnityEngine.Random.Range (0, 10) > 7) {
			p.taskType = TaskType.CookSomeThing;
			Dictionary<Wuping,string[]> candidates = PlaceManager.instance.placeData.ListTaskCanCook ();
			int i=UnityEngine.Random.Range(0,candidates.Count);
			int m=0;
			foreach (KeyValuePair<Wuping, string[]> pair in candidates) {
				if(i==m) {
					p.wp = pair.Key;
					if(IfHaveSomeTask(p,tasks)) {
						i += 1;
						m += 1;
						continue;
					}
					int choice=UnityEngine.Random.Range(0,pair.Value.Length);
					string[] countAndDiff=pair.Value[choice].Split('-');
					p.totalNum=Convert.ToInt32(countAndDiff[0]);
					p.diff=Convert.ToInt32(countAndDiff[1]);
					CountWillProduceTask(p);
					return p;
				} else {
					m += 1;
				}
			}
		}
		// Fighting needs a roll of 9 and also requires HealthManager.instance.dayNum to exceed 3.
		if (UnityEngine.Random.Range (0, 10) > 8 && HealthManager.instance.dayNum>3) {
			p.taskType = TaskType.FightSomething;
			Dictionary<Wuping,string[]> candidates = PlaceManager.instance.placeData.ListTaskCanFight ();
			// Only this tier tests for an empty candidate set. In the other tiers an empty
			// dictionary simply runs no iterations, so control falls through.
			if(candidates.Count>0) {
				int i=UnityEngine.Random.Range(0,candidates.Count);
				int m=0;
				foreach (KeyValuePair<Wuping, string[]> pair in candidates) {
					if(i==m) {
						p.wp = pair.Key;
						if(IfHaveSomeTask(p,tasks)) {
							i += 1;
							m += 1;
							continue;
						}
						int choice=UnityEngine.Random.Range(0,pair.Value.Length);
						string[] countAndDiff=pair.Value[choice].Split('-');
						p.totalNum=Convert.ToInt32(countAndDiff[0]);
						p.diff=Convert.ToInt32(countAndDiff[1]);
						CountWillProduceTask(p);
						return p;
					} else {
						m += 1;
					}
				}
			}
		}
		// Final tier: three chances in ten for eating, otherwise getting. Unlike the earlier
		// tiers, one of the two always runs.
		if (UnityEngine.Random.Range (0, 10) > 6) {
			p.taskType = TaskType.EatSomeThing;
			Dictionary<Wuping,string[]> candidates = PlaceManager.instance.placeData.ListTaskCanEat ();
			int i=UnityEngine.Random.Range(0,candidates.Count);
			int m=0;
			foreach (KeyValuePair<Wuping, string[]> pair in candidates) {
				if(i==m) {
					p.wp = pair.Key;
					if(IfHaveSomeTask(p,tasks)) {
						i += 1;
						m += 1;
						continue;
					}
					int choice=UnityEngine.Random.Range(0,pair.Value.Length);
					string[] countAndDiff=pair.Value[choice].Split('-');
					p.totalNum=Convert.ToInt32(countAndDiff[0]);
					p.diff=Convert.ToInt32(countAndDiff[1]);
					CountWillProduceTask(p);
					return p;
				} else {
					m += 1;
				}
			}
		} else {
			p.taskType = TaskType.GetSomeThing;
			Dictionary<Wuping,string[]> candidates = PlaceManager.instance.placeData.ListTaskCanGet ();
			int i=UnityEngine.Random.Range(0,candidates.Count);
			int m=0;
			foreach (KeyValuePair<Wuping, string[]> pair in candidates) {
				if(i==m) {
					p.wp = pair.Key;
					if(IfHaveSomeTask(p,tasks)) {
						i += 1;
						m += 1;
						continue;
					}
					int choice=UnityEngine.Random.Range(0,pair.Value.Length);
					string[] countAndDiff=pair.Value[choice].Split('-');
					p.totalNum=Convert.ToInt32(countAndDiff[0]);
					p.diff=Convert.ToInt32(countAndDiff[1]);
					// Items listed in Constants.needFire never get weather. All other items use
					// the same 9 versus 7-or-8 roll as the catch tier.
					if(!Constants.needFire.Contains(p.wp)) {
						int tempRnd = UnityEngine.Random.Range(0,10);
						if(tempRnd>8) {
							p.diff+=2;
							p.weather = 2;
						} else if(tempRnd>6) {
							p.diff +=1;
							p.weather = 1;
						}
					}
					CountWillProduceTask(p);
					return p;
				} else {
					m += 1;
				}
			}
		}
		// Reached only when the final tier accepted nothing, for instance when every candidate
		// from the drawn position onward duplicates a held task. The retry draws every roll again.
		return ProduceNewTask (tasks);
	}

	/// <summary>
	/// Checks five build kinds against tool objects. A build counts as already owned when that
	/// tool's GameObject has activeSelf set, which ignores its parents. Gong is read from
	/// ToolManager and the rest from ToolDefaultManager; every other BuildThing returns false.
	/// </summary>
	private static bool IfHaveBuild(BuildThing bt) {
		if (BuildThing.StoneKnife.Equals (bt) && ToolDefaultManager.instance.knife.gameObject.activeSelf) {
			return true;
		}
		if (BuildThing.StoneAx.Equals (bt) && ToolDefaultManager.instance.ax.gameObject.activeSelf) {
			return true;
		}
		if (BuildThing.Gong.Equals (bt) && ToolManager.instance.toolGong.gameObject.activeSelf) {
			return true;
		}
		if (BuildThing.Wadiqi.Equals (bt) && ToolDefaultManager.instance.wadiqi.gameObject.activeSelf) {
			return true;
		}
		if (BuildThing.HighTool.Equals (bt) && ToolDefaultManager.instance.highTool.gameObject.activeSelf) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// The duplicate rule depends on the candidate's kind. Kinds keyed in ListOtherTasks match on
	/// kind alone, BuildSomeThing matches on kind and bt, and all other kinds match on kind and wp.
	/// </summary>
	private static bool IfHaveSomeTask(TaskParam param,List<TaskParam> tasks) {
		// An empty list has no duplicates, and returning here also skips the ListOtherTasks call.
		if (tasks.Count < 1) {
			return false;
		}
		Dictionary<TaskType,string[]> otherTasks = PlaceManager.instance.placeData.ListOtherTasks ();
		for (int i=0; i<tasks.Count; i++) {
			// This test depends only on param, so the same branch is taken on every iteration.
			if (otherTasks.ContainsKey (param.taskType)) {
				if (tasks [i].taskType.Equals (param.taskType)) {
					return true;
				}
			} else if (TaskType.BuildSomeThing.Equals (param.taskType)) { 
				// Because bt is compared, two build tasks can coexist only when they name
				// different builds.
				if (tasks [i].taskType.Equals (param.taskType) && tasks [i].bt.Equals (param.bt)) {
					return true;
				}
			} else {
				if (tasks [i].taskType.Equals (param.taskType) && tasks [i].wp.Equals (param.wp)) {
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// 计算产生任务的奖励
	/// </summary>
	private static void CountWillProduceTask(TaskParam param) {
		// Gold is computed from diff before the clamp below, so the weather increase to diff still
		// pays. For example, diff 4 raised to 6 by rain gives 12 here plus 8 for weather 2, 20 in
		// all, and diff is then cut to 5. Weather 1 adds 2 instead.
		param.addGoldRadish = param.diff*2;
		if (param.weather == 1) {
			param.addGoldRadish += 2;
		} else if (param.weather == 2) {
			param.addGoldRadish += 8;
		}
		// After this clamp, diff on the returned task is at most 5, which caps each stat reward
		// below at 5 times its factor.
		if (param.diff > 5) {
			param.diff = 5;
		}
		// leftTime allows at most two stat rewards. Each reward granted uses one slot, and any
		// unused slots are paid out as gold at the end.
		int leftTime = 2;
		// Food passes on 6 to 9 (four in ten) and pays 8 to 11 times diff. Water passes on 7 to 9
		// (three in ten) and pays 6 or 7 times diff. Neither checks leftTime, so both can be
		// granted, which then rules out Tili and health.
		if (UnityEngine.Random.Range (0, 10) > 5) {
			param.addShiwu = UnityEngine.Random.Range (8, 12)*param.diff;
			leftTime -= 1;
		}
		if (UnityEngine.Random.Range (0, 10) > 6) {
			param.addWater = UnityEngine.Random.Range (6, 8)*param.diff;
			leftTime -= 1;
		}
		// Tili (5 to 9, half the time, paying 15 to 19 times diff) and health (only on 9, paying 2
		// to 4 times diff) are tried only while a slot remains.
		if (leftTime > 0 && UnityEngine.Random.Range (0, 10) > 4) {
			param.addTili = UnityEngine.Random.Range (15, 20)*param.diff;
			leftTime -= 1;
		}
		if (leftTime > 0 && UnityEngine.Random.Range (0, 10) > 8) {
			param.addHealth = UnityEngine.Random.Range (2, 5)*param.diff;
			leftTime -= 1;
		}
		// Each unused slot adds one gold. With diff 5, weather 2 and only food granted, gold is 10
		// + 8 + 1 = 19; a task with no stat reward gets 2 extra.
		if (leftTime > 0) {
			param.addGoldRadish += leftTime;
		}
	}

	/// <summary>
	/// Returns null for kinds missing from extraTaskActionSpriteMap; otherwise it delegates to the
	/// cached action-icon lookup.
	/// </summary>
	public static Sprite GetActionIcons(TaskParam param) {
		if (extraTaskActionSpriteMap.ContainsKey (param.taskType)) {
			return GetTaskTypeActionSprite(param.taskType);
		}
		return null;
	}

	/// <summary>
	/// Cache of weather icons keyed by the weather value. It only ever holds entries for 1 and 2.
	/// </summary>
	private static Dictionary<int,Sprite> weatherIcons = new Dictionary<int, Sprite >();

	/// <summary>
	/// Weather 1 and 2 load and cache their icons on first use. 0 and any other value return null
	/// and are never cached.
	/// </summary>
	public static Sprite GetWeatherIcons(TaskParam param) {
		if (weatherIcons.ContainsKey (param.weather)) {
			return weatherIcons [param.weather];
		}
		if (param.weather == 1) {
			Sprite s = Resources.Load ("IconUI/moon", typeof(Sprite)) as Sprite;
			weatherIcons.Add (param.weather, s);
			return s;
		} else if (param.weather == 2) {
			Sprite s = Resources.Load ("IconUI/weatherRainIcon", typeof(Sprite)) as Sprite;
			weatherIcons.Add (param.weather, s);
			return s;
		}
		return null;
	}

	/// <summary>
	/// Resolves the target icon in order: a fixed icon from extraTaskSpriteMap, then the build
	/// sprite for BuildSomeThing, and otherwise the sprite of wp from BuildUtil.
	/// </summary>
	public static Sprite GetWupingSprite(TaskParam param) {
		if (extraTaskSpriteMap.ContainsKey (param.taskType)) {
			return GetTaskTypeSprite(param.taskType);
		}
		if (TaskType.BuildSomeThing.Equals (param.taskType)) {
			return BuildUtil.GetBuildSprite (param.bt);
		}
		return BuildUtil.GetWupingSprite (param.wp);
	}

	/// <summary>
	/// True when weather is above 0 or totalNum is 100 or more; otherwise false.
	/// </summary>
	public static bool GetIfBigWidth(TaskParam param) {
		if (param.weather > 0 || param.totalNum > 99) {
			return true;
		}
		return false;
	}
}
