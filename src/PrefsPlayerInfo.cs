/// <summary>
/// Each name is the prefix of a PlayerPrefs key "&lt;name&gt;_&lt;level&gt;" (see PrefsUtil), so renaming a
/// member loses saved data.
/// </summary>
public enum PrefsPlayerInfo
{
	PlayerCamera = 0,
	PlayerHandThings = 1,
	PlayerHealthInfo = 2,
	PlayerInfo = 3,
	PlayerTool = 4,
	PlayerWeather = 5,
}
