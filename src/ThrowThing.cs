/// <summary>
/// What a thrown object is (set per prefab on BaseThrowWupi).
/// </summary>
public enum ThrowThing
{
	ThrowStone = 0,
	ThrowZuzi = 1,
	ThrowArrow = 2,
}
