/*
 * Loads prefabs from Resources and instantiates them at the origin. It keeps single persistent
 * copies of the iOS manager and the home music, and stores them in GameData fields so that
 * repeated calls reuse the existing copy.
 */
using UnityEngine;

public class PrefabUtil :  MonoBehaviour {

	public static GameObject ProducePrefab(string preName){
		Object prefab = Resources.Load(preName);
		GameObject go = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
		return go;
	}

	public static void CreateRankingManager(){
		if (RuntimePlatform.IPhonePlayer.Equals (Application.platform)) {
			if (GameData.iosManager == null) {
				GameObject managerGo = ProducePrefab ("Prefab/Home/IOSManager");
				// DontDestroyOnLoad keeps the object alive across scene loads, so the GameData
				// field is the only check that stops a second copy from being made.
				DontDestroyOnLoad (managerGo);
				GameData.iosManager = managerGo;
			}
		}
	}

	public static void CreateHomeMusic(){
		if (GameData.homeMusic == null) {
			GameObject managerGo = ProducePrefab ("Prefab/Home/HomeMusic");
			DontDestroyOnLoad (managerGo);
			GameData.homeMusic = managerGo;
		}
	}
	public static void DestroyHomeMusic(){
		if (GameData.homeMusic != null) {
			Destroy (GameData.homeMusic);
			GameData.homeMusic = null;
		}
	}
}
