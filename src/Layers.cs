/// <summary>
/// Unity layer names used in raycast masks (PlayerBeHidden).
/// </summary>
public static class Layers
{
	public const string Tree = "Tree";
	public const string Button = "Button";
	public const string Floor = "Floor";
	public const string DropThing = "DropThing";
}
