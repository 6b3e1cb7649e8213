/// <summary>
/// Nine values, StoneKnife (0) to HighTool (8), fixed so stored numbers keep their meaning.
/// </summary>
public enum ImageFollowType
{
	StoneKnife = 0,
	StoneAx = 1,
	Huoba = 2,
	HardStone = 3,
	Zhucha = 4,
	Gong = 5,
	Arrow = 6,
	Wadiqi = 7,
	HighTool = 8,
}
