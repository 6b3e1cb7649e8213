/*
 * Checks that opening the trap index from the level choice shows its Mengban mask without the
 * settings rows, and that the settings index still opens afterwards.
 */
using Xunit;

namespace Game.Tests
{
	public class LevelSelectPanelTests
	{
		[Fact]
		public void AnotherPanelOfLevelSelectShowsWithoutTheSettingsRowsUnderIt ()
		{
			Play.NewRun ();
			Play.Load ("ChoseLevel");
			Play.Click ("SelectManager.OpenTrapIndex");
			Assert.NotNull (Play.Obj ("Mengban"));
			Assert.Null (Play.Obj ("SettingContent"));
			Play.Click ("SelectManager.CloseIndex");
			Play.Click ("SelectManager.OpenSettingsIndex");
			Assert.NotNull (Play.Obj ("AutoSaveOverNight"));
		}
	}
}
