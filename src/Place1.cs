/*
 * Supplies the jungle level's settings to BasePlace through overrides that each return a fixed
 * value, with no state between calls and no call order to keep. The lists and dictionaries are
 * static readonly fields built once per type and returned as the same instances, so every Place1
 * object and every caller shares them. Readonly only fixes the reference, so an Add, Remove or
 * element write through a returned collection lasts for all later reads. Trap data spans three
 * tables joined by key: trap2Wuping names each trap's catches, catchProbability gives one chance
 * per catch, and trapZone gives each trap its zone strings.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Level 1, the jungle (迷失丛林). The player starts at (-110, 0, 0) among plants, a pond and
/// animal homes. Hidden tasks: CatchTurtle, at the turtle pond round (-146, 0, -13) where
/// BaseTrapWupi looks for the turtle, and HelpOldMan, the dog at (-80, 0, 16) leading to the old man
/// near (-43, 0, 22) where HideTaskDogWupi stops.
/// </summary>
public class Place1 : BasePlace
{
	/// <summary>
	/// "type,scale,x,y,z" in whole numbers; the index is the save tag, so add only at the end.
	/// </summary>
	private static readonly string[] objDatas = new string[]{
		// 地面 floor
		"0,1,-122,0,-12", "0,1,-110,0,-12", "0,1,-98,0,-12",
		"0,1,-122,0,0", "0,1,-110,0,0", "0,1,-98,0,0",
		"0,1,-122,0,12", "0,1,-110,0,12", "0,1,-98,0,12",
		"0,1,-140,0,-6", "0,1,-75,0,14", "0,1,-44,0,22",
		// 水 ponds: by the start, and the turtle pond
		"5,1,-100,0,12",
		"5,1,-146,0,-13",
		// 树 trees
		"10,1,-116,0,8", "11,1,-104,0,-8", "15,-1,-120,0,-6", "12,1,-96,0,-4",
		// 采集 gathering
		"150,1,-106,0,4", "150,1,-108,0,6", "150,-1,-112,0,-4", "150,1,-114,0,-2", "150,-1,-104,0,-2",
		"54,1,-118,0,2", "54,1,-102,0,6", "54,1,-116,0,-8",
		"55,1,-106,0,-6", "55,1,-118,0,-2",
		"52,1,-107,0,2", "52,1,-113,0,3", "52,1,-103,0,-4",
		"53,1,-109,0,-6", "53,1,-115,0,5", "53,1,-101,0,2",
		"56,1,-111,0,7", "56,1,-105,0,-9",
		"14,1,-120,0,4", "14,-1,-100,0,-6", "14,1,-112,0,-10",
		"25,1,-98,0,0", "25,1,-122,0,-4",
		"151,1,-108,0,-2", "151,1,-116,0,4",
		"201,1,-104,0,2", "201,1,-114,0,-6",
		"18,1,-119,0,8", "18,1,-101,0,-9",
		"13,1,-122,0,8", "13,1,-124,0,2",
		"170,1,-95,0,14", "171,1,-110,0,-12", "172,1,-118,0,-10", "173,1,-124,0,-6",
		"174,1,-106,0,10", "174,1,-120,0,-12",
		"175,1,-102,0,-12", "176,1,-114,0,10",
		"152,1,-94,0,2",
		// 石头 stones to throw
		"202,1,-107,0,-1", "202,1,-111,0,1",
		// 动物 animal homes; the BirdHome scale is its ListBirdPoints key
		"250,1,-96,0,8", "251,1,-100,0,12", "252,1,-114,0,6",
		"253,1,-124,0,10", "255,1,-96,0,-10", "254,1,-70,0,-20",
		// 宝箱 chests
		"1100,1,-126,0,-12", "1100,1,-90,0,-14",
		// 隐藏任务 hidden tasks: turtle hole, old man, dog
		"1000,1,-140,0,-8",
		"1002,1,-44,0,22",
		"1003,1,-80,0,16",
		// 营地的木头 more floor logs to carry, enough for a camp (a Green Shack takes five)
		"14,1,-126,0,6", "14,-1,-127,0,-1",
	};

	/// <summary>
	/// Only key 1 is present, and every animal-home entry in objDatas uses scale 1, so whichever of
	/// them is the BirdHome, its lookup finds this array. Two of the three points sit three units
	/// above tree entries: (-116, 8) over type 10 and (-104, -8) over type 11.
	/// </summary>
	private static readonly Dictionary<float, Vector3[]> birdPoints = new Dictionary<float, Vector3[]>(){
		{1, new Vector3[]{ new Vector3(-116, 3, 8), new Vector3(-110, 3, 10), new Vector3(-104, 3, -8) }},
	};

	/// <summary>
	/// Whole-number ids, with -1 and 99 at the ends, handed out unchanged by ListObjCanBuild.
	/// </summary>
	private static readonly List<int> canBuild = new List<int>(){
		-1, 0, 1, 2, 3, 8, 9, 10, 11, 12, 13, 14, 15, 16,
		20, 21, 22, 23, 24, 25, 31, 32, 33, 34,
		50, 51, 52, 53, 55, 57, 99,
	};

	/// <summary>
	/// Eight distinct Wupings with no repeats.
	/// </summary>
	private static readonly List<Wuping> baoxiang = new List<Wuping>(){
		Wuping.SharpStone, Wuping.ShuLine, Wuping.Shupi, Wuping.Tengtiao,
		Wuping.GrassMoguFresh, Wuping.Niaodan, Wuping.Shengjiang, Wuping.BambooBox,
	};

	/// <summary>
	/// A Wuping may sit under more than one trap: LittleFishMeat under both water traps, BirdObject
	/// under both bird traps, LaoshuObj under SmallBirdTrap and StoneTrap, and TuziObj under
	/// StoneTrap and BigAnimalTrap. trapZone has the same six keys.
	/// </summary>
	private static readonly Dictionary<BuildThing, Wuping[]> trap2Wuping = new Dictionary<BuildThing, Wuping[]>(){
		{BuildThing.SmallWaterTrap, new Wuping[]{ Wuping.LittleFishMeat, Wuping.ShrimpMeat }},
		{BuildThing.BigWaterTrap, new Wuping[]{ Wuping.FishMeatFresh, Wuping.LittleFishMeat }},
		{BuildThing.SmallBirdTrap, new Wuping[]{ Wuping.BirdObject, Wuping.LaoshuObj }},
		{BuildThing.BigBirdTrap, new Wuping[]{ Wuping.SanjiBirdObj, Wuping.BirdObject }},
		{BuildThing.StoneTrap, new Wuping[]{ Wuping.TuziObj, Wuping.SijiaosheObj, Wuping.LaoshuObj }},
		{BuildThing.BigAnimalTrap, new Wuping[]{ Wuping.PigObj, Wuping.TuziObj }},
	};

	/// <summary>
	/// Keyed by the catch, not the trap, so one value covers every trap that lists it:
	/// LittleFishMeat is 0.5 whether it comes from SmallWaterTrap or BigWaterTrap. Each of the nine
	/// Wupings in trap2Wuping's arrays has exactly one entry, ranging from 0.15 for PigObj to 0.5.
	/// </summary>
	private static readonly Dictionary<Wuping, float> catchProbability = new Dictionary<Wuping, float>(){
		{Wuping.LittleFishMeat, 0.5f},
		{Wuping.ShrimpMeat, 0.4f},
		{Wuping.FishMeatFresh, 0.35f},
		{Wuping.BirdObject, 0.3f},
		{Wuping.LaoshuObj, 0.3f},
		{Wuping.SanjiBirdObj, 0.2f},
		{Wuping.TuziObj, 0.3f},
		{Wuping.SijiaosheObj, 0.25f},
		{Wuping.PigObj, 0.15f},
	};

	// 陷阱区域 water traps in the two ponds, land traps round the start and on the way east
	private static readonly string[] waterZones = new string[]{ "-106|-94|6|18", "-153|-139|-20|-6" };
	/// <summary>
	/// Each zone is four numbers split by '|', an x range then a z range: "-106|-94|6|18" is the
	/// start pond at (-100, 12) plus six each way, and "-153|-139|-20|-6" is the turtle pond at
	/// (-146, -13) plus seven. The two land zones overlap for x -90 to -85, z 0 to 25. The second
	/// holds the dog at (-80, 16) and the old man at (-44, 22), and the first also covers the start
	/// pond's water zone.
	/// </summary>
	private static readonly string[] landZones = new string[]{ "-135|-85|-25|25", "-90|-30|0|40" };

	/// <summary>
	/// Both water traps point to one array instance and the four land traps to another, so editing
	/// waterZones or landZones changes every trap that uses it.
	/// </summary>
	private static readonly Dictionary<BuildThing, string[]> trapZone = new Dictionary<BuildThing, string[]>(){
		{BuildThing.SmallWaterTrap, waterZones},
		{BuildThing.BigWaterTrap, waterZones},
		{BuildThing.SmallBirdTrap, landZones},
		{BuildThing.BigBirdTrap, landZones},
		{BuildThing.StoneTrap, landZones},
		{BuildThing.BigAnimalTrap, landZones},
	};

	private static readonly List<Wuping> couldFind = new List<Wuping>(){
		Wuping.HardLittleWood, Wuping.FireGrass, Wuping.FireWood, Wuping.FloorTree, Wuping.Shupi,
		Wuping.BigLeaf, Wuping.Shiban, Wuping.Tengtiao, Wuping.Shuzhi, Wuping.SharpStone,
		Wuping.ZhuziTree, Wuping.GrassJiaobai, Wuping.GrassYecaomei, Wuping.GrassMoguFresh,
		Wuping.GrassZushun, Wuping.Shengjiang, Wuping.Digua, Wuping.Niaodan, Wuping.FloorStone,
		Wuping.DirtyWater,
	};

	/// <summary>
	/// Every value in the task tables is two whole numbers joined by '-'. Where an array has two
	/// entries, both numbers rise from the first to the second: Fire goes from "1-1" to "2-2" and
	/// ShuLine from "2-1" to "4-2".
	/// </summary>
	private static readonly Dictionary<BuildThing, string[]> taskBuild = new Dictionary<BuildThing, string[]>(){
		{BuildThing.Fire, new string[]{ "1-1", "2-2" }},
		{BuildThing.GreenHouse, new string[]{ "1-3" }},
		{BuildThing.StoneKnife, new string[]{ "1-1" }},
		{BuildThing.StoneAx, new string[]{ "1-2" }},
		{BuildThing.BambooFork, new string[]{ "1-1", "2-2" }},
		{BuildThing.SmallWaterTrap, new string[]{ "1-1", "2-2" }},
		{BuildThing.SmallBirdTrap, new string[]{ "1-1" }},
		{BuildThing.ShuLine, new string[]{ "2-1", "4-2" }},
		{BuildThing.BambooBox, new string[]{ "1-1" }},
		{BuildThing.HandFire, new string[]{ "1-1" }},
		{BuildThing.ProtectFire, new string[]{ "1-2" }},
	};

	/// <summary>
	/// The first numbers here run far above the other tables, 120 and 200 for DrinkWaterInRiver and
	/// 160 and 320 for TrustTili, while the second numbers stay at 1 and 2.
	/// </summary>
	private static readonly Dictionary<TaskType, string[]> taskOther = new Dictionary<TaskType, string[]>(){
		{TaskType.SlideFloorWood, new string[]{ "1-2", "2-3" }},
		{TaskType.SlideFloorStone, new string[]{ "1-2" }},
		{TaskType.DrinkWaterInRiver, new string[]{ "120-1", "200-2" }},
		{TaskType.AddFireWood, new string[]{ "2-1", "4-2" }},
		{TaskType.TrustTili, new string[]{ "160-1", "320-2" }},
		{TaskType.TrustWater, new string[]{ "200-1" }},
	};

	private static readonly Dictionary<Wuping, string[]> taskStone = new Dictionary<Wuping, string[]>(){
		{Wuping.FrogObject, new string[]{ "1-1", "2-2" }},
		{Wuping.SijiaosheObj, new string[]{ "1-2" }},
	};

	private static readonly Dictionary<Wuping, string[]> taskZhucha = new Dictionary<Wuping, string[]>(){
		{Wuping.FrogObject, new string[]{ "1-1", "2-2" }},
		{Wuping.TuziObj, new string[]{ "1-2" }},
		{Wuping.FishMeatFresh, new string[]{ "1-2", "2-3" }},
	};

	/// <summary>
	/// TuziObj and FrogObject also appear in taskZhucha, and FrogObject in taskStone, each table
	/// carrying its own strings for them.
	/// </summary>
	private static readonly Dictionary<Wuping, string[]> taskGong = new Dictionary<Wuping, string[]>(){
		{Wuping.BirdObject, new string[]{ "1-2" }},
		{Wuping.TuziObj, new string[]{ "1-2", "2-3" }},
		{Wuping.FrogObject, new string[]{ "2-1" }},
	};

	/// <summary>
	/// Every key here is one of the trap2Wuping catches, so each has a catchProbability entry.
	/// </summary>
	private static readonly Dictionary<Wuping, string[]> taskTrap = new Dictionary<Wuping, string[]>(){
		{Wuping.LittleFishMeat, new string[]{ "2-1", "4-2" }},
		{Wuping.ShrimpMeat, new string[]{ "2-1" }},
		{Wuping.BirdObject, new string[]{ "1-2" }},
		{Wuping.TuziObj, new string[]{ "1-2" }},
		{Wuping.SijiaosheObj, new string[]{ "1-2" }},
	};

	/// <summary>
	/// FrogMeatCanEat is also a taskEat key, with "2-2" there instead of this pair.
	/// </summary>
	private static readonly Dictionary<Wuping, string[]> taskCook = new Dictionary<Wuping, string[]>(){
		{Wuping.FrogMeatCanEat, new string[]{ "1-1", "2-2" }},
		{Wuping.FishMeatCanEat, new string[]{ "1-2" }},
		{Wuping.LittleMeatCanEat, new string[]{ "1-1" }},
		{Wuping.GrassMoguCanEat, new string[]{ "2-1" }},
		{Wuping.CookFrogZhou, new string[]{ "1-3" }},
		{Wuping.CookSenlinShanzhen, new string[]{ "1-3" }},
	};

	/// <summary>
	/// The only fight entry; its second numbers, 3 and 4, are the highest in this file.
	/// </summary>
	private static readonly Dictionary<Wuping, string[]> taskFight = new Dictionary<Wuping, string[]>(){
		{Wuping.WolfObj, new string[]{ "1-3", "2-4" }},
	};

	private static readonly Dictionary<Wuping, string[]> taskEat = new Dictionary<Wuping, string[]>(){
		{Wuping.GrassJiaobai, new string[]{ "2-1" }},
		{Wuping.GrassYecaomei, new string[]{ "3-1" }},
		{Wuping.Digua, new string[]{ "2-1" }},
		{Wuping.Niaodan, new string[]{ "1-1" }},
		{Wuping.FrogMeatCanEat, new string[]{ "2-2" }},
	};

	private static readonly Dictionary<Wuping, string[]> taskGet = new Dictionary<Wuping, string[]>(){
		{Wuping.BigLeaf, new string[]{ "8-1", "15-2" }},
		{Wuping.Tengtiao, new string[]{ "3-1", "5-2" }},
		{Wuping.FireWood, new string[]{ "5-1", "10-2" }},
		{Wuping.HardLittleWood, new string[]{ "2-1", "4-2" }},
		{Wuping.FireGrass, new string[]{ "3-1" }},
		{Wuping.Shuzhi, new string[]{ "2-1" }},
		{Wuping.Shiban, new string[]{ "3-1" }},
		{Wuping.SharpStone, new string[]{ "2-1" }},
		{Wuping.ZhuziTree, new string[]{ "2-2" }},
		{Wuping.GrassJiaobai, new string[]{ "2-1" }},
		{Wuping.GrassMoguFresh, new string[]{ "2-1" }},
		{Wuping.FrogMeatFresh, new string[]{ "2-2" }},
		{Wuping.TuziObj, new string[]{ "1-2" }},
		{Wuping.Niaodan, new string[]{ "1-1" }},
	};

	public override Vector3 GetPeoplePos()
	{
		// (-110, 0, 0) is the centre of the 3x3 grid of type-0 floor entries spaced 12 apart (x
		// -122 to -98, z -12 to 12), and it lies inside the first land zone.
		return new Vector3(-110, 0, 0);
	}

	/// <summary>
	/// Dark jungle green.
	/// </summary>
	public override Color GetCameraColor()
	{
		// Unity Color takes red, green, blue and alpha as 0-1 floats; alpha 1 is fully opaque.
		return new Color(0.16f, 0.3f, 0.18f, 1f);
	}

	public override List<int> ListObjCanBuild()
	{
		return canBuild;
	}

	public override float[] GetHealthCutValue()
	{
		// Two values, 30 then 20; Place4 returns 20 and 12 for the same slots.
		return new float[]{ 30f, 20f };
	}

	public override float[] GetRainProperty()
	{
		// Only the first value differs between levels: 0.3 here and 0.45 in the swamp, while the
		// second stays at 3.
		return new float[]{ 0.3f, 3f };
	}

	/// <summary>
	/// Also needed by the old man's lament (HideTaskOldManWupi mutes it).
	/// </summary>
	public override string GetSceneSound()
	{
		// The trailing 1 matches the level number, and Place4 uses the same path ending in 4.
		return "Prefab/Sound/ScenePlayBackSound1";
	}

	public override Dictionary<float, Vector3[]> ListBirdPoints()
	{
		return birdPoints;
	}

	public override string[] ListNewObjDatas()
	{
		// The array itself is returned, and array elements are writable, so a write through it
		// changes every later read.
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
		// Like every List and ListTask getter here, it returns the static field, so each call
		// yields the same dictionary.
		return taskGet;
	}
}
