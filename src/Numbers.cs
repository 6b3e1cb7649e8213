/// <summary>
/// Sorting orders: the aiming line is drawn above bodies (0), shadows (5) and particles (6).
/// </summary>
public enum Numbers
{
	LineRender = 10,
}
