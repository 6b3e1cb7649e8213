/// <summary>
/// How long a point tip stays: AlwaysTime until it is hidden, BitTime 1 s, LittleTime 2 s, NormalTime 4 s
/// (PointTipNewManager).
/// </summary>
public enum PointTipTime
{
	AlwaysTime = 0,
	BitTime = 1,
	LittleTime = 2,
	NormalTime = 3,
}
