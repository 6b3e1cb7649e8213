/// <summary>
/// Tool ids with a special rule: the bow (4) throws with one and a half times the power.
/// </summary>
public enum UseTool
{
	IncreasePower = 4,
}
