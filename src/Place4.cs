/*
 * Hands the swamp level's fixed settings to BasePlace. Each override returns either a literal or
 * one of the static readonly fields, and always the same instance, so a change made through a
 * returned collection is seen by all later callers. The trap tables agree key for key: seven traps
 * in both trap2Wuping and trapZone, and one catchProbability entry for each of the eleven catches
 * those traps list. Task tables map a Wuping, build or task type to strings of two whole numbers
 * joined by '-'. Water and land trap zones meet along z = -2.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Level 4, the wet swamp (潮湿沼泽). The player starts at (0, 0, 0) on the bank, woods to the
/// north and swamp water to the south from z = -2. Hidden tasks: Catch100Longxia, the crayfish home
/// at (16, 0, -6) (then crayfish from crayfish traps count), and TasteOfHoney, the hive at (-14, 0, -2)
/// with four water-hyacinth flowers in the water south-west of it.
/// </summary>
public class Place4 : BasePlace
{
	/// <summary>
	/// "type,scale,x,y,z" in whole numbers; the index is the save tag, so add only at the end.
	/// </summary>
	private static readonly string[] objDatas = new string[]{
		// 地面 bank floor
		"509,1,-12,0,6", "509,1,0,0,6", "509,1,12,0,6",
		"509,1,-12,0,18", "509,1,0,0,18", "509,1,12,0,18",
		// 沼泽 swamp water and its water volumes
		"505,1,-20,0,-14", "505,1,0,0,-16", "505,1,20,0,-12",
		"504,1,-20,0,-14", "504,1,0,0,-16", "504,1,20,0,-12",
		// 树和草 trees and weeds
		"29,1,-8,0,10", "30,-1,10,0,12", "72,1,-2,0,-1", "73,1,8,0,-8", "75,1,18,0,-4",
		// 采集 gathering
		"154,1,-4,0,14", "154,-1,6,0,16", "154,1,-14,0,4",
		"155,1,2,0,10", "155,1,-10,0,14",
		"150,1,1,0,12", "150,-1,-7,0,12", "150,1,9,0,14",
		"55,1,4,0,4", "55,1,-6,0,8",
		"52,1,-2,0,4", "52,1,8,0,6",
		"53,1,6,0,2", "53,1,-8,0,2", "53,1,12,0,4",
		"56,1,-4,0,6", "56,1,10,0,8",
		"151,1,0,0,8", "151,1,-12,0,12",
		"201,1,3,0,3", "201,1,-3,0,11",
		"14,1,14,0,10", "14,-1,-16,0,8",
		"25,1,16,0,2",
		"18,1,-2,0,16",
		"13,1,16,0,14", "13,1,-16,0,14",
		"187,1,8,0,18", "187,1,-12,0,18",
		"183,1,12,0,16", "183,1,-8,0,16",
		"173,1,4,0,18", "173,1,-4,0,20",
		"172,1,14,0,18",
		"152,1,6,0,-4",
		// 石头 stones to throw
		"202,1,1,0,2", "202,1,-1,0,3",
		// 动物 animal homes; the BirdHome scale is its ListBirdPoints key
		"250,1,4,0,-6", "251,1,-2,0,-20", "252,1,-5,0,13",
		"255,1,-12,0,2", "262,1,24,0,-8", "263,1,18,0,-10", "261,1,0,0,-26",
		// 宝箱 chests
		"1100,1,-18,0,16", "1100,1,18,0,16",
		// 隐藏任务 hidden tasks: crayfish home, hive, water-hyacinth flowers
		"1009,1,16,0,-6",
		"1010,1,-14,0,-2",
		"1011,1,-22,0,-8", "1011,1,-18,0,-12", "1011,1,-24,0,-12", "1011,1,-16,0,-8",
		// 营地的木头 more floor logs to carry, enough for a camp (a Green Shack takes five)
		"14,1,17,0,6", "14,-1,17,0,10", "14,1,14,0,6",
		// 藤条 plain vines near the start: the axe and the pole, which reaches the high vines, each need some
		"54,1,2,0,6", "54,1,-6,0,4", "54,1,-10,0,6",
		// 茭白 wild rice at the water's edge, for the Honey Syrup (recipe 71)
		"170,1,-6,0,0", "170,1,10,0,0",
	};

	/// <summary>
	/// All three points sit three units above the type-154 entries at (-4, 14), (6, 16) and (-14,
	/// 4). Key 1 matches the scale 1 that every animal-home entry uses.
	/// </summary>
	private static readonly Dictionary<float, Vector3[]> birdPoints = new Dictionary<float, Vector3[]>(){
		{1, new Vector3[]{ new Vector3(-4, 3, 14), new Vector3(6, 3, 16), new Vector3(-14, 3, 4) }},
	};

	/// <summary>
	/// Compared with the jungle list, this one drops 3 and 50 to 57 and adds 4, 27 and 66 to 71.
	/// </summary>
	private static readonly List<int> canBuild = new List<int>(){
		-1, 0, 1, 2, 4, 8, 9, 10, 11, 12, 13, 14, 15, 16,
		20, 21, 22, 23, 24, 25, 27, 31, 32, 33, 34,
		66, 67, 68, 69, 70, 71, 99,
	};

	/// <summary>
	/// Eight distinct Wupings; Fengmi is also a taskEat key, and ShuihuluHua a couldFind entry.
	/// </summary>
	private static readonly List<Wuping> baoxiang = new List<Wuping>(){
		Wuping.ShuLine, Wuping.YunshanLeaf, Wuping.SharpStone, Wuping.Lajiao,
		Wuping.XiaolongxiaFresh, Wuping.BambooBoxWithWater, Wuping.Fengmi, Wuping.ShuihuluHua,
	};

	/// <summary>
	/// XiaTrap shares HuangshanFresh and ShrimpMeat with SmallWaterTrap and adds XiaolongxiaFresh,
	/// which no other trap here lists.
	/// </summary>
	private static readonly Dictionary<BuildThing, Wuping[]> trap2Wuping = new Dictionary<BuildThing, Wuping[]>(){
		{BuildThing.SmallWaterTrap, new Wuping[]{ Wuping.ShrimpMeat, Wuping.HuangshanFresh, Wuping.LittleFishMeat }},
		{BuildThing.XiaTrap, new Wuping[]{ Wuping.XiaolongxiaFresh, Wuping.HuangshanFresh, Wuping.ShrimpMeat }},
		{BuildThing.BigWaterTrap, new Wuping[]{ Wuping.NianyuFresh, Wuping.FishMeatFresh }},
		{BuildThing.SmallBirdTrap, new Wuping[]{ Wuping.BirdObject, Wuping.LaoshuObj }},
		{BuildThing.BigBirdTrap, new Wuping[]{ Wuping.YeyaObj, Wuping.BirdObject }},
		{BuildThing.StoneTrap, new Wuping[]{ Wuping.SijiaosheObj, Wuping.LaoshuObj }},
		{BuildThing.BigAnimalTrap, new Wuping[]{ Wuping.PigObj }},
	};

	/// <summary>
	/// Crayfish come often: the hidden task wants 100 of them.
	/// </summary>
	private static readonly Dictionary<Wuping, float> catchProbability = new Dictionary<Wuping, float>(){
		{Wuping.XiaolongxiaFresh, 0.7f},
		{Wuping.HuangshanFresh, 0.3f},
		{Wuping.ShrimpMeat, 0.45f},
		{Wuping.LittleFishMeat, 0.4f},
		{Wuping.NianyuFresh, 0.25f},
		{Wuping.FishMeatFresh, 0.35f},
		{Wuping.BirdObject, 0.3f},
		{Wuping.LaoshuObj, 0.3f},
		{Wuping.YeyaObj, 0.25f},
		{Wuping.SijiaosheObj, 0.3f},
		{Wuping.PigObj, 0.15f},
	};

	// 陷阱区域 water traps in the swamp, land traps on the bank
	private static readonly string[] waterZones = new string[]{ "-35|35|-35|-2" };
	/// <summary>
	/// Four '|'-split numbers, an x range then a z range. The water zone spans z -35 to -2 and this
	/// one z -2 to 25, so they share only the line z = -2. The crayfish home at (16, -6) falls in
	/// the water zone, and the start (0, 0) falls here and outside it.
	/// </summary>
	private static readonly string[] landZones = new string[]{ "-25|25|-2|25" };

	/// <summary>
	/// The three water traps, XiaTrap among them, share the waterZones instance, and the four land
	/// traps share landZones, so one edit moves them all.
	/// </summary>
	private static readonly Dictionary<BuildThing, string[]> trapZone = new Dictionary<BuildThing, string[]>(){
		{BuildThing.SmallWaterTrap, waterZones},
		{BuildThing.XiaTrap, waterZones},
		{BuildThing.BigWaterTrap, waterZones},
		{BuildThing.SmallBirdTrap, landZones},
		{BuildThing.BigBirdTrap, landZones},
		{BuildThing.StoneTrap, landZones},
		{BuildThing.BigAnimalTrap, landZones},
	};

	/// <summary>
	/// Nineteen distinct Wupings, returned unchanged by ListCouldFindWupings.
	/// </summary>
	private static readonly List<Wuping> couldFind = new List<Wuping>(){
		Wuping.HardLittleWood, Wuping.FireGrass, Wuping.FireWood, Wuping.FloorTree, Wuping.Shupi,
		Wuping.BigLeaf, Wuping.Shiban, Wuping.Tengtiao, Wuping.Shuzhi, Wuping.SharpStone,
		Wuping.ZhuziTree, Wuping.GrassZushun, Wuping.GrassMoguFresh, Wuping.YunaiFresh,
		Wuping.YunshanLeaf, Wuping.Lajiao, Wuping.ShuihuluHua, Wuping.DirtyWater, Wuping.FloorStone,
	};

	/// <summary>
	/// Same '-'-joined format as the other task tables; YunshanLeafHouse, BigWaterTrap and Guolvqi
	/// carry the highest second number, 3.
	/// </summary>
	private static readonly Dictionary<BuildThing, string[]> taskBuild = new Dictionary<BuildThing, string[]>(){
		{BuildThing.Fire, new string[]{ "1-1", "2-2" }},
		{BuildThing.YunshanLeafHouse, new string[]{ "1-3" }},
		{BuildThing.XiaTrap, new string[]{ "1-1", "2-2" }},
		{BuildThing.SmallWaterTrap, new string[]{ "1-1" }},
		{BuildThing.BigWaterTrap, new string[]{ "1-3" }},
		{BuildThing.StoneKnife, new string[]{ "1-1" }},
		{BuildThing.StoneAx, new string[]{ "1-2" }},
		{BuildThing.HighTool, new string[]{ "1-2" }},
		{BuildThing.Gong, new string[]{ "1-2" }},
		{BuildThing.Arrow, new string[]{ "3-2" }},
		{BuildThing.ShuLine, new string[]{ "2-1", "4-2" }},
		{BuildThing.BambooBox, new string[]{ "1-1" }},
		{BuildThing.Guolvqi, new string[]{ "1-3" }},
	};

	/// <summary>
	/// There are no DrinkWaterInRiver or TrustWater entries, unlike the jungle table, and TrustTili
	/// keeps 160 and 320.
	/// </summary>
	private static readonly Dictionary<TaskType, string[]> taskOther = new Dictionary<TaskType, string[]>(){
		{TaskType.SlideFloorWood, new string[]{ "1-2", "2-3" }},
		{TaskType.SlideFloorStone, new string[]{ "1-2" }},
		{TaskType.AddFireWood, new string[]{ "2-1", "4-2" }},
		{TaskType.TrustTili, new string[]{ "160-1", "320-2" }},
	};

	private static readonly Dictionary<Wuping, string[]> taskStone = new Dictionary<Wuping, string[]>(){
		{Wuping.FrogObject, new string[]{ "1-1", "2-2" }},
		{Wuping.SijiaosheObj, new string[]{ "1-2" }},
	};

	/// <summary>
	/// NianyuFresh carries "1-3" both here and in taskTrap.
	/// </summary>
	private static readonly Dictionary<Wuping, string[]> taskZhucha = new Dictionary<Wuping, string[]>(){
		{Wuping.FrogObject, new string[]{ "1-1" }},
		{Wuping.FishMeatFresh, new string[]{ "1-2" }},
		{Wuping.NianyuFresh, new string[]{ "1-3" }},
	};

	/// <summary>
	/// YeyaObj is the only entry here with second number 3.
	/// </summary>
	private static readonly Dictionary<Wuping, string[]> taskGong = new Dictionary<Wuping, string[]>(){
		{Wuping.YeyaObj, new string[]{ "1-3" }},
		{Wuping.BirdObject, new string[]{ "1-2" }},
		{Wuping.FrogObject, new string[]{ "2-1" }},
	};

	/// <summary>
	/// XiaolongxiaFresh has the largest first numbers in this table, "5-1" and "10-2", and also the
	/// highest catch chance, 0.7.
	/// </summary>
	private static readonly Dictionary<Wuping, string[]> taskTrap = new Dictionary<Wuping, string[]>(){
		{Wuping.XiaolongxiaFresh, new string[]{ "5-1", "10-2" }},
		{Wuping.ShrimpMeat, new string[]{ "3-1" }},
		{Wuping.HuangshanFresh, new string[]{ "2-2" }},
		{Wuping.NianyuFresh, new string[]{ "1-3" }},
		{Wuping.BirdObject, new string[]{ "1-2" }},
	};

	/// <summary>
	/// The two Cook dishes take the "1-3" slot, while XiaolongxiaCanEat starts at a first number of
	/// 3.
	/// </summary>
	private static readonly Dictionary<Wuping, string[]> taskCook = new Dictionary<Wuping, string[]>(){
		{Wuping.XiaolongxiaCanEat, new string[]{ "3-1", "6-2" }},
		{Wuping.HuangshanCanEat, new string[]{ "1-2" }},
		{Wuping.FrogMeatCanEat, new string[]{ "1-1" }},
		{Wuping.YunaiCanEat, new string[]{ "2-1" }},
		{Wuping.GrassMoguCanEat, new string[]{ "2-1" }},
		{Wuping.CookMalaXiaolongxia, new string[]{ "1-3" }},
		{Wuping.CookYeweiYunaiZhou, new string[]{ "1-3" }},
	};

	/// <summary>
	/// The only fight entry; "1-4" and "2-5" carry the highest second numbers in this file.
	/// </summary>
	private static readonly Dictionary<Wuping, string[]> taskFight = new Dictionary<Wuping, string[]>(){
		{Wuping.DaeyuObj, new string[]{ "1-4", "2-5" }},
	};

	/// <summary>
	/// Fengmi, also a chest item, is the only eat entry with second number 3.
	/// </summary>
	private static readonly Dictionary<Wuping, string[]> taskEat = new Dictionary<Wuping, string[]>(){
		{Wuping.Lajiao, new string[]{ "2-1" }},
		{Wuping.GrassZushun, new string[]{ "2-1" }},
		{Wuping.ShrimpMeat, new string[]{ "3-1" }},
		{Wuping.XiaolongxiaCanEat, new string[]{ "3-2" }},
		{Wuping.YunaiCanEat, new string[]{ "1-1" }},
		{Wuping.Fengmi, new string[]{ "1-3" }},
	};

	/// <summary>
	/// XiaolongxiaFresh starts at "5-2", with no entry at second number 1.
	/// </summary>
	private static readonly Dictionary<Wuping, string[]> taskGet = new Dictionary<Wuping, string[]>(){
		{Wuping.YunshanLeaf, new string[]{ "5-1", "10-2" }},
		{Wuping.Lajiao, new string[]{ "2-1" }},
		{Wuping.YunaiFresh, new string[]{ "2-1" }},
		{Wuping.GrassZushun, new string[]{ "2-1" }},
		{Wuping.XiaolongxiaFresh, new string[]{ "5-2" }},
		{Wuping.Tengtiao, new string[]{ "3-1" }},
		{Wuping.FireWood, new string[]{ "5-1", "10-2" }},
		{Wuping.BigLeaf, new string[]{ "6-1" }},
		{Wuping.ZhuziTree, new string[]{ "2-2" }},
		{Wuping.FrogMeatFresh, new string[]{ "2-2" }},
		{Wuping.GrassMoguFresh, new string[]{ "2-1" }},
	};

	public override Vector3 GetPeoplePos()
	{
		// (0, 0, 0) is six units south of the middle floor entry at (0, 6) and two units north of
		// the water zone's edge at z = -2.
		return new Vector3(0, 0, 0);
	}

	/// <summary>
	/// Murky swamp green.
	/// </summary>
	public override Color GetCameraColor()
	{
		// Red, green, blue and alpha as 0-1 floats; alpha 1 is opaque.
		return new Color(0.24f, 0.3f, 0.2f, 1f);
	}

	public override List<int> ListObjCanBuild()
	{
		// Returns the shared list, so a change made through it persists for later calls.
		return canBuild;
	}

	/// <summary>
	/// Damp nights and heavy rain wear health fastest here.
	/// </summary>
	public override float[] GetHealthCutValue()
	{
		// Both values are the lowest of the three levels: 20 and 12 here, against 30 and 20 in the
		// jungle and 25 and 15 on the beach.
		return new float[]{ 20f, 12f };
	}

	public override float[] GetRainProperty()
	{
		// 0.45 in the first slot, against 0.3 in the jungle and 0.25 on the beach; the second
		// value, 3, is the same in all three.
		return new float[]{ 0.45f, 3f };
	}

	public override string GetSceneSound()
	{
		// The path ends in the level number, 4.
		return "Prefab/Sound/ScenePlayBackSound4";
	}

	public override Dictionary<float, Vector3[]> ListBirdPoints()
	{
		return birdPoints;
	}

	public override string[] ListNewObjDatas()
	{
		// The array itself is returned, so a write to one of its elements changes what every later
		// read sees.
		return objDatas;
	}

	public override List<Wuping> ListBaoxiangWupings()
	{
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
		return trapZone;
	}

	public override List<Wuping> ListCouldFindWupings()
	{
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
		// Returns the static taskGet dictionary, the same instance on each call, like every other
		// getter here.
		return taskGet;
	}
}
