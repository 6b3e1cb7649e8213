/// <summary>
/// Animator parameter names: DoDie, DoFly and DoSwim are bools, Speed a float (0 idle, 1 walk, 2 run).
/// </summary>
public static class Anim
{
	public const string DoDie = "DoDie";
	public const string DoFly = "DoFly";
	public const string DoSwim = "DoSwim";
	public const string Speed = "Speed";
}
