/// <summary>
/// Adds nothing to BaseWupi and keeps its behaviour unchanged.
/// </summary>
public class BaseStayWupi : BaseWupi
{
}
