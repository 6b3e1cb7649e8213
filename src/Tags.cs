/// <summary>
/// Unity tag names, compared with collider tags as strings.
/// </summary>
public static class Tags
{
	/// <summary>
	/// Each value equals its member name and must match a tag in the Unity project's tag list
	/// exactly, including case; "Player" is one of Unity's built-in tags.
	/// </summary>
	public const string Player = "Player";
	public const string Bird = "Bird";
	public const string DaEyu = "DaEyu";
	public const string DropThing = "DropThing";
	public const string Fish = "Fish";
	public const string Floor = "Floor";
	public const string Frog = "Frog";
	public const string Sijiaoshe = "Sijiaoshe";
	/// <summary>
	/// These three strings are the same as the ThrowThing member names.
	/// </summary>
	public const string ThrowArrow = "ThrowArrow";
	public const string ThrowStone = "ThrowStone";
	public const string ThrowZuzi = "ThrowZuzi";
	public const string Tuzi = "Tuzi";
	public const string Water = "Water";
	public const string Wolf = "Wolf";
	public const string Yeya = "Yeya";
}
