/// <summary>
/// Kinds of minimap icons: the camp, drinkable water, the sea and signposts (BuildUtil.GetMapSprite).
/// </summary>
public enum MapThing
{
	Home = 0,
	Water = 1,
	Sea = 2,
	Lubiao = 3,
}
