/*
 * Plain data record for one build recipe: required materials, energy cost per build keyed by int,
 * tool, fire and pack-slot needs, and output count.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuildEnity {
	public BuildThing buildThing;
	//建筑所需材料
	public Dictionary<Wuping, int> needCailiao;
	//每次建造需要花费能量
	public Dictionary<int, float> needCost;
	//是否需要石刀
	public bool needStoneKnife;
	//是否需要石斧
	public bool needStoneAx;
	//是否需要火
	public bool needFire;
	//是否需要消耗背包格子数
	public int needPackageNum;
	//建筑完成后生成数目
	public int buildResultNum = 1;
}
