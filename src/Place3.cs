using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Level 3, the island beach (荒岛海滩). The player starts at (0, 0, 10) on the sand, with palms
/// behind and the sea to the south from z = -6; there is no fresh water, so sea water is filtered.
/// Hidden tasks: CookHaixianDacan, started by the first big lobster (its home is in the sea at
/// (12, 0, -14)), and FindSeaStar, eight sea stars along the shore, each shown 2 times in 10.
/// </summary>
public class Place3 : BasePlace
{
	/// <summary>
	/// "type,scale,x,y,z" in whole numbers; the index is the save tag, so add only at the end.
	/// </summary>
	private static readonly string[] objDatas = new string[]{
		// 地面 beach floor
		"503,1,-12,0,8", "503,1,0,0,8", "503,1,12,0,8",
		"503,1,-12,0,20", "503,1,0,0,20", "503,1,12,0,20",
		"503,1,-24,0,8", "503,1,24,0,8",
		// 海 the sea, its water volumes and the waves
		"6,1,-24,0,-18", "6,1,0,0,-18", "6,1,24,0,-18",
		"8,1,-24,0,-18", "8,1,0,0,-18", "8,1,24,0,-18",
		"502,1,0,0,-6",
		// 树 trees
		"27,1,14,0,22", "28,-1,-16,0,12", "70,1,-20,0,4", "71,1,8,0,-4",
		// 采集 gathering
		"26,1,-6,0,14", "26,-1,8,0,16", "26,1,-12,0,20",
		"180,1,4,0,18", "180,-1,-10,0,16",
		"181,1,6,0,14", "181,1,-8,0,12",
		"13,1,16,0,12", "13,1,-18,0,18",
		"182,1,-6,0,-4", "182,1,10,0,-6",
		"183,1,12,0,18", "183,1,-4,0,22",
		"184,1,-2,0,0", "184,1,6,0,-2", "185,1,2,0,-10",
		"173,1,-14,0,22", "173,1,18,0,18",
		"54,1,-4,0,18", "54,1,10,0,20",
		"55,1,2,0,14", "55,1,-12,0,6",
		"52,1,-2,0,12", "52,1,8,0,10",
		"53,1,4,0,8", "53,1,-6,0,6", "53,1,12,0,12",
		"56,1,-8,0,20", "56,1,14,0,14",
		"151,1,0,0,4", "151,1,10,0,4",
		"201,1,-4,0,4", "201,1,6,0,6",
		"18,1,-14,0,14",
		"14,1,16,0,6", "14,-1,-16,0,6",
		"25,1,-10,0,2", "25,1,18,0,2",
		"176,1,-2,0,22",
		// 石头 stones to throw
		"202,1,1,0,7", "202,1,-1,0,9",
		// 海星 sea stars
		"1008,1,-20,0,-2", "1008,1,-14,0,-4", "1008,1,-8,0,-2", "1008,1,-2,0,-4",
		"1008,1,4,0,-5", "1008,1,12,0,-2", "1008,1,18,0,-4", "1008,1,24,0,-2",
		// 动物 animal homes; the BirdHome scale is its ListBirdPoints key
		"258,1,-10,0,0", "258,1,14,0,0", "259,1,2,0,20",
		"257,1,-12,0,-16", "260,1,12,0,-14", "251,1,0,0,-20",
		"252,1,-5,0,15",
		// 宝箱 chests
		"1100,1,-20,0,14", "1100,1,22,0,10",
		// 营地的木头 more floor logs to carry, enough for a camp (a Green Shack takes five)
		"14,1,20,0,8", "14,-1,12,0,8", "14,1,18,0,10",
		// 浊水 a damp patch to dig turbid water from, for the tube of water and the pickled eggs (recipes 34 and 57)
		"152,1,-4,0,10",
	};

	private static readonly Dictionary<float, Vector3[]> birdPoints = new Dictionary<float, Vector3[]>(){
		{1, new Vector3[]{ new Vector3(-6, 3, 14), new Vector3(8, 3, 16), new Vector3(-12, 3, 20) }},
	};

	/// <summary>
	/// 64 and 65, the lobster dishes, show only once CookHaixianDacan has started.
	/// </summary>
	private static readonly List<int> canBuild = new List<int>(){
		-1, 0, 1, 2, 3, 8, 9, 10, 11, 12, 13, 14, 15, 16,
		20, 21, 22, 23, 24, 25, 26, 31, 32, 33, 34,
		57, 60, 61, 62, 63, 64, 65, 99,
	};

	private static readonly List<Wuping> baoxiang = new List<Wuping>(){
		Wuping.ShuLine, Wuping.SharpStone, Wuping.YeziGuoshi, Wuping.Beilei,
		Wuping.Haicao, Wuping.ShupiBoxWithWater, Wuping.BambooBox, Wuping.PangxieFresh,
	};

