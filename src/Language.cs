/// <summary>
/// Saved by name in PlayerPrefs "language" (PrefsUtil.SetLanguage), so keep the member names.
/// Chinese is the fallback wherever a language is not matched.
/// </summary>
public enum Language
{
	Chinese = 0,
	ChineseFt = 1,
	English = 2,
}
