/// <summary>
/// Names the hidden tasks with fixed values 0 to 7, which scripts pass to HideTaskManager to read
/// or set task progress.
/// </summary>
public enum HideTask
{
	CatchTurtle = 0,
	HelpOldMan = 1,
	SecretWater = 2,
	HelpChuansanjia = 3,
	CookHaixianDacan = 4,
	FindSeaStar = 5,
	Catch100Longxia = 6,
	TasteOfHoney = 7,
}
