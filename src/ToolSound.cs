using UnityEngine;

/// <summary>
/// Plays one-shot tool sounds through a single AudioSource, so a new clip replaces the current one.
/// </summary>
public class ToolSound : MonoBehaviour {

    private AudioSource audioSouce;
    public AudioClip gongBegin;
    public AudioClip gongEnd;
    public AudioClip zhuchaEnd;

    // Use this for initialization
    void Awake() {
        audioSouce = GetComponent<AudioSource>();
    }

    public void PlayGongStartAudio() {
        audioSouce.clip = gongBegin;
        SoundUtil.Play(audioSouce);
    }


    public void PlayGongEndAudio() {
        audioSouce.clip = gongEnd;
        SoundUtil.Play(audioSouce);

    }

    public void PlayZhuchaAudio() {
        audioSouce.clip = zhuchaEnd;
        SoundUtil.Play(audioSouce);
    }
}
