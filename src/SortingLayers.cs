/// <summary>
/// Sorting layer names (assigned by ToString), so keep the member names.
/// </summary>
public enum SortingLayers
{
	Default = 0,
	Ground = 1,
}
