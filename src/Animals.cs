/// <summary>
/// Lists the animal kinds with fixed integer values from 0 to 12.
/// </summary>
public enum Animals
{
	Frog = 0,
	Fish = 1,
	Bird = 2,
	Tuzi = 3,
	Wolf = 4,
	Sijiaoshe = 5,
	Liegou = 6,
	Pangxie = 7,
	Yezixie = 8,
	Dalongxia = 9,
	Daeyu = 10,
	Yeya = 11,
	Xiaolongxia = 12,
}
