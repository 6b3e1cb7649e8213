/*
 * Drives the Home scene: the title slides, the narration's timing, the settings toggles kept
 * across runs, the update check against a local HTTP listener, the store and ranking buttons on
 * each platform, and a start button that loads only once. Platform and service address come from
 * the GAME_PLATFORM and GAME_SERVICE_URL environment variables. Dispose clears both after each
 * test so that neither one carries over into later tests.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class HomeTests : IDisposable
	{
		public void Dispose () { Environment.SetEnvironmentVariable ("GAME_PLATFORM", null); Environment.SetEnvironmentVariable ("GAME_SERVICE_URL", null); }

		static int VisibleSlide ()
		{
			Image[] slides = HomeManager.instance.images;
			// Returns the index of the slide whose alpha is exactly 1, or -1 while a fade is in
			// progress.
			return Array.FindIndex (slides, i => i.color.a == 1f);
		}

		[Fact]
		public void TitleScreenTurnsSlidesShowsTitleInSavedLanguageAndStartsNarrationAfterThreeSeconds ()
		{
			Play.NewRun ();
			// The language is saved and copied to GameData.lang before Home loads, so its title
			// matches ChineseFt.
			PrefsUtil.SetLanguage (Language.ChineseFt);
			GameData.lang = PrefsUtil.GetLanguage ();
			Play.Load ("Home");
			Assert.NotNull (Play.Obj ("ChineseTitle"));
			Assert.Null (Play.Obj ("EnglishTitle"));
			Assert.NotNull (GameData.homeMusic);
			Assert.True (GameData.homeMusic.GetComponent<AudioSource> ().isPlaying);

			int first = VisibleSlide ();
			// The narration must still be hidden at 2.8 s and must have appeared by 3.2 s.
			Play.Wait (2.8f);
			Assert.Null (Play.Obj ("HomeTalkTip"));
			Play.Wait (0.4f);
			Assert.Equal ("我是山姆·里弗斯。", Play.Text ("HomeTalkTip"));
			Play.Wait (3f);
			// After 6.2 s, the next of the three slides is shown, wrapping around; for example, a
			// first slide of 2 is followed by 0.
			Assert.Equal ((first + 1) % 3, VisibleSlide ());
		}

		[Fact]
		public void NarrationStaysHiddenOnceTheLevelChoiceWasVisited ()
		{
			Play.NewRun ();
			// With homeTalkTip set, as after a visit to the level choice, the narration stays off
			// even past its three seconds.
			GameData.homeTalkTip = true;
			Play.Load ("Home");
			Play.Wait (4f);
			Assert.Null (Play.Obj ("HomeTalkTip"));
		}

		[Fact]
		public void SettingsFlipBothAutosavesAndASecondRunShowsThemAsLeft ()
		{
			string data = Play.NewRun ();
			Play.Load ("Home");
			Play.Click ("HomeManager.OpenSetting");
			Assert.NotNull (Play.Obj ("SettingContent"));
			Assert.Null (Play.Obj ("LanguageContent"));
			// Autosave overnight starts marked on, so a click turns it off.
			Assert.True (IndexSettingsManager.instance.autoSaveOverNightRightObj.activeSelf);
			Play.Click ("IndexSettingsManager.ChoseAutoFinishTask");
			Play.Click ("IndexSettingsManager.ChoseAutoOverNight");
			Play.Click ("HomeManager.CloseSetting");
			Assert.Null (Play.Obj ("SettingContent"));

			// The second run reuses the same folder, so both toggles read as 0 and their marks
			// show off, with the overnight text dimmed to alpha 0.5.
			Play.NewRun (data);
			Play.Load ("Home");
			Play.Click ("HomeManager.OpenSetting");
			Assert.Equal (0, PrefsUtil.GetAutoSaveFinishTask ());
			Assert.Equal (0, PrefsUtil.GetAutoSaveOverNight ());
			Assert.False (IndexSettingsManager.instance.autoSaveFinishTaskRightObj.activeSelf);
			Assert.False (IndexSettingsManager.instance.autoSaveOverNightRightObj.activeSelf);
			Assert.Equal (0.5f, IndexSettingsManager.instance.autoSaveBackOverNightText.color.a);
			Play.Click ("IndexSettingsManager.ChoseAutoOverNight");
			Assert.True (IndexSettingsManager.instance.autoSaveOverNightRightObj.activeSelf);
		}

		/// <summary>Runs Home against a listener on 127.0.0.1 that answers with body (or closes without answering).</summary>
		static bool NewVersionShown (string body)
		{
			Play.NewRun ();
			using (HttpListener listener = new HttpListener ()) {
				// Picks a port from 20000 to 39999, so runs don't reuse a fixed port.
				int port = 20000 + new System.Random ().Next (20000);
				listener.Prefixes.Add ("http://127.0.0.1:" + port + "/");
				listener.Start ();
				Environment.SetEnvironmentVariable ("GAME_SERVICE_URL", "http://127.0.0.1:" + port);
				listener.BeginGetContext (ar => {
					try {
						HttpListenerContext ctx = listener.EndGetContext (ar);
						// A null body aborts the response, so the game sees a failed request
						// rather than an answer.
						if (body == null) { ctx.Response.Abort (); return; }
						byte[] b = System.Text.Encoding.UTF8.GetBytes (body);
						ctx.Response.OutputStream.Write (b, 0, b.Length);
						ctx.Response.Close ();
					} catch (Exception) { }
				}, null);
				Play.Load ("Home");
				// Polls up to 100 times, sleeping 20 ms of real time so the listener thread can
				// answer while game frames run; hasCheckUpdate must become true even when the
				// check fails.
				for (int i = 0; i < 100 && !GameData.hasCheckUpdate; i++) { Thread.Sleep (20); Play.Wait (0.03f); }
				Assert.True (GameData.hasCheckUpdate);
				return Play.Obj ("NewVersion") != null;
			}
		}

		[Fact]
		public void UpdateNoticeShowsOnlyWhenTheServiceAnswersANewerVersion ()
		{
			// The notice shows only for a higher version number; an equal one, text that is not a
			// number, and an aborted answer all leave it hidden.
			Assert.True (NewVersionShown ((Constants.VersionCurrent + 1).ToString ()));
			Assert.False (NewVersionShown (Constants.VersionCurrent.ToString ()));
			Assert.False (NewVersionShown ("not a number"));
			Assert.False (NewVersionShown (null));
		}

		[Fact]
		public void OnIPhoneGameCenterRefusesSignInAndTheStoreAddressIsOpened ()
		{
			Play.NewRun ();
			// The platform is set after NewRun and before Load, so Home starts on that platform.
			Environment.SetEnvironmentVariable ("GAME_PLATFORM", "IPhonePlayer");
			Play.Load ("Home");
			Play.Wait (0.1f);
			Assert.NotNull (GameData.iosManager);
			Assert.False (GameData.iosManager.GetComponent<IOSManager> ().GameCenterState);
			Play.Click ("HomeManager.OpenRankingBoard");
			Play.Click ("HomeManager.OpenAppStore");
			// Exactly one URL must have been opened, and on this platform it uses the itms-apps
			// scheme.
			Assert.StartsWith ("itms-apps://", UnityEngine.Host.openedUrls.Single ());
		}

		[Fact]
		public void OnAndroidTheRankingButtonIsHiddenAndTheStorePageOpens ()
		{
			Play.NewRun ();
			Environment.SetEnvironmentVariable ("GAME_PLATFORM", "Android");
			Play.Load ("Home");
			Assert.Null (Play.Obj ("RankingBoard"));
			Play.Click ("HomeManager.OpenAppStore");
			Assert.StartsWith ("https://", UnityEngine.Host.openedUrls.Single ());
		}

		[Fact]
		public void StartGameLoadsTheLevelChoiceOnceHoweverOftenItIsPressed ()
		{
			Play.NewRun ();
			int loads = 0;
			// Counts every load of ChoseLevel through the host's scene hook.
			UnityEngine.Host.RegisterScene ("ChoseLevel", () => loads++);
			Play.Load ("Home");
			HomeManager home = HomeManager.instance;
			// Both presses come before any frame runs, and still only one load may follow.
			home.GoToStartGame ();
			home.GoToStartGame ();
			UnityEngine.Host.Frame (1f / 30f);
			Assert.Equal (1, loads);
			Assert.Equal ("ChoseLevel", UnityEngine.Host.sceneName);
			// The home music object is kept after the scene change.
			Assert.NotNull (GameData.homeMusic);
		}
	}
}
