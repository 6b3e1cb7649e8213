using UnityEngine;

/// <summary>
/// Plays one-off 2D start sounds by swapping the clip on one shared source.
/// </summary>
public class Other2DSound : MonoBehaviour {

	private AudioSource audioSouce;

	public AudioClip wolfBegin;
	public AudioClip liegouBegin;

	void Awake () {
		audioSouce = GetComponent<AudioSource>();
	}

	public void PlayWolfStart(){
		audioSouce.clip = wolfBegin;
		SoundUtil.Play(audioSouce);
	}

	public void PlayLiegouStart(){
		audioSouce.clip = liegouBegin;
		SoundUtil.Play(audioSouce);
	}
}
