/*
 * Plays two start clips through one shared AudioSource: each method swaps in its own clip and
 * plays it through SoundUtil.
 */
using UnityEngine;

public class Other2DSound : MonoBehaviour {

	private AudioSource audioSource;

	public AudioClip wolfBegin;
	public AudioClip liegouBegin;

	void Awake () {
		audioSource = GetComponent<AudioSource>();
	}

	public void PlayWolfStart(){
		audioSource.clip = wolfBegin;
		SoundUtil.Play(audioSource);
	}

	public void PlayLiegouStart(){
		audioSource.clip = liegouBegin;
		SoundUtil.Play(audioSource);
	}
}
