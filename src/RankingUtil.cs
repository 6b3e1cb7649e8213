/*
 * Routes leaderboard and progress calls to the IOSManager component on the persistent object that
 * PrefabUtil.CreateRankingManager creates. It also picks platform-specific addresses for update
 * info and the store page. On other platforms, or before that manager exists, the ranking calls do
 * nothing.
 */
using UnityEngine;
using System;

public class RankingUtil :  MonoBehaviour {

	public static void OpenRankingBoard(){
		if (RuntimePlatform.IPhonePlayer.Equals (Application.platform) ) {
			if(GameData.iosManager!= null){
				GameData.iosManager.GetComponent<IOSManager> ().ShowLeaderBoardUI ();
			}
		}
	}

	public static void SubmitRankingData(int level,int day){
		if (RuntimePlatform.IPhonePlayer.Equals (Application.platform) ) {
			if(GameData.iosManager!= null){
				// The leaderboard id is a fixed prefix plus the level number, and the day count is
				// sent as the score.
				GameData.iosManager.GetComponent<IOSManager> ().SetLeaderReportScore("ranking_level_" + level,day);
			}
		}
	}

	public static void SubmitPerfectData(int level,double progress){
		if (RuntimePlatform.IPhonePlayer.Equals (Application.platform) ) {
			if(GameData.iosManager!= null){
				// Progress is sent under a per-level id built the same way from its own prefix.
				GameData.iosManager.GetComponent<IOSManager> ().SetReportProgress("pefect_level_" + level,progress);
			}
		}
	}

	public static string GetUpdateInfoUrl(){
		// Any platform other than Android, including the editor, gets the iOS update address.
		if (RuntimePlatform.Android.Equals (Application.platform)) {
			return "https://service.example/ChickRunService/marooned/android";
		}
		return "https://service.example/ChickRunService/marooned/ios";
	}

	public static void GoToTheGameAppStore(){
		if (RuntimePlatform.IPhonePlayer.Equals (Application.platform) ) {
			string url = "itms-apps://itunes.apple.com/app/id1350109821";
			Application.OpenURL (url);
		} else if (RuntimePlatform.Android.Equals (Application.platform)) {
			string url = "https://www.wandoujia.com/apps/com.telsazo.marooned?utm_source=yunying&utm_medium=cpc&utm_term=单挑荒野下载安装&utm_content=(广泛)单挑荒野top词&utm_campaign=004";
			// When GameData.inGooglePlay is set, the Google Play page replaces the default Android
			// store address.
			if (GameData.inGooglePlay) {
				url = "https://play.google.com/store/apps/details?id=com.telsazo.marooned";
			}
			Application.OpenURL (url);
		} 
	}
}
