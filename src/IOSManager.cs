/*
 * Connects the game to Game Center. Start turns on the achievement banner and authenticates the
 * local user, storing the user id and name joined by an underscore as the user name on success.
 * Score and achievement reports are sent only when the user is authenticated and the new value
 * beats the one stored in PrefsUtil for that key.
 */
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.SocialPlatforms;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms.Impl;

/*
 * 关于苹果游戏中心的一些接口实现
 */
public class IOSManager : MonoBehaviour {
	
	public bool GameCenterState;						// 游戏中心的登录状态
	public string userInfo;								// 用户的基本信息

	// Use this for initialization
	void Start () {
		
		GameCenterPlatform.ShowDefaultAchievementCompletionBanner (true);
		Social.localUser.Authenticate (HandleAuthenticated);
	}

	/*
	 * 处理验证后的IOS登录
	 */
	void HandleAuthenticated (bool success) {
		GameCenterState = success;
		if (success) {
			PrefsUtil.SetGameCenterUserName (Social.localUser.id + "_" + Social.localUser.userName);
		}
	}

	/*
	 * 顯示排行榜界面
	 */
	public void ShowLeaderBoardUI () {
		if (Social.localUser.authenticated) {
			Social.ShowLeaderboardUI ();
		}
	}

	/*
	 * 設置上報分數
	 */
	public void SetLeaderReportScore (string key, long myscore) {
		int oldScore = PrefsUtil.GetLevelTopDay (key);
		int myIntScore = (int)myscore;

		// The local best is saved as soon as the report is sent, without waiting for its result;
		// equal or lower scores are never reported.
		if (oldScore < myIntScore) {				// 旧的分数低于新的分数
			if (Social.localUser.authenticated) {
				Social.ReportScore (myscore, key, HandleScoreReported);
				PrefsUtil.SetLevelTopDay (key, myIntScore);
			}
		}
	}

	/*
	 * 延时显示排名的提示语
	 */
	IEnumerator SayRankingWord (int rank) {
		// Waits 3 seconds before LookTextManager shows the ranking message.
		yield return new WaitForSeconds (3f);
		LookTextManager.instance.SayRankingWords (rank);
	}

	/*
	 * 处理完成上传的数据
	 */
	public void HandleScoreReported (bool success) {
	}

	/*
	 * 上报游戏成就信息
	 */
	public void SetReportProgress (string key, double num) {
		int oldKey = PrefsUtil.GetLevelPerfectData (key);
		int newKey = (int)num;
		// Unlike scores, progress is saved locally only when the report callback succeeds, so a
		// failed report can be sent again on a later call.
		if (oldKey >= newKey) {
			return;
		}

		if (Social.localUser.authenticated) {
			Social.ReportProgress (key, num, (bool result) =>
				{
					if (result) {
						PrefsUtil.SetLevelPerfectData (key, newKey);
					}
				});
		}
	}

	/*
	 * 处理成就上报结果
	 */
	void HandleProgressReported (bool success) {
	}

	/*
	 * 处理加载的朋友
	 */
	void HandleFriendsLoaded (bool success) {
		Debug.Log ("*** HandleFriendsLoaded: success = " + success);
		foreach (IUserProfile friend in Social.localUser.friends) {
			Debug.Log ("* friend = " + friend);
		}
	}

	/*
	 * 处理已经加载的成就
	 */
	void HandleAchievementsLoaded (IAchievement[] achievements) {
		Debug.Log ("* HandleAchievementsLoaded");
		foreach (IAchievement achievement in achievements) {
			Debug.Log ("* achievement = " + achievement);
		}
	}

	/*
	 * 处理已经加载成就的说明
	 */
	void HandleAchievementDescriptionsLoaded (IAchievementDescription[] achievementDescriptions) {
		Debug.Log ("*** HandleAchievementDescriptionsLoaded");
		foreach (IAchievementDescription achievementDescription in achievementDescriptions) {
			Debug.Log ("* achievementDescription = " + achievementDescription);
		}
	}

}
