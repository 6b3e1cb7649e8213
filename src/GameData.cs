using UnityEngine;

/// <summary>
/// Game-wide state shared between scenes. Plain statics, reset only when the app restarts.
/// </summary>
public static class GameData
{
	/// <summary>
	/// 0 is the training level, 1 to 4 are the places.
	/// </summary>
	public static int gameLevel = 0;

	/// <summary>
	/// Tells the Loading scene to open the play scene (true) or the level choice (false).
	/// </summary>
	public static bool toGamePlay = false;

	/// <summary>
	/// Read from the saved choice or the device language at start-up; only the settings screen
	/// changes it afterwards.
	/// </summary>
	public static Language lang = PrefsUtil.GetLanguage();

	/// <summary>
	/// Tip picked by LoadingManager and shown by LoadingEnity.
	/// </summary>
	public static string loadTip = string.Empty;

	// Update check on the home screen: done once per run, needUpdate when a newer version exists.
	public static bool hasCheckUpdate = false;
	public static bool needUpdate = false;

	/// <summary>
	/// Set once the level choice has been visited; while false the home screen shows its talk tip.
	/// </summary>
	public static bool homeTalkTip = false;

	/// <summary>
	/// Set by the TestModel component; the place then skips rebuilding and clearing saved things.
	/// </summary>
	public static bool testModel = false;

	/// <summary>
	/// Build flag for the Google Play version (store link); false for the other Android stores.
	/// </summary>
	public static readonly bool inGooglePlay = false;

	// Objects kept across scene loads (DontDestroyOnLoad), created by PrefabUtil.
	public static GameObject homeMusic;
	public static GameObject iosManager;
}