	private static readonly Dictionary<BuildThing, Wuping[]> trap2Wuping = new Dictionary<BuildThing, Wuping[]>(){
		{BuildThing.SmallWaterTrap, new Wuping[]{ Wuping.HaixiaFresh, Wuping.PangxieFresh, Wuping.LittleFishMeat }},
		{BuildThing.BigWaterTrap, new Wuping[]{ Wuping.DalongxiaFresh, Wuping.SeaLuyuFresh, Wuping.FishMeatFresh }},
		{BuildThing.SmallBirdTrap, new Wuping[]{ Wuping.BirdObject }},
		{BuildThing.BigBirdTrap, new Wuping[]{ Wuping.HainiaoObj, Wuping.BirdObject }},
		{BuildThing.StoneTrap, new Wuping[]{ Wuping.LaoshuObj }},
		{BuildThing.BigAnimalTrap, new Wuping[]{ Wuping.HainiaoObj }},
		{BuildThing.YeziTrap, new Wuping[]{ Wuping.YezixieFresh }},
	};

	private static readonly Dictionary<Wuping, float> catchProbability = new Dictionary<Wuping, float>(){
		{Wuping.HaixiaFresh, 0.45f},
		{Wuping.PangxieFresh, 0.35f},
		{Wuping.LittleFishMeat, 0.4f},
		{Wuping.DalongxiaFresh, 0.15f},
		{Wuping.SeaLuyuFresh, 0.3f},
		{Wuping.FishMeatFresh, 0.35f},
		{Wuping.BirdObject, 0.3f},
		{Wuping.HainiaoObj, 0.25f},
		{Wuping.LaoshuObj, 0.3f},
		{Wuping.YezixieFresh, 0.4f},
	};

	// 陷阱区域 water traps in the sea, land traps on the beach, coconut traps under the palms
	private static readonly string[] waterZones = new string[]{ "-40|40|-32|-6" };
	private static readonly string[] landZones = new string[]{ "-30|30|-6|30" };
	private static readonly string[] yeziZones = new string[]{ "-16|10|8|26" };

	private static readonly Dictionary<BuildThing, string[]> trapZone = new Dictionary<BuildThing, string[]>(){
		{BuildThing.SmallWaterTrap, waterZones},
		{BuildThing.BigWaterTrap, waterZones},
		{BuildThing.SmallBirdTrap, landZones},
		{BuildThing.BigBirdTrap, landZones},
		{BuildThing.StoneTrap, landZones},
		{BuildThing.BigAnimalTrap, landZones},
		{BuildThing.YeziTrap, yeziZones},
	};

	private static readonly List<Wuping> couldFind = new List<Wuping>(){
		Wuping.HardLittleWood, Wuping.FireGrass, Wuping.FireWood, Wuping.FloorTree, Wuping.Shupi,
		Wuping.BigLeaf, Wuping.Shiban, Wuping.Tengtiao, Wuping.Shuzhi, Wuping.SharpStone,
		Wuping.ZhuziTree, Wuping.GrassZushun, Wuping.Niaodan, Wuping.YeziGuoshi, Wuping.Haicao,
		Wuping.YunaiFresh, Wuping.Beilei, Wuping.FloorStone,
	};

	private static readonly Dictionary<BuildThing, string[]> taskBuild = new Dictionary<BuildThing, string[]>(){
		{BuildThing.Fire, new string[]{ "1-1", "2-2" }},
		{BuildThing.GreenHouse, new string[]{ "1-3" }},
		{BuildThing.Guolvqi, new string[]{ "1-3" }},
		{BuildThing.BambooBox, new string[]{ "1-1", "2-2" }},
		{BuildThing.ShupiBox, new string[]{ "1-1" }},
		{BuildThing.YeziTrap, new string[]{ "1-2" }},
		{BuildThing.SmallWaterTrap, new string[]{ "1-1" }},
		{BuildThing.BigWaterTrap, new string[]{ "1-3" }},
		{BuildThing.StoneKnife, new string[]{ "1-1" }},
		{BuildThing.StoneAx, new string[]{ "1-2" }},
		{BuildThing.BambooFork, new string[]{ "1-1" }},
		{BuildThing.ShuLine, new string[]{ "2-1", "4-2" }},
	};

	private static readonly Dictionary<TaskType, string[]> taskOther = new Dictionary<TaskType, string[]>(){
		{TaskType.SlideFloorWood, new string[]{ "1-2" }},
		{TaskType.SlideFloorStone, new string[]{ "1-2" }},
		{TaskType.AddFireWood, new string[]{ "2-1", "4-2" }},
		{TaskType.TrustTili, new string[]{ "160-1", "320-2" }},
	};

