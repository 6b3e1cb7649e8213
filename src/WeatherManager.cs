using UnityEngine;

/// <summary>
/// Weather of the place. level 1 is dry, above 1 rain, above 2 heavy rain; torches and fires burn
/// at level times the normal speed, so it never drops below 1. time is the seconds left of the
/// current weather; when it runs out (gameLevel above 0 only) the next weather is rolled with the
/// place's rain values.
/// </summary>
public class WeatherManager : MonoBehaviour {

	public static WeatherManager instance;

	public float level = 1f;
	public float time;

	public GameObject rainObj;			// rain shown while level is above 1
	public GameObject heavyRainObj;		// added while level is above 2
	public AudioSource rainSound;		// loops while level is above 1

	// The place's rain values (BasePlace.GetRainProperty): the chance that a new weather spell is
	// rain, and the highest rain level. No rain until SetRainProperty gives them.
	private float rainChance = 0f;
	private float maxLevel = 3f;

	private float dryTimeMin = 240f;
	private float dryTimeMax = 480f;
	private float rainTimeMin = 60f;
	private float rainTimeMax = 180f;
	// Long enough for the old man's lament (about 80 s after the rain starts).
	private float oldManRainTime = 120f;

	void Awake () {
		if (instance == null) {
			instance = this;
		}

		// A new game opens dry; ReloadSaveData replaces both values when a save exists.
		time = Random.Range (dryTimeMin, dryTimeMax);
		ShowRain ();
	}

	void Update () {
		// The training has no weather of its own; TrainStartRain and TrainStopRain drive it.
		if (GameData.gameLevel > 0) {
			time -= Time.deltaTime;
			if (time <= 0f) {
				NextWeather ();
			}
		}
	}

	/// <summary>
	/// Restores the saved weather. Runs before DayManager.ReloadSaveData, which reads level.
	/// </summary>
	public void ReloadSaveData (float lv, float tm) {
		SetLevel (lv);
		time = tm;
	}

	/// <summary>
	/// Keeps the place's rain values for the next rolls; the weather in force (new or restored) is
	/// left as it is.
	/// </summary>
	public void SetRainProperty (float[] rainProperty) {
		if (rainProperty == null) {
			return;
		}
		if (rainProperty.Length > 0) {
			rainChance = rainProperty [0];
		}
		if (rainProperty.Length > 1) {
			maxLevel = rainProperty [1];
		}
	}

	/// <summary>
	/// Training step 7: rain while the stone is picked up and the frog comes out.
	/// </summary>
	public void TrainStartRain () {
		if (GameData.gameLevel > 0) {
			return;
		}
		SetLevel (2f);
	}

	/// <summary>
	/// Training step 9: dry again, so the campfire of step 14 can be built.
	/// </summary>
	public void TrainStopRain () {
		if (GameData.gameLevel > 0) {
			return;
		}
		SetLevel (1f);
	}

	/// <summary>
	/// The old man's death scene: rain for oldManRainTime, or the rain in force if it is heavier
	/// or lasts longer.
	/// </summary>
	public void HelpOldManTaskToRain () {
		if (level < 2f) {
			SetLevel (2f);
			time = oldManRainTime;
		} else if (time < oldManRainTime) {
			time = oldManRainTime;
		}
	}

	private void NextWeather () {
		if (maxLevel >= 2f && Random.value < rainChance) {
			// Whole levels from 2 up to maxLevel: with 3, rain and heavy rain are as likely.
			SetLevel (Random.Range (2, (int)maxLevel + 1));
			time = Random.Range (rainTimeMin, rainTimeMax);
		} else {
			SetLevel (1f);
			time = Random.Range (dryTimeMin, dryTimeMax);
		}
	}

	private void SetLevel (float lv) {
		// Below 1 torches and fires would burn slower than normal, at 0 never.
		if (lv < 1f) {
			lv = 1f;
		}
		if (lv == level) {
			return;
		}
		level = lv;
		ShowRain ();
		// DayManager re-targets the day overlay (0.2 in rain, 0 when dry).
		DayManager.instance.TellChangeWeather ();
	}

	private void ShowRain () {
		rainObj.SetActive (level > 1f);
		heavyRainObj.SetActive (level > 2f);
		if (level > 1f) {
			if (!rainSound.isPlaying) {
				SoundUtil.PlayLoop (rainSound);
			}
		} else {
			SoundUtil.Stop (rainSound);
		}
	}
}
