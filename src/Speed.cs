/// <summary>
/// Move speeds in world units per second; StoneSpeed scales the throw power of stones, forks and arrows.
/// Read in field initializers, so they stay const.
/// </summary>
public static class Speed
{
	public const float PeopleSpeed = 3f;
	public const float BirdSpeed = 4f;
	public const float DaeyuSpeed = 1.5f;
	public const float FishSpeed = 1f;
	public const float FrogSpeed = 1.5f;
	public const float PangxieSpeed = 1f;
	public const float SijiaosheSpeed = 1.5f;
	public const float TuziSpeed = 2f;
	public const float YeyaSpeed = 1f;
	public const float YezixieSpeed = 1f;
	public const float wolfSpeed = 1.5f;
	public const float StoneSpeed = 1f;
}
