/// <summary>
/// Which body stat changed, for the change popups (TinengChangeManager).
/// </summary>
public enum TinengChange
{
	ShiwuChange = 0,
	WaterChange = 1,
	TiliChange = 2,
	HealthChange = 3,
}
