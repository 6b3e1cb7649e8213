/*
 * Reads and writes saved game state through PlayerPrefs. Most keys are per level: the level number
 * is appended to a fixed prefix. Getters return a default when a key is absent, and a few of them
 * also store that default the first time they are read. ResetLevelData removes the keys written by
 * SetPrefsPlayerInfo and SetGameLevelDay, so it must build the same key formats. Language,
 * username and global settings use fixed keys with no level suffix.
 */
using UnityEngine;
using System;

public class PrefsUtil {

	/// <summary>
	/// The key is the enum name, an underscore and the level, so PlayerTool with level 2 gives
	/// PlayerTool_2. Returns null when nothing is stored.
	/// </summary>
	public static string GetPrefsPlayerInfo(PrefsPlayerInfo playerInfo,int gameLevel){
		if (PlayerPrefs.HasKey (playerInfo.ToString () + "_" + gameLevel)) {
			return PlayerPrefs.GetString(playerInfo.ToString () + "_" + gameLevel);
		}
		return null;
	}

	public static void SetPrefsPlayerInfo(PrefsPlayerInfo playerInfo,int gameLevel,string value){
		// A null value removes an existing key instead of storing it.
		if ( PlayerPrefs.HasKey (playerInfo.ToString () + "_" + gameLevel) && value == null) {
			PlayerPrefs.DeleteKey(playerInfo.ToString () + "_" + gameLevel);
			return;
		}
		PlayerPrefs.SetString(playerInfo.ToString () + "_" + gameLevel,value);
	}

	public static void SetGameLevelDay(int gameLevel,int day){
		PlayerPrefs.SetInt("PlayerDay_"+gameLevel,day);
	}
	public static int GetGameLevelDay(int gameLevel){
		if (PlayerPrefs.HasKey ("PlayerDay_" + gameLevel)) {
			return PlayerPrefs.GetInt ("PlayerDay_" + gameLevel);
		}
		// A level with no saved day starts at day 1.
		return 1;
	}
	public static Language GetLanguage(){
		// With nothing saved, the choice follows the device's system language.
		if (!PlayerPrefs.HasKey("language")) {
			string systemLanguage= Application.systemLanguage.ToString();
			// Only the exact name ChineseTraditional maps to ChineseFt. Other names that contain
			// Chinese map to Chinese, and every other language maps to English.
			if ("ChineseTraditional".Equals (systemLanguage)) {
				return Language.ChineseFt;
			}else if(systemLanguage.Contains ("Chinese")){
				return Language.Chinese;
			}
			return Language.English;
		} else {
			// A saved value is compared with enum names. Anything other than English or ChineseFt
			// reads as Chinese, unlike the English default used when nothing is saved.
			if(Language.English.ToString().Equals( PlayerPrefs.GetString ("language")) ){
				return Language.English;
			}else if(Language.ChineseFt.ToString().Equals( PlayerPrefs.GetString ("language")) ){
				return Language.ChineseFt;
			}
			return Language.Chinese;
		}
	}
	public static void SetLanguage(Language lang){
		PlayerPrefs.SetString("language",lang.ToString());
	}
	public static int GetTaskTime(int gameLevel){
		if (PlayerPrefs.HasKey ("time_task_" + gameLevel)) {
			return PlayerPrefs.GetInt ("time_task_" + gameLevel);
		}else{
			// The first read stores 0 so the key exists afterwards. GetToolSwitch and
			// GetGoldLuoboNum do the same.
			PlayerPrefs.SetInt ("time_task_" + gameLevel,0);
		}
		return 0;
	}

	public static void SetTaskTime(int time,int gameLevel){

		PlayerPrefs.SetInt ("time_task_" + gameLevel,time);
	}

	public static int GetToolSwitch(){
		if (PlayerPrefs.HasKey ("tool_switch")) {
			return PlayerPrefs.GetInt ("tool_switch");
		}else{
			PlayerPrefs.SetInt ("tool_switch",0);
		}
		return 0;
	}

	public static void SetToolSwitch(int tool){
		PlayerPrefs.SetInt ("tool_switch",tool);
	}

