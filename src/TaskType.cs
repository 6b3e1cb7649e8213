/// <summary>
/// Kind of a board task. Item tasks read TaskParam.wp, BuildSomeThing reads TaskParam.bt, the
/// others need only the type. Keep the numbers: the save database may hold them.
/// </summary>
public enum TaskType
{
	// 物品任务 item tasks (TaskParam.wp)
	GetSomeThing = 0,
	EatSomeThing = 1,
	CookSomeThing = 2,
	FightSomething = 3,
	CatchThingByStone = 4,
	CatchThingByZhucha = 5,
	CatchThingByGong = 6,
	CatchThingByTrap = 7,
	// 建造任务 build task (TaskParam.bt)
	BuildSomeThing = 8,
	// 其它任务 type-only tasks
	SlideFloorWood = 9,
	SlideFloorStone = 10,
	DrinkWaterInRiver = 11,
	DrinkWaterInBox = 12,
	EatFruit = 13,
	EatMeat = 14,
	EatCo3 = 15,
	AddFireWood = 16,
	TrustShiwu = 17,
	TrustWater = 18,
	TrustTili = 19,
	TrustHealth = 20,
}
