/*
 * Plays one of three clips assigned in the inspector through the AudioSource on the same object;
 * each method swaps the source's clip, then hands it to SoundUtil.Play.
 */
using UnityEngine;

public class ToolSound : MonoBehaviour {

    private AudioSource audioSource;
    public AudioClip gongBegin;
    public AudioClip gongEnd;
    public AudioClip zhuchaEnd;

    // Use this for initialization
    void Awake() {
        audioSource = GetComponent<AudioSource>();
    }

    public void PlayGongStartAudio() {
        // Assigning the clip replaces whichever clip the last call set.
        audioSource.clip = gongBegin;
        SoundUtil.Play(audioSource);
    }


    public void PlayGongEndAudio() {
        audioSource.clip = gongEnd;
        SoundUtil.Play(audioSource);

    }

    public void PlayZhuchaAudio() {
        audioSource.clip = zhuchaEnd;
        SoundUtil.Play(audioSource);
    }
}
