/*
 * Supplies level 2's fixed data through the BasePlace overrides: start spot, background colour,
 * build list, health and rain values, scene sound, object layout, bird points, chest items, trap
 * tables and task tables. Each table method hands back the same static readonly instance on every
 * call, so a change made through the returned reference stays for the rest of the run.
 * GetHealthCutValue and GetRainProperty build new arrays instead. The tables are tied only by
 * their keys and positions, so editing one of them can leave another out of step.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Level 2, the savanna (非洲草原). The player starts at (10, 0, -10); water is rare: one pond, two
/// dirty pools, and cactus, baobab and ice grass to eat for water. Hidden tasks: SecretWater, the dry
/// spring at (30, 0, 0) with its four sign stones lying round it, and HelpChuansanjia, the pangolin
/// under its rock at (-10, 0, 14); once freed it runs about 6 units east, then about 44 west and 20
/// south, so its find spot is at (-47, 0, -6).
/// </summary>
public class Place2 : BasePlace
{
	/// <summary>
	/// "type,scale,x,y,z" in whole numbers; the index is the save tag, so add only at the end.
	/// </summary>
	private static readonly string[] objDatas = new string[]{
		// 地面 floor
		"2,1,-2,0,-22", "2,1,10,0,-22", "2,1,22,0,-22",
		"2,1,-2,0,-10", "2,1,10,0,-10", "2,1,22,0,-10",
		"2,1,-2,0,2", "2,1,10,0,2", "2,1,22,0,2",
		"2,1,34,0,0", "2,1,-14,0,12", "2,1,-47,0,-6",
		// 水 the pond and dirty pools
		"5,1,20,0,-26",
		"152,1,0,0,-20", "152,1,2,0,2",
		// 树和石头 trees and stones
		"19,1,4,0,-4", "20,-1,16,0,-2", "21,1,-2,0,-14", "22,1,6,0,-20",
		"203,1,26,0,-2", "204,1,-8,0,-20",
		// 采集 gathering
		"24,1,-4,0,-6", "24,1,18,0,-18",
		"23,1,14,0,-18", "23,-1,24,0,-12",
		"177,1,0,0,-2", "178,1,2,0,-4", "179,1,-6,0,-10",
		"68,1,8,0,-2", "68,1,12,0,-24",
		"69,1,16,0,-6", "69,1,4,0,-16",
		"174,1,-8,0,-16", "174,1,22,0,-24",
		"153,1,6,0,-8", "153,1,12,0,-4", "153,-1,14,0,-14", "153,1,8,0,-16",
		"155,1,2,0,-12", "155,1,20,0,-8",
		"55,1,10,0,-2", "55,1,-2,0,-8",
		"52,1,6,0,-12", "52,1,16,0,-12", "52,1,10,0,-18",
		"53,1,4,0,-8", "53,1,18,0,-14", "53,1,12,0,-8",
		"56,1,8,0,-6", "56,1,20,0,-16",
		"14,1,-4,0,-18", "14,-1,22,0,-4",
		"25,1,0,0,-10", "25,1,24,0,-16", "25,1,-6,0,-4",
		"151,1,6,0,-4", "151,1,14,0,-10",
		"201,1,10,0,-14", "201,1,18,0,-4",
		"31,1,-2,0,-20", "31,1,22,0,-20",
		"176,1,16,0,2",
		// 石头 stones to throw
		"202,1,11,0,-11", "202,1,9,0,-7",
		// 动物 animal homes; the BirdHome scale is its ListBirdPoints key
		"250,1,24,0,-22", "251,1,20,0,-26", "252,1,5,0,-5",
		"253,1,-10,0,-14", "255,1,26,0,-8", "256,1,40,0,-30",
		// 宝箱 chests
		"1100,1,-12,0,-2", "1100,1,30,0,-20",
		// 隐藏任务 hidden tasks: spring and sign stones, pangolin rock and find spot
		"1005,1,30,0,0",
		"1004,1,22,0,-6", "1004,1,36,0,-8", "1004,1,26,0,10", "1004,1,40,0,6",
		"1006,1,-10,0,14",
		"1007,1,-47,0,-6",
		// 营地的木头 more floor logs to carry, enough for a camp (a Green Shack takes five)
		"14,1,-6,0,-24", "14,-1,-6,0,-14", "14,1,-1,0,-23",
		// 藤条 plain vines near the start: the axe and the pole, which reaches the high vines, each need some
		"54,1,8,0,-10", "54,1,12,0,-16", "54,1,16,0,-9",
	};

	/// <summary>
	/// Key 1 is the only key. Each point is 3 units above one of the first three trees in objDatas:
	/// (4,3,-4) over "19,1,4,0,-4", (16,3,-2) over "20,-1,16,0,-2" and (-2,3,-14) over
	/// "21,1,-2,0,-14". Nothing links them in code, so moving a tree leaves its point where it was.
	/// </summary>
	private static readonly Dictionary<float, Vector3[]> birdPoints = new Dictionary<float, Vector3[]>(){
		{1, new Vector3[]{ new Vector3(4, 3, -4), new Vector3(16, 3, -2), new Vector3(-2, 3, -14) }},
	};

	private static readonly List<int> canBuild = new List<int>(){
		-1, 0, 1, 2, 3, 8, 9, 10, 11, 12, 13, 14, 15, 16,
		20, 21, 22, 23, 24, 25, 31, 32, 33, 34,
		56, 57, 58, 59, 99,
	};

	private static readonly List<Wuping> baoxiang = new List<Wuping>(){
		Wuping.ShuLine, Wuping.SharpStone, Wuping.Shupi, Wuping.XianrenzhuGuoshi,
		Wuping.Houmianbao, Wuping.ShupiBox, Wuping.TuziObj, Wuping.BambooBoxWithWater,
	};

	/// <summary>
	/// catchProbability has an entry for each of the nine Wupings named here, and trapZone has the
	/// same six trap keys. A lookup in either by a value taken from this table therefore finds a
	/// match.
	/// </summary>
	private static readonly Dictionary<BuildThing, Wuping[]> trap2Wuping = new Dictionary<BuildThing, Wuping[]>(){
		{BuildThing.SmallWaterTrap, new Wuping[]{ Wuping.LittleFishMeat, Wuping.ShrimpMeat }},
		{BuildThing.BigWaterTrap, new Wuping[]{ Wuping.FishMeatFresh, Wuping.LittleFishMeat }},
		{BuildThing.SmallBirdTrap, new Wuping[]{ Wuping.BirdObject, Wuping.LaoshuObj }},
		{BuildThing.BigBirdTrap, new Wuping[]{ Wuping.SanjiBirdObj, Wuping.BirdObject }},
		{BuildThing.StoneTrap, new Wuping[]{ Wuping.TuziObj, Wuping.SijiaosheObj, Wuping.LaoshuObj }},
		{BuildThing.BigAnimalTrap, new Wuping[]{ Wuping.PigObj, Wuping.SanjiBirdObj, Wuping.TuziObj }},
	};

	/// <summary>
	/// Chances run from 0.2 for PigObj to 0.4 for LittleFishMeat. A Wuping added to trap2Wuping
	/// needs its own entry here as well.
	/// </summary>
	private static readonly Dictionary<Wuping, float> catchProbability = new Dictionary<Wuping, float>(){
		{Wuping.LittleFishMeat, 0.4f},
		{Wuping.ShrimpMeat, 0.3f},
		{Wuping.FishMeatFresh, 0.3f},
		{Wuping.BirdObject, 0.3f},
		{Wuping.LaoshuObj, 0.35f},
		{Wuping.SanjiBirdObj, 0.25f},
		{Wuping.TuziObj, 0.35f},
		{Wuping.SijiaosheObj, 0.3f},
		{Wuping.PigObj, 0.2f},
	};

	// 陷阱区域 water traps in the pond, land traps on the plain
	private static readonly string[] waterZones = new string[]{ "14|26|-32|-20" };
	/// <summary>
	/// Both land zones go to every land trap. The four land traps in trapZone share this one array
	/// instance, and the two water traps share waterZones.
	/// </summary>
	private static readonly string[] landZones = new string[]{ "-25|45|-35|20", "-60|-25|-20|20" };

	private static readonly Dictionary<BuildThing, string[]> trapZone = new Dictionary<BuildThing, string[]>(){
		{BuildThing.SmallWaterTrap, waterZones},
		{BuildThing.BigWaterTrap, waterZones},
		{BuildThing.SmallBirdTrap, landZones},
		{BuildThing.BigBirdTrap, landZones},
		{BuildThing.StoneTrap, landZones},
		{BuildThing.BigAnimalTrap, landZones},
	};

	/// <summary>
	/// TuziObj and SijiaosheObj are in taskGet but not in this list; they come up only as trap
	/// catches in trap2Wuping, for StoneTrap and, for TuziObj, BigAnimalTrap.
	/// </summary>
	private static readonly List<Wuping> couldFind = new List<Wuping>(){
		Wuping.HardLittleWood, Wuping.FireGrass, Wuping.FireWood, Wuping.FloorTree, Wuping.Shupi,
		Wuping.BigLeaf, Wuping.Shiban, Wuping.Tengtiao, Wuping.Shuzhi, Wuping.SharpStone,
		Wuping.ZhuziTree, Wuping.Shengjiang, Wuping.Niaodan, Wuping.Houmianbao, Wuping.HoumianbaoGen,
		Wuping.XianrenzhuGuoshi, Wuping.Yelvcao, Wuping.Bingcao, Wuping.FloorStone, Wuping.DirtyWater,
	};

	/// <summary>
	/// Fire and ShuLine have two strings each, the others one. StoneTrap and SmallBirdTrap here are
	/// also keys of trap2Wuping.
	/// </summary>
	private static readonly Dictionary<BuildThing, string[]> taskBuild = new Dictionary<BuildThing, string[]>(){
		{BuildThing.Fire, new string[]{ "1-1", "2-2" }},
		{BuildThing.StoneHouse, new string[]{ "1-3" }},
		{BuildThing.StoneKnife, new string[]{ "1-1" }},
		{BuildThing.StoneAx, new string[]{ "1-2" }},
		{BuildThing.BambooFork, new string[]{ "1-1" }},
		{BuildThing.Gong, new string[]{ "1-2" }},
		{BuildThing.Arrow, new string[]{ "3-2" }},
		{BuildThing.StoneTrap, new string[]{ "1-2" }},
		{BuildThing.SmallBirdTrap, new string[]{ "1-1" }},
		{BuildThing.ShuLine, new string[]{ "2-1", "4-2" }},
		{BuildThing.ShupiBox, new string[]{ "1-1" }},
		{BuildThing.Guolvqi, new string[]{ "1-3" }},
	};

	/// <summary>
	/// Keyed by TaskType, unlike the tables after it, which are keyed by Wuping.
	/// </summary>
	private static readonly Dictionary<TaskType, string[]> taskOther = new Dictionary<TaskType, string[]>(){
		{TaskType.SlideFloorWood, new string[]{ "1-2" }},
		{TaskType.SlideFloorStone, new string[]{ "1-1", "3-3" }},
		{TaskType.DrinkWaterInRiver, new string[]{ "80-1", "160-2" }},
		{TaskType.AddFireWood, new string[]{ "2-1", "4-2" }},
		{TaskType.TrustTili, new string[]{ "160-1", "320-2" }},
	};

	private static readonly Dictionary<Wuping, string[]> taskStone = new Dictionary<Wuping, string[]>(){
		{Wuping.SijiaosheObj, new string[]{ "1-2" }},
		{Wuping.FrogObject, new string[]{ "1-1" }},
	};

	/// <summary>
	/// FrogObject is in taskStone too. The TuziObj entry here equals the one in taskGong, but the
	/// two are separate arrays, so changing one leaves the other as it is.
	/// </summary>
	private static readonly Dictionary<Wuping, string[]> taskZhucha = new Dictionary<Wuping, string[]>(){
		{Wuping.TuziObj, new string[]{ "1-2", "2-3" }},
		{Wuping.FrogObject, new string[]{ "1-1" }},
	};

	private static readonly Dictionary<Wuping, string[]> taskGong = new Dictionary<Wuping, string[]>(){
		{Wuping.TuziObj, new string[]{ "1-2", "2-3" }},
		{Wuping.BirdObject, new string[]{ "1-2" }},
	};

	/// <summary>
	/// Every key here is a catch in trap2Wuping. For example, LaoshuObj comes from SmallBirdTrap
	/// and StoneTrap, and SanjiBirdObj from BigBirdTrap and BigAnimalTrap.
	/// </summary>
	private static readonly Dictionary<Wuping, string[]> taskTrap = new Dictionary<Wuping, string[]>(){
		{Wuping.TuziObj, new string[]{ "1-2" }},
		{Wuping.SijiaosheObj, new string[]{ "1-2" }},
		{Wuping.LaoshuObj, new string[]{ "1-1", "2-2" }},
		{Wuping.BirdObject, new string[]{ "1-2" }},
		{Wuping.SanjiBirdObj, new string[]{ "1-3" }},
	};

	/// <summary>
	/// LittleMeatCanEat is also a key of taskEat, with a different string there ("1-2").
	/// </summary>
	private static readonly Dictionary<Wuping, string[]> taskCook = new Dictionary<Wuping, string[]>(){
		{Wuping.LittleMeatCanEat, new string[]{ "1-1", "2-2" }},
		{Wuping.BigMeatCanEat, new string[]{ "1-2" }},
		{Wuping.FrogMeatCanEat, new string[]{ "1-1" }},
		{Wuping.CookShala, new string[]{ "1-2" }},
		{Wuping.CookTurouDunYeguo, new string[]{ "1-3" }},
		{Wuping.CookXunRou, new string[]{ "1-3" }},
	};

	private static readonly Dictionary<Wuping, string[]> taskFight = new Dictionary<Wuping, string[]>(){
		{Wuping.LiegouObj, new string[]{ "1-3", "2-4" }},
	};

	/// <summary>
	/// The five plant keys here are also in both taskGet and couldFind.
	/// </summary>
	private static readonly Dictionary<Wuping, string[]> taskEat = new Dictionary<Wuping, string[]>(){
		{Wuping.XianrenzhuGuoshi, new string[]{ "2-1" }},
		{Wuping.Houmianbao, new string[]{ "1-1" }},
		{Wuping.HoumianbaoGen, new string[]{ "1-1" }},
		{Wuping.Yelvcao, new string[]{ "2-1" }},
		{Wuping.Bingcao, new string[]{ "2-1" }},
		{Wuping.LittleMeatCanEat, new string[]{ "1-2" }},
	};

	private static readonly Dictionary<Wuping, string[]> taskGet = new Dictionary<Wuping, string[]>(){
		{Wuping.XianrenzhuGuoshi, new string[]{ "2-1", "4-2" }},
		{Wuping.Houmianbao, new string[]{ "2-1" }},
		{Wuping.HoumianbaoGen, new string[]{ "2-2" }},
		{Wuping.Yelvcao, new string[]{ "3-1" }},
		{Wuping.Bingcao, new string[]{ "3-1" }},
		{Wuping.BigLeaf, new string[]{ "6-1", "10-2" }},
		{Wuping.Tengtiao, new string[]{ "3-1" }},
		{Wuping.FireWood, new string[]{ "5-1", "10-2" }},
		{Wuping.Shiban, new string[]{ "3-1", "6-2" }},
		{Wuping.ZhuziTree, new string[]{ "2-2" }},
		{Wuping.Shupi, new string[]{ "2-1" }},
		{Wuping.TuziObj, new string[]{ "1-2" }},
		{Wuping.SijiaosheObj, new string[]{ "1-2" }},
	};

	public override Vector3 GetPeoplePos()
	{
		// The start is the centre tile, "2,1,10,0,-10", of the 3×3 floor grid in objDatas. That
		// grid runs x -2, 10, 22 and z -22, -10, 2, 12 units apart.
		return new Vector3(10, 0, -10);
	}

	/// <summary>
	/// Dry grass yellow.
	/// </summary>
	public override Color GetCameraColor()
	{
		// In 0–255 terms this is about (184, 158, 97), since 0.72 × 255 = 183.6, 0.62 × 255 =
		// 158.1 and 0.38 × 255 = 96.9. Alpha is fully opaque.
		return new Color(0.72f, 0.62f, 0.38f, 1f);
	}

	public override List<int> ListObjCanBuild()
	{
		return canBuild;
	}

	/// <summary>
	/// Nights are cold on the plain.
	/// </summary>
	public override float[] GetHealthCutValue()
	{
		// A new array is made on each call, so a caller that writes into it leaves later results
		// unchanged.
		return new float[]{ 25f, 20f };
	}

	/// <summary>
	/// Dry, and light rain at most; the pangolin's rock still needs rain to break.
	/// </summary>
	public override float[] GetRainProperty()
	{
		// A new array on each call, as in GetHealthCutValue.
		return new float[]{ 0.2f, 2f };
	}

	public override string GetSceneSound()
	{
		// Always the same fixed string.
		return "Prefab/Sound/ScenePlayBackSound2";
	}

	public override Dictionary<float, Vector3[]> ListBirdPoints()
	{
		return birdPoints;
	}

	/// <summary>
	/// Entries are read by position. For example, index 12 is "5,1,20,0,-26": type 5, scale 1, at
	/// (20,0,-26), saved under tag 12 because twelve floor entries come before it. A line inserted
	/// above it would shift the tag of every later entry.
	/// </summary>
	public override string[] ListNewObjDatas()
	{
		return objDatas;
	}

	public override List<Wuping> ListBaoxiangWupings()
	{
		// The two "1100" entries in objDatas are the chests; this list of eight Wupings is what is
		// returned for them.
		return baoxiang;
	}

	public override Dictionary<BuildThing, Wuping[]> ListTrap2Wuping()
	{
		return trap2Wuping;
	}

	public override Dictionary<Wuping, float> ListTrapWupingCatchProbability()
	{
		return catchProbability;
	}

	public override Dictionary<BuildThing, string[]> ListTrapZone()
	{
		// The same six keys as ListTrap2Wuping; the values are the shared zone arrays.
		return trapZone;
	}

	public override List<Wuping> ListCouldFindWupings()
	{
		// Holds 20 Wupings, one of them DirtyWater.
		return couldFind;
	}

	public override Dictionary<BuildThing, string[]> ListTaskCanBuild()
	{
		return taskBuild;
	}

	public override Dictionary<TaskType, string[]> ListOtherTasks()
	{
		return taskOther;
	}

	public override Dictionary<Wuping, string[]> ListTaskCanToolStoneCatch()
	{
		return taskStone;
	}

	public override Dictionary<Wuping, string[]> ListTaskCanToolZhuchaCatch()
	{
		return taskZhucha;
	}

	public override Dictionary<Wuping, string[]> ListTaskCanToolGongCatch()
	{
		return taskGong;
	}

	public override Dictionary<Wuping, string[]> ListTaskCanToolTrapCatch()
	{
		return taskTrap;
	}

	public override Dictionary<Wuping, string[]> ListTaskCanCook()
	{
		return taskCook;
	}

	public override Dictionary<Wuping, string[]> ListTaskCanFight()
	{
		return taskFight;
	}

	public override Dictionary<Wuping, string[]> ListTaskCanEat()
	{
		return taskEat;
	}

	public override Dictionary<Wuping, string[]> ListTaskCanGet()
	{
		// Most keys are also in couldFind; the two that are not are trap catches.
		return taskGet;
	}
}
