/// <summary>
/// Training steps that other objects check; the values are TrainManager.trainStart step ids.
/// </summary>
public enum TrainTask
{
	BuildTrap = 19,
	GetAnimalToFood = 21,
}
