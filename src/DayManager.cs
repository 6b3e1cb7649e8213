/*
 * Runs a day, dusk and night clock that changes phase in Update once each phase's duration has
 * passed. On each change it tells HealthManager, the mini map and the fast-play button, and opens
 * a 10-second window in which backSprite's alpha fades toward that phase's darkness. The same
 * class keeps light points and night mask layers for fires and people, both stored under a shared
 * nameTag key. Save loading and training mode set the phase directly instead of waiting for the
 * clock.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DayManager : MonoBehaviour {
	
	/// <summary>
	/// Only the first DayManager to run Awake is stored here; later instances do not replace it.
	/// </summary>
	public static DayManager instance;

	public GameObject nightObj;
	public Transform layParent;
	public Transform pointParent;

	/// <summary>
	/// 0 is day, 1 is dusk ("bangwan") and 2 is night, visited in that order by Update. IfNight is
	/// true only for 2.
	/// </summary>
	public int currentType;
	/// <summary>
	/// Seconds spent in the current phase, set back to 0 at every phase change.
	/// </summary>
	public float currentTime;

	public SpriteRenderer backSprite;

	/// <summary>
	/// Mask layers and light points share the same nameTag keys, so one tag names both objects of a
	/// light.
	/// </summary>
	private Dictionary<string, GameObject> maskNightLayers = new Dictionary<string, GameObject>();

	private Dictionary<string, GameObject> points = new Dictionary<string, GameObject>();

	/// <summary>
	/// The phase lengths in seconds are 360, 60 and 240, so one full cycle lasts 660 seconds.
	/// </summary>
	private float dayTime = 360f;

	private float bangwanTime = 60f;

	private float nightTime = 240f;

	/// <summary>
	/// Seconds left in the current fade window. Alpha only moves, at 0.1 per second, while this is
	/// above zero.
	/// </summary>
	private float changeNightTime;

	private float leftTime;

	/// <summary>
	/// Countdown that limits the time-left report to about once per second.
	/// </summary>
	private float timeChange;

	public GameObject mapCamera;

	public Camera mapCameraObj;

	void Awake () {
		if (instance == null) {
			instance = this;
		}

		// The overlay starts fully transparent, which is the daytime look.
		backSprite.color = new Color (backSprite.color.r, backSprite.color.g, backSprite.color.b, 0f);
	}

	void Update () {
		// The clock only advances when gameLevel is above 0. The fade block below runs at every
		// level, so the Train methods still fade.
		if (GameData.gameLevel > 0) {
			currentTime += Time.deltaTime;

			// At most one phase change happens per frame, and the time is reset to 0, not reduced
			// by the duration, so any time past the threshold is dropped.
			if (currentType == 0 && currentTime >= dayTime) {
				currentType = 1;

				currentTime = 0;
				changeNightTime = 10f;

				HealthManager.instance.SetNightTime ();
			} else if (currentType == 1 && currentTime >= bangwanTime) {
				currentType = 2;

				currentTime = 0;
				changeNightTime = 10f;

				// The mini map is hidden for the night phase only and shown again at the next day.
				SetLittleMapHidden ();

				if (!PeoplePlayer.instance.ifSleeping ()) {
					ActionManager.instance.ShowFastPlayBtn ();
				}
			} else if (currentType == 2 && currentTime >= nightTime) {
				currentType = 0;

				currentTime = 0;
				changeNightTime = 10f;

				HealthManager.instance.SetDayTime ();

				GMManager.instance.ShowText (string.Format(LangUtil.GetValue(LangKey.TheNumDay), HealthManager.instance.dayNum+""), 5f);

				// Ranking data is sent only from day 2 onward.
				if (GameData.gameLevel>0 && HealthManager.instance.dayNum>1) {
					RankingUtil.SubmitRankingData(GameData.gameLevel, HealthManager.instance.dayNum);
				}

				if (PrefsUtil.GetAutoSaveOverNight () > 0) {
					ExitManager.instance.AutoSaveGame (7f);
				}

				PlaceManager.instance.FlushDataOneDayStart ();
				SetLittleMapShow ();
				ActionManager.instance.HideFastPlayBtn ();
			}

			// During dusk the reported time also counts the coming night. At currentTime 20 it is
			// 60 + 240 - 20 = 280.
			if (timeChange <= 0f) {
				if (currentType == 0) {
					leftTime = dayTime - currentTime;
				} else if (currentType == 1) {
					leftTime = bangwanTime + nightTime - currentTime;
				} else if (currentType == 2) {
					leftTime = nightTime - currentTime;
				}

				HealthManager.instance.SetLeftTime (leftTime);

				timeChange = 1f;
			} else {
				timeChange -= Time.deltaTime;
			}
		}

		// The alpha is checked before the step is added, so it can pass the target by one frame's
		// step.
		if (changeNightTime > 0f) {
			changeNightTime -= Time.deltaTime;

			// Dusk raises alpha toward 0.5. Starting from 0, this takes 5 of the 10 seconds.
			if (currentType == 1) {
				Color col = backSprite.color;
				if (col.a < 0.5f) {
					backSprite.color = new Color (0f, 0f, 0f, backSprite.color.a + 0.1f * Time.deltaTime);
				}
			} else if (currentType == 2) {
				Color col = backSprite.color;
				if (col.a < 0.9f) {
					backSprite.color = new Color (0f, 0f, 0f, backSprite.color.a + 0.1f * Time.deltaTime);
				}
			} else if(currentType == 0){
				// When weather level is above 1, daytime alpha moves toward 0.2 from either side
				// and is clamped there.
				if(WeatherManager.instance.level>1f){
					Color col = backSprite.color;
					if (col.a > 0.2f) {
						backSprite.color = new Color (0f, 0f, 0f, backSprite.color.a - 0.1f * Time.deltaTime);
						
						if (backSprite.color.a <= 0.2f) {
							backSprite.color = new Color (0f, 0f, 0f, 0.2f);
						}
					} else {
						col = backSprite.color;
						if(col.a < 0.2f){
							backSprite.color = new Color (0f, 0f, 0f, backSprite.color.a + 0.1f * Time.deltaTime);
							
							if (backSprite.color.a >= 0.2f) {
								backSprite.color = new Color (0f, 0f, 0f, 0.2f);
							}
						}
					}
				} else {
					// In clear weather, day fades the overlay out. Going from 0.9 takes 9 seconds,
					// so it finishes inside the 10-second window.
					Color col = backSprite.color;
					if (col.a > 0f) {
						backSprite.color = new Color (0f, 0f, 0f, backSprite.color.a - 0.1f * Time.deltaTime);
					}
				}
			}
		}
	}

	/// <summary>
	/// Opens a new fade window so the day branch can move toward 0.2 or 0 after the weather
	/// changes.
	/// </summary>
	public void TellChangeWeather(){
		changeNightTime = 10f;
	}

	/// <summary>
	/// 建造火焰点
	/// </summary>
	public void BuildFirePoint(Transform fire , string nameTag){
		// A nameTag that already has a mask layer is ignored.
		if (maskNightLayers.ContainsKey (nameTag)) {
			return;
		}
		
		// The point follows the fire transform, and the mask's positioner follows the point.
		GameObject go = PrefabUtil.ProducePrefab ("Prefab/Night/Point");
		go.GetComponent<NightPoint>().target = fire;
		
		go.transform.SetParent (pointParent);
		go.transform.localPosition = new Vector3 (0,0,0);
		go.transform.localScale = new Vector3 (1,1,1);
		
		points.Add (nameTag, go);
		
		GameObject goMask = PrefabUtil.ProducePrefab ("Prefab/Night/MaskNightLayer");
		goMask.GetComponentInChildren<FogOfWarAlphaPositioner>().dungeonCharacter = go.transform;
		// This starting size is the same as the scale 2.5 case in ChangeFireScale.
		goMask.GetComponentInChildren<FogOfWarAlphaPositioner> ().transform.localScale = new Vector3 (15f, 7.5f, 1f);
		goMask.GetComponentInChildren<FogOfWarAlphaPositioner> ().SetRightCharPosition ();

		goMask.transform.SetParent (layParent);
		goMask.transform.localPosition = new Vector3 (0,0,0);
		goMask.transform.localScale = new Vector3 (1,1,1);
		
		maskNightLayers.Add (nameTag, goMask);
		
	}

	public void ChangeFireScale(string nameTag , float scale){

		if (maskNightLayers.ContainsKey (nameTag)) {
			GameObject value;
			maskNightLayers.TryGetValue(nameTag, out value);

			// The float comparisons are exact. 2.5 gives 15 by 7.5, 1.75 gives 10 by 5, and any
			// other value, such as 2.0, gives 5 by 2.5.
			if(scale == 2.5f){
				value.GetComponentInChildren<FogOfWarAlphaPositioner> ().transform.localScale = new Vector3(15f, 7.5f, 1f);
			}else if(scale == 1.75f){
				value.GetComponentInChildren<FogOfWarAlphaPositioner> ().transform.localScale = new Vector3(10f, 5f, 1f);
			}else{
				value.GetComponentInChildren<FogOfWarAlphaPositioner> ().transform.localScale = new Vector3(5f, 2.5f, 1f);
			}
		}
	}

	/// <summary>
	/// 移除火焰点
	/// </summary>
	public void RemoveFirePoint(string nameTag){
		

		// Both objects are destroyed and the keys removed, so the same tag can be built again from
		// scratch.
		if (maskNightLayers.ContainsKey (nameTag)) {
			GameObject value;
			maskNightLayers.TryGetValue(nameTag, out value);

			GameObject.Destroy(value);
			maskNightLayers.Remove(nameTag);
		}

		if (points.ContainsKey (nameTag)) {
			GameObject valuePoint;
			points.TryGetValue(nameTag, out valuePoint);
			
			GameObject.Destroy(valuePoint);
			points.Remove(nameTag);
		}
	}
	
	/// <summary>
	/// 建造人的火焰
	/// </summary>
	public void BuildPeopleFirePoint(Transform people, string nameTag , bool ifBig){

		// A tag that already exists is shown again rather than rebuilt. This pairs with
		// RemovePeopleFirePoint, which only hides the objects.
		if (maskNightLayers.ContainsKey (nameTag)) {
			LightFirePoint(nameTag);

			return;
		}
		
		GameObject go = PrefabUtil.ProducePrefab ("Prefab/Night/Point");
		go.GetComponent<NightPoint>().target = people;
		
		go.transform.SetParent (pointParent);
		go.transform.localPosition = new Vector3 (0,0,0);
		go.transform.localScale = new Vector3 (1,1,1);
		
		points.Add (nameTag, go);
		
		// The point is moved into place before the mask is made and linked to it.
		go.GetComponent<NightPoint> ().SetRightPosition ();

		GameObject goMask = PrefabUtil.ProducePrefab ("Prefab/Night/MaskNightLayer");
		goMask.GetComponentInChildren<FogOfWarAlphaPositioner>().dungeonCharacter = go.transform;
		// These are the same two sizes that ChangePeopleFireScale uses.
		if (ifBig) {
			goMask.GetComponentInChildren<FogOfWarAlphaPositioner> ().transform.localScale = new Vector3(10f, 5f, 1f);
		} else {
			goMask.GetComponentInChildren<FogOfWarAlphaPositioner> ().transform.localScale = new Vector3(5f, 2.5f, 1f);
		}

		goMask.GetComponentInChildren<FogOfWarAlphaPositioner> ().SetRightCharPosition ();
		
		goMask.transform.SetParent (layParent);
		goMask.transform.localPosition = new Vector3 (0,0,0);
		goMask.transform.localScale = new Vector3 (1,1,1);
		
		maskNightLayers.Add (nameTag, goMask);
	}
	
	public void ChangePeopleFireScale(string nameTag , bool ifBig){
		if (maskNightLayers.ContainsKey (nameTag)) {
			GameObject value;
			maskNightLayers.TryGetValue(nameTag, out value);
			
			if (ifBig) {
				value.GetComponentInChildren<FogOfWarAlphaPositioner> ().transform.localScale = new Vector3(10f, 5f, 1f);
			} else {
				value.GetComponentInChildren<FogOfWarAlphaPositioner> ().transform.localScale = new Vector3(5f, 2.5f, 1f);
			}
		}
	}
	
	/// <summary>
	/// 移除人的火焰
	/// </summary>
	public void RemovePeopleFirePoint(string nameTag){
		
		
		// Both objects are only deactivated and their entries kept, so BuildPeopleFirePoint can
		// show them again through LightFirePoint.
		if (maskNightLayers.ContainsKey (nameTag)) {
			GameObject value;
			maskNightLayers.TryGetValue(nameTag, out value);
			
			value.SetActive(false);
		}
		
		if (points.ContainsKey (nameTag)) {
			GameObject valuePoint;
			points.TryGetValue(nameTag, out valuePoint);
			
			valuePoint.SetActive(false);
		}
	}

	/// <summary>
	/// Turns both objects back on and calls each one's repositioning method.
	/// </summary>
	private void LightFirePoint(string nameTag){
		if (points.ContainsKey (nameTag)) {
			GameObject valuePoint;
			points.TryGetValue(nameTag, out valuePoint);
			
			valuePoint.SetActive(true);
			valuePoint.GetComponent<NightPoint>().SetRightPosition();
		}

		if (maskNightLayers.ContainsKey (nameTag)) {
			GameObject value;
			maskNightLayers.TryGetValue(nameTag, out value);
			
			value.SetActive(true);
			value.GetComponentInChildren<FogOfWarAlphaPositioner>().SetRightCharPosition();
		}
	}

	/// <summary>
	/// if night true
	/// </summary>
	public bool IfNight(){
		if (currentType == 2) {
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// Reloads the type of the save.
	/// </summary>
	public void ReloadSaveData(int type , float tm){
		// Sets the alpha to the value a finished fade would reach and opens no fade window. The
		// mini map is hidden only when the phase is night.
		currentType = type;
		currentTime = tm;
		
		if (currentType == 0) {
			if(WeatherManager.instance.level>1f){
				backSprite.color = new Color(backSprite.color.r , backSprite.color.g , backSprite.color.b , 0.2f);
			}else{
				backSprite.color = new Color(backSprite.color.r , backSprite.color.g , backSprite.color.b , 0f);
			}
			
			HealthManager.instance.SetDayTime();

			SetLittleMapShow();
		} else if (currentType == 1) {
			backSprite.color = new Color(backSprite.color.r , backSprite.color.g , backSprite.color.b , 0.5f);

			HealthManager.instance.SetNightTime();

			SetLittleMapShow();
		} else if (currentType == 2) {
			backSprite.color = new Color(backSprite.color.r , backSprite.color.g , backSprite.color.b , 0.9f);

			HealthManager.instance.SetNightTime();

			SetLittleMapHidden();
		}
	}

	/// <summary>
	/// time left in the night
	/// </summary>
	public float GetLeftNightTime(){
		if (currentType == 2) {
			float tm = nightTime-currentTime;
			// Returns 0 outside the night phase, and also when the night has run past its length.
			if(tm>0f){
				return tm;
			}
		}

		return 0f;
	}

	/// <summary>
	/// Fasts the play day time.
	/// </summary>
	/// <param name="leftTime">Left time.</param>
	public void FastPlayDayTime(float leftTime){
		// For example, at night with currentTime 100, passing 140 makes it 240, so the next Update
		// switches to day.
		currentTime += leftTime;
	}

	public void TrainSetBangwan(){
		// These training shortcuts act only when gameLevel is 0 or below. TrainSetNight does not
		// call HealthManager or change the mini map.
		if (GameData.gameLevel > 0) {
			return;
		}

		currentType = 1;
		
		currentTime = 0;
		changeNightTime = 10f;
		
		HealthManager.instance.SetNightTime ();
	}

	public void TrainSetNight(){
		if (GameData.gameLevel > 0) {
			return;
		}

		currentType = 2;
		
		currentTime = 0;
		changeNightTime = 10f;
	}

	public void TrainSetDay(){
		if (GameData.gameLevel > 0) {
			return;
		}

		currentType = 0;
		
		currentTime = 0;
		changeNightTime = 10f;
		
		HealthManager.instance.SetDayTime ();
	}
	
	private void SetLittleMapShow(){
		mapCamera.SetActive (true);

		MapManager.instance.SetLittleMapShow ();
	}
	
	private void SetLittleMapHidden(){
		mapCamera.SetActive (false);

		MapManager.instance.SetLittleMapHidden ();
	}
	
	/// <summary>
	/// run the map camera
	/// </summary>
	public void RunMapCamera(){
		// Does nothing while mapCamera is inactive, which is the case at night. Otherwise the
		// camera is enabled for a single frame.
		if (mapCamera.activeSelf) {
			mapCameraObj.enabled = true;

			StartCoroutine (DisableMapCamera());
		}
	}
	
	IEnumerator DisableMapCamera(){
		// Waits one frame before turning the camera off again.
		yield return null;

		mapCameraObj.enabled = false;
	}

	/// <summary>
	/// Sets the color of the camera.
	/// </summary>
	public void SetCameraColor(Color col){
		// Uses the Camera attached to this same GameObject.
		this.GetComponent<Camera> ().backgroundColor = col;
	}
}
