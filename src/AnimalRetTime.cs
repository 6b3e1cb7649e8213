/// <summary>
/// Seconds a den keeps an animal that fled into it before it comes out again (the training level uses 3 s).
/// </summary>
public static class AnimalRetTime
{
	public const float FrogTime = 10f;
	public const float PangxieTime = 10f;
	public const float SijiaosheTime = 15f;
	public const float TuziTime = 15f;
}
