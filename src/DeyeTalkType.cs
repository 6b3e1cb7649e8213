/// <summary>
/// Twelve talk kinds, from FireCook (0) to TrapBroken (11), each pinned to a fixed integer value.
/// </summary>
public enum DeyeTalkType
{
	FireCook = 0,
	TinengDanger = 1,
	InHungry = 2,
	InThirsty = 3,
	InLowHealthy = 4,
	InLowPower = 5,
	OutWhenRain = 6,
	OutWhenNight = 7,
	RunWithDangerAnimal = 8,
	TrapCatchAnimal = 9,
	ToolCatchAnimal = 10,
	TrapBroken = 11,
}
