/// <summary>
/// What the ad (or gold-radish) tip is asked for; LookAdTipManager acts on it when the player agrees.
/// </summary>
public enum LookAdType
{
	NewTask = 0,
	ChangeTask = 1,
	NightToDay = 2,
	LookWupingWhere = 3,
	BuyDituMap = 4,
}
