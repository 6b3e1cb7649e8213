// Stand-ins for outside services the game calls, never reached for real: scene loading (SceneManager), WWW (really
// sent; GAME_SERVICE_URL replaces the update service's host), AndroidJavaClass/Object (no Android here: calls do
// nothing), Social / Game Center (refuses sign-in). Also the empty UnityEditor namespace one script names.
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public class SceneManager
	{
		/// <summary>At the end of the frame, every object not kept is destroyed and the registered scene is built.</summary>
		public static void LoadScene (string sceneName) { Host.RequestScene (sceneName); }
		public static AsyncOperation LoadSceneAsync (string sceneName) { return Host.RequestScene (sceneName); }
		public static Scene GetActiveScene () { return new Scene { name = Host.sceneName }; }
	}
}

namespace UnityEngine
{
	public sealed class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>> ();
		public void AddField (string fieldName, string value) { fields.Add (new KeyValuePair<string, string> (fieldName, value)); }
	}

	/// <summary>Sends its request for real, in the background; a yield on it waits until it is done.</summary>
	public sealed class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (10) };
		/// <summary>Requests still on their way; while any is, frames take real time (Host.Frame).</summary>
		internal static int pending;
		volatile bool done;
		string err, body;
		public string url { get; private set; }

		public WWW (string url, WWWForm form)
		{
			this.url = Rewrite (url);
			HttpContent content = form == null ? null : new FormUrlEncodedContent (form.fields);
			System.Threading.Interlocked.Increment (ref pending);
			System.Threading.Tasks.Task.Run (async () => {
				try {
					HttpResponseMessage r = form == null ? await client.GetAsync (this.url) : await client.PostAsync (this.url, content);
					body = await r.Content.ReadAsStringAsync ();
					if (!r.IsSuccessStatusCode) err = ((int)r.StatusCode) + " " + r.ReasonPhrase;
				} catch (Exception e) {
					err = e.Message;
				}
				done = true;
				System.Threading.Interlocked.Decrement (ref pending);
			});
		}

		/// <summary>GAME_SERVICE_URL (e.g. http://127.0.0.1:8080) takes the place of the address's scheme and host.</summary>
		static string Rewrite (string url)
		{
			string svc = Environment.GetEnvironmentVariable ("GAME_SERVICE_URL");
			if (string.IsNullOrEmpty (svc)) return url;
			Uri u = new Uri (url);
			return svc.TrimEnd ('/') + u.PathAndQuery;
		}

		public bool isDone { get { return done; } }
		public string error { get { return done ? err : null; } }
		public string text { get { return done ? body ?? "" : ""; } }
		public void Dispose () { }
	}

	/// <summary>No Android here: every call does nothing and answers nothing.</summary>
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject () { }
		public void Call (string methodName, params object[] args) { }
		public ReturnType Call<ReturnType> (string methodName, params object[] args) { return default (ReturnType); }
		public FieldType GetStatic<FieldType> (string fieldName)
		{
			if (typeof (FieldType) == typeof (AndroidJavaObject)) return (FieldType)(object)new AndroidJavaObject ();
			return default (FieldType);
		}
		public void Dispose () { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) { }
	}

	public static class Social
	{
		static readonly SocialPlatforms.Impl.LocalUser user = new SocialPlatforms.Impl.LocalUser ();
		public static SocialPlatforms.ILocalUser localUser { get { return user; } }
		public static void ReportScore (long score, string board, Action<bool> callback) { if (callback != null) callback (false); }
		public static void ReportProgress (string achievementID, double progress, Action<bool> callback) { if (callback != null) callback (false); }
		public static void ShowLeaderboardUI () { }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile
	{
		string id { get; }
		string userName { get; }
	}
	public interface ILocalUser : IUserProfile
	{
		bool authenticated { get; }
		IUserProfile[] friends { get; }
		void Authenticate (Action<bool> callback);
	}
	public interface IAchievement { string id { get; } double percentCompleted { get; } }
	public interface IAchievementDescription { string id { get; } string title { get; } }
	public class Local { }
}

namespace UnityEngine.SocialPlatforms.Impl
{
	/// <summary>Game Center is not here: sign-in is always refused.</summary>
	public class LocalUser : ILocalUser
	{
		public string id { get { return "0"; } }
		public string userName { get { return "Player"; } }
		public bool authenticated { get { return false; } }
		public IUserProfile[] friends { get { return new IUserProfile[0]; } }
		public void Authenticate (Action<bool> callback) { if (callback != null) callback (false); }
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public class GameCenterPlatform : Local
	{
		public static void ShowDefaultAchievementCompletionBanner (bool value) { }
	}
}

namespace UnityEditor
{
	// Named by a script's using directive only.
	static class EditorNamespace { }
}
