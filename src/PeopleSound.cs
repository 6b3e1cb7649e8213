using UnityEngine;

/// <summary>
/// Every Play method swaps the clip on one shared AudioSource, so starting any sound replaces the
/// one currently playing.
/// </summary>
public class PeopleSound : MonoBehaviour
{
    private AudioSource audioSouce;
    [HideInInspector]
    public AudioClip caijiClip;
    public AudioClip caijiKnifeClip;
    public AudioClip caijiAxClip;
    public AudioClip caijiWadiClip;
    public AudioClip sleepClip;
    public AudioClip walkWaterClip;
    public AudioClip walkGrassClip;
    public AudioClip eatClip;
    public AudioClip drinkClip;
    public AudioClip hurtClip;
    public AudioClip duanzaoClip;
    public AudioClip openPackageClip;
    public AudioClip openDituClip;
    public AudioClip comeJiemianClip;
    public AudioClip comBtnClickClip;
    public AudioClip comCancelClip;
    void Awake ()
    {
        // Needs an AudioSource on the same GameObject; every method below uses it.
        audioSouce = GetComponent<AudioSource> ();
    }

    public void PlayJiemianBoard(){
        audioSouce.clip = comeJiemianClip;
        SoundUtil.Play (audioSouce);
    }

    public void PlayBtnClickBoard(){
        audioSouce.clip = comBtnClickClip;
        SoundUtil.Play (audioSouce);
    }

    public void PlayCancelBoard(){
        audioSouce.clip = comCancelClip;
        SoundUtil.Play (audioSouce);
    }

    public void PlayOpenDitu(){
        audioSouce.clip = openDituClip;
        SoundUtil.Play (audioSouce);
    }

    public void PlayOpenPackage(){
        audioSouce.clip = openPackageClip;
        SoundUtil.Play (audioSouce);
    }

    /// <summary>
    /// The looping variants keep repeating until EndAudio or another Play call replaces the clip.
    /// </summary>
    public void PlayEatAudio(){
        audioSouce.clip = eatClip;
        SoundUtil.PlayLoop (audioSouce);
    }
    
    public void PlayDrinkAudio(){
        audioSouce.clip = drinkClip;
        SoundUtil.PlayLoop (audioSouce);
    }

    public void PlayWalkWaterAudio(){
        audioSouce.clip = walkWaterClip;
        SoundUtil.PlayLoop (audioSouce);
    }

    public void PlayWalkGrassAudio(){
        audioSouce.clip = walkGrassClip;
        SoundUtil.PlayLoop (audioSouce);
    }

    /// <summary>
    /// One-shot version of the gather sound, as opposed to the looping PlayCaijiAudio below.
    /// </summary>
    public void PlayCaijiAudioNoLoop(){
        audioSouce.clip = caijiClip;
        SoundUtil.Play (audioSouce);
    }

    public void PlayCaijiAudio(){
        audioSouce.clip = caijiClip;
        SoundUtil.PlayLoop (audioSouce);
    }

    public void PlayCaijiKnifeAudio(){
        audioSouce.clip = caijiKnifeClip;
        SoundUtil.PlayLoop (audioSouce);
    }

    public void PlayCaijiAxAudio(){
        audioSouce.clip = caijiAxClip;
        SoundUtil.PlayLoop (audioSouce);
    }

    public void PlayCaijiDuanzaoAudio(){
        audioSouce.clip = duanzaoClip;
        SoundUtil.PlayLoop (audioSouce);
    }

    public void PlayCaijiWadiAudio(){
        audioSouce.clip = caijiWadiClip;
        SoundUtil.PlayLoop (audioSouce);
    }

    public void PlaySleepAudio(){
        audioSouce.clip = sleepClip;
        SoundUtil.PlayLoop (audioSouce);
    }
    
    public void PlayHurtAudio(){
        audioSouce.clip = hurtClip;
        SoundUtil.Play (audioSouce);
    }

    /// <summary>
    /// Stops whichever clip is current, looping or not.
    /// </summary>
    public void EndAudio(){
        SoundUtil.Stop (audioSouce);
    }
}
