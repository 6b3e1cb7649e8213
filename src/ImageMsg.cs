/// <summary>
/// Eighteen message kinds, 0 to 17, passed to LookImageManager.ShowLookImage, such as PackageFull
/// when the pack has no room.
/// </summary>
public enum ImageMsg
{
	NeedStoneKnife = 0,
	NeedStoneAx = 1,
	WeatherRain = 2,
	LoseTili = 3,
	LoseShiwu = 4,
	LoseWater = 5,
	PackageFull = 6,
	NeedGong = 7,
	NeedFire = 8,
	NeedArrow = 9,
	NeedWadiqi = 10,
	NeedHighTool = 11,
	NeedFoodMeat = 12,
	NeedFoodFruit = 13,
	NeedFoodCo3 = 14,
	NeedInRiver = 15,
	NeedGuolvqi = 16,
	NeedBanbooBox = 17,
}
