/*
 * Plays its AudioSource after random waits between minTime and maxTime, each time at a random
 * volume between minVol and maxVol. The wait counts down only while WeatherManager's level is at
 * most 2 and ifDaySound differs from whether DayManager's currentType is above zero.
 */
using UnityEngine;

public class EnvSoundEnity : MonoBehaviour {

	private AudioSource audioSource;

	private float currentTime = 0f;

	public float minTime = 0f;
	public float maxTime = 0f;

	public float minVol = 0;
	public float maxVol = 0;

	public bool ifDaySound = true;

	void Awake () {
		audioSource = GetComponent<AudioSource>();
		ResetSound();
	}

	void Update () {
		if(WeatherManager.instance.level > 2f){
			return;
		}
		if(ifDaySound == (DayManager.instance.currentType > 0)){
			return;
		}

		if(currentTime > 0f){
			currentTime -= Time.deltaTime;	
			if(currentTime <= 0f){
				SoundUtil.Play(audioSource);
				ResetSound();
			}
		}
	}

	private void ResetSound(){
		currentTime = Random.Range(minTime, maxTime);
		audioSource.volume = Random.Range(minVol, maxVol);
	}
}