	public static int GetGoldLuoboNum(){
		if (PlayerPrefs.HasKey ("marooned_gold_luobo_num")) {
			return PlayerPrefs.GetInt ("marooned_gold_luobo_num");
		}else{
			PlayerPrefs.SetInt ("marooned_gold_luobo_num",0);
		}
		return 0;
	}
	public static void AddGoldLuoboNum(int num){
		// Goes through the getter, so an unsaved count starts at 0; adding 5 to nothing stores 5.
		PlayerPrefs.SetInt ("marooned_gold_luobo_num",GetGoldLuoboNum() + num);
	}
	public static int GetAutoSaveFinishTask(){
		if (PlayerPrefs.HasKey ("auto_save_finish_task")) {
			return PlayerPrefs.GetInt ("auto_save_finish_task");
		}
		// Both auto-save settings default to 1 when they have never been set.
		return 1;
	}
	public static int GetAutoSaveOverNight(){
		if (PlayerPrefs.HasKey ("auto_save_over_night")) {
			return PlayerPrefs.GetInt ("auto_save_over_night");
		}
		return 1;
	}
	public static void SetAutoSaveFinishTask(int conf){
		PlayerPrefs.SetInt ("auto_save_finish_task",conf);
	}
	public static void SetAutoSaveOverNight(int conf){
		PlayerPrefs.SetInt ("auto_save_over_night",conf);
	}
	public static int GetDituStatus(int level){
		if (PlayerPrefs.HasKey ("ditu_status_" + level)) {
			return PlayerPrefs.GetInt ("ditu_status_" + level);
		}
		return 0;
	}
	public static void LockedDituStatus(int level){
		// Only ever writes 1; no method here writes any other value to this key.
		PlayerPrefs.SetInt ("ditu_status_" + level,1);
	}
	public static int GetGameVersion(){
		if (PlayerPrefs.HasKey ("game_version")) {
			return PlayerPrefs.GetInt ("game_version");
		}
		return 0;
	}
	public static void SetGameVersion(int version){
		PlayerPrefs.SetInt ("game_version",version);
	}
	public static int GetLevelStatus(int level){
		if(PlayerPrefs.HasKey("level_status_"+level)){
			return PlayerPrefs.GetInt("level_status_"+level);
		}else{
			// An unsaved status depends on the level: level 0 gives 1, level 1 gives 0, and any
			// other level gives -1.
			if(level == 0){
				return 1;
			}else if(level==1){
				return 0;
			}else{
				return -1;
			}
		}
	}
	public static void SetLevelStatus(int level,int status){
		PlayerPrefs.SetInt("level_status_"+level,status);
	}

	public static int GetLevelTopDay(string key){
		if (PlayerPrefs.HasKey ("level_top_day_" + key)) {
			return PlayerPrefs.GetInt ("level_top_day_" + key);
		}
		return 0;
	}

	public static void SetLevelTopDay(string key,int day){
		PlayerPrefs.SetInt ("level_top_day_" + key, day);
	}

	public static int GetLevelPerfectData(string key){
		if (PlayerPrefs.HasKey ("level_perfect_data_" + key)) {
			return PlayerPrefs.GetInt ("level_perfect_data_" + key);
		}
		return 0;
	}

	public static void SetLevelPerfectData(string key,int progress){
		PlayerPrefs.SetInt ("level_perfect_data_" + key, progress);
	}
	public static void ResetLevelData(int level){
		// The status is set to 0 only if one was saved, so an unsaved level keeps the default from
		// GetLevelStatus.
		if (PlayerPrefs.HasKey ("level_status_" + level)) {
			SetLevelStatus (level, 0);
		}
		if (PlayerPrefs.HasKey ("PlayerDay_" + level)) {
			PlayerPrefs.DeleteKey ("PlayerDay_" + level);
		}
		// Joining the enum into a string uses its name, which matches the keys built in
		// GetPrefsPlayerInfo. Task time, map status, top day and perfect data are not cleared
		// here.
		if (PlayerPrefs.HasKey (PrefsPlayerInfo.PlayerHandThings + "_" + level)) {
			PlayerPrefs.DeleteKey (PrefsPlayerInfo.PlayerHandThings + "_" + level);
		}
		if (PlayerPrefs.HasKey (PrefsPlayerInfo.PlayerTool + "_" + level)) {
			PlayerPrefs.DeleteKey (PrefsPlayerInfo.PlayerTool + "_" + level);
		}
		if (PlayerPrefs.HasKey (PrefsPlayerInfo.PlayerHealthInfo + "_" + level)) {
			PlayerPrefs.DeleteKey (PrefsPlayerInfo.PlayerHealthInfo + "_" + level);
		}
		if (PlayerPrefs.HasKey (PrefsPlayerInfo.PlayerWeather + "_" + level)) {
			PlayerPrefs.DeleteKey (PrefsPlayerInfo.PlayerWeather + "_" + level);
		}
		if (PlayerPrefs.HasKey (PrefsPlayerInfo.PlayerInfo + "_" + level)) {
			PlayerPrefs.DeleteKey (PrefsPlayerInfo.PlayerInfo + "_" + level);
		}
		if (PlayerPrefs.HasKey (PrefsPlayerInfo.PlayerCamera + "_" + level)) {
			PlayerPrefs.DeleteKey (PrefsPlayerInfo.PlayerCamera + "_" + level);
		}
	}
	public static string GetAllLevelDateInfo(){
		// Joins the saved days of levels 1, 3, 2 and 4, in that order, with underscores; with no
		// saved days the result is 1_1_1_1.
		return GetGameLevelDay (1)+"_"+ GetGameLevelDay (3) + "_" + GetGameLevelDay (2) + "_"+ GetGameLevelDay (4);
	}
	public static string GetGameCenterUserName(){
		// A stored game center name is used before any guest name.
		if (PlayerPrefs.HasKey ("game_center_user")) {
			return PlayerPrefs.GetString ("game_center_user");
		}
		if (PlayerPrefs.HasKey ("guest_user")) {
			return PlayerPrefs.GetString ("guest_user");
		} else {
			// The guest name is made once from the local time in yyyyMMddHHmm form, then an
			// underscore and a random number from 11 to 98. It is saved so later calls return the
			// same name.
			String userName = "Guest"+System.DateTime.Now .ToString("yyyyMMddHHmm")+ "_" + UnityEngine.Random.Range (11,99);
			PlayerPrefs.SetString ("guest_user",userName);
			return userName;
		}
	}
	public static void SetGameCenterUserName(string name){
		PlayerPrefs.SetString ("game_center_user",name);
	}
}
