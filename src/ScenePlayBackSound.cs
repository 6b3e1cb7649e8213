/*
 * Plays randomly picked background clips at random intervals. Start waits 5 to 20 seconds, Update
 * counts down, and each played clip re-arms the timer. The first instance to wake becomes the
 * static instance.
 */
using UnityEngine;

public class ScenePlayBackSound : MonoBehaviour
{
    public static ScenePlayBackSound instance;
    private AudioSource audioSource;
    public AudioClip[] audioClips;
    private int totalClipNum;
    private int currentClipNum;
    private float waitTime;
    void Awake ()
    {
        audioSource = GetComponent<AudioSource> ();
        totalClipNum = audioClips.Length;
        if (instance == null) {
            instance = this;
        }
    }

    void Start ()
    {
        waitTime = Random.Range (5, 20f);
    }

    void Update ()
    {
        if (waitTime > 0) {
            waitTime -= Time.deltaTime;
            // The timer runs only while positive. PlayNextClip re-arms it, so playback repeats
            // indefinitely.
            if (waitTime <= 0) {

                PlayNextClip ();
            }
        }
    }

    void PlayNextClip ()
    {

        // Adds 1 up to count minus 1 before wrapping, so a clip never repeats back to back when
        // there are two or more. With 4 clips at index 2, adding 3 gives 5 % 4 = 1.
        currentClipNum += Random.Range (1, totalClipNum);
        currentClipNum %= totalClipNum;
        audioSource.clip = audioClips [currentClipNum];
        SoundUtil.Play (audioSource);
        waitTime = Random.Range (audioSource.clip.length + 10f, audioSource.clip.length + 60);

    }
    public void SetVolumn(float val){
        audioSource.volume = val;
    }
}
