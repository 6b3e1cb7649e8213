/*
 * Plays, loops or stops an AudioSource. Every call is ignored when the source is null or the
 * global AudioListener is paused.
 */
using UnityEngine;

public class SoundUtil :  MonoBehaviour {

	public static void Play(AudioSource audio){
		if (null == audio)
			return;
		if (AudioListener.pause) {
			return;
		}
		if (!audio.isPlaying) {
			audio.Stop();
		}
		audio.Play();
		if (audio.loop) {
			// Clears looping after Play, so a source last started by PlayLoop plays only once when
			// it is started here.
			audio.loop = false;
		}
	}

	public static void PlayLoop(AudioSource audio){
		if (null == audio)
			return;
		if (AudioListener.pause) {
			return;
		}
		if (!audio.isPlaying) {
			audio.Stop();
		}
		audio.Play();
		if (!audio.loop) {
			audio.loop = true;
		}
	}

	public static void Stop(AudioSource audio){
		if (null == audio)
			return;
		if (AudioListener.pause) {
			return;
		}
		if (audio.isPlaying) {
			audio.Stop();
		}
	}
}