	/// <summary>
	/// A stone kills crabs as well as frogs.
	/// </summary>
	private static readonly Dictionary<Wuping, string[]> taskStone = new Dictionary<Wuping, string[]>(){
		{Wuping.PangxieFresh, new string[]{ "1-1", "2-2" }},
	};

	private static readonly Dictionary<Wuping, string[]> taskZhucha = new Dictionary<Wuping, string[]>(){
		{Wuping.SeaLuyuFresh, new string[]{ "1-3" }},
		{Wuping.FishMeatFresh, new string[]{ "1-2" }},
	};

	private static readonly Dictionary<Wuping, string[]> taskGong = new Dictionary<Wuping, string[]>(){
		{Wuping.BirdObject, new string[]{ "1-2", "2-3" }},
	};

	private static readonly Dictionary<Wuping, string[]> taskTrap = new Dictionary<Wuping, string[]>(){
		{Wuping.HaixiaFresh, new string[]{ "2-1", "4-2" }},
		{Wuping.PangxieFresh, new string[]{ "1-1", "2-2" }},
		{Wuping.YezixieFresh, new string[]{ "1-2" }},
		{Wuping.SeaLuyuFresh, new string[]{ "1-3" }},
	};

	private static readonly Dictionary<Wuping, string[]> taskCook = new Dictionary<Wuping, string[]>(){
		{Wuping.PangxieCanEat, new string[]{ "1-1", "2-2" }},
		{Wuping.HaixiaCanEat, new string[]{ "2-1" }},
		{Wuping.YezixieCanEat, new string[]{ "1-2" }},
		{Wuping.FishMeatCanEat, new string[]{ "1-2" }},
		{Wuping.YunaiCanEat, new string[]{ "2-1" }},
		{Wuping.CookSercetPangxie, new string[]{ "1-3" }},
		{Wuping.CookWaterLuyu, new string[]{ "1-3" }},
	};

	private static readonly Dictionary<Wuping, string[]> taskEat = new Dictionary<Wuping, string[]>(){
		{Wuping.YeziGuorou, new string[]{ "2-1" }},
		{Wuping.Haicao, new string[]{ "2-1" }},
		{Wuping.Beilei, new string[]{ "2-1" }},
		{Wuping.PangxieCanEat, new string[]{ "1-2" }},
		{Wuping.YunaiCanEat, new string[]{ "1-1" }},
	};

	private static readonly Dictionary<Wuping, string[]> taskGet = new Dictionary<Wuping, string[]>(){
		{Wuping.YeziGuoshi, new string[]{ "2-1", "4-2" }},
		{Wuping.Haicao, new string[]{ "3-1" }},
		{Wuping.Beilei, new string[]{ "3-1", "5-2" }},
		{Wuping.BigLeaf, new string[]{ "8-1" }},
		{Wuping.PangxieFresh, new string[]{ "2-2" }},
		{Wuping.Tengtiao, new string[]{ "3-1" }},
		{Wuping.FireWood, new string[]{ "5-1", "10-2" }},
		{Wuping.Shiban, new string[]{ "3-1" }},
		{Wuping.ZhuziTree, new string[]{ "2-2" }},
		{Wuping.YunaiFresh, new string[]{ "2-1" }},
		{Wuping.Niaodan, new string[]{ "1-1" }},
	};

	public override Vector3 GetPeoplePos()
	{
		return new Vector3(0, 0, 10);
	}

	/// <summary>
	/// Sea blue.
	/// </summary>
	public override Color GetCameraColor()
	{
		return new Color(0.15f, 0.48f, 0.7f, 1f);
	}

	public override List<int> ListObjCanBuild()
	{
		return canBuild;
	}

	public override float[] GetHealthCutValue()
	{
		return new float[]{ 25f, 15f };
	}

	public override float[] GetRainProperty()
	{
		return new float[]{ 0.25f, 3f };
	}

	public override string GetSceneSound()
	{
		return "Prefab/Sound/ScenePlayBackSound3";
	}

	public override Dictionary<float, Vector3[]> ListBirdPoints()
	{
		return birdPoints;
	}

	public override string[] ListNewObjDatas()
	{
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

	/// <summary>
	/// No fighting animals on the beach.
	/// </summary>
	public override Dictionary<Wuping, string[]> ListTaskCanFight()
	{
		return new Dictionary<Wuping, string[]>();
	}

	public override Dictionary<Wuping, string[]> ListTaskCanEat()
	{
		return taskEat;
	}

	public override Dictionary<Wuping, string[]> ListTaskCanGet()
	{
		return taskGet;
	}
}
