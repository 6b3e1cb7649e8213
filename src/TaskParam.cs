/// <summary>
/// One board task. A plain class: it is created with new and handed to the save thread, so it
/// must not touch the Unity API.
/// </summary>
public class TaskParam
{
	public TaskType taskType;
	public Wuping wp;//物品任务的物品
	public BuildThing bt;//建造任务的建筑
	public int totalNum;//目标数量
	public int currentNum;//当前进度, done when it reaches totalNum
	public int diff;//难度, capped at 5 once rewards are counted
	public int weather;//0 any time, 1 night, 2 rain

	// 奖励 rewards
	public int addGoldRadish;
	public int addShiwu;
	public int addWater;
	public int addTili;
	public int addHealth;

	// Filled for finished tasks only.
	public int level;
	public long finishTime;//yyyyMMddHHmm, e.g. 201803251430
}
