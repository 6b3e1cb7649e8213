/*
 * Plays the character's sound effects through one AudioSource taken from the same GameObject in
 * Awake. Each Play method puts its clip on that source and passes the source to SoundUtil. The
 * five Board and Open methods, PlayHurtAudio and PlayCaijiAudioNoLoop use SoundUtil.Play. The eat,
 * drink, walk, sleep and remaining Caiji methods use SoundUtil.PlayLoop. Because every method
 * shares the one source, each call replaces the clip set by the previous one, and EndAudio passes
 * the source to SoundUtil.Stop.
 */
using UnityEngine;

public class PeopleSound : MonoBehaviour
{
    private AudioSource audioSource;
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
        // Needs an AudioSource on this GameObject; every Play method and EndAudio work through
        // this one reference.
        audioSource = GetComponent<AudioSource> ();
    }

    public void PlayJiemianBoard(){
        audioSource.clip = comeJiemianClip;
        SoundUtil.Play (audioSource);
    }

    public void PlayBtnClickBoard(){
        audioSource.clip = comBtnClickClip;
        SoundUtil.Play (audioSource);
    }

    public void PlayCancelBoard(){
        audioSource.clip = comCancelClip;
        SoundUtil.Play (audioSource);
    }

    public void PlayOpenDitu(){
        audioSource.clip = openDituClip;
        SoundUtil.Play (audioSource);
    }

    public void PlayOpenPackage(){
        audioSource.clip = openPackageClip;
        SoundUtil.Play (audioSource);
    }

    public void PlayEatAudio(){
        audioSource.clip = eatClip;
        SoundUtil.PlayLoop (audioSource);
    }
    
    public void PlayDrinkAudio(){
        audioSource.clip = drinkClip;
        SoundUtil.PlayLoop (audioSource);
    }

    public void PlayWalkWaterAudio(){
        audioSource.clip = walkWaterClip;
        SoundUtil.PlayLoop (audioSource);
    }

    public void PlayWalkGrassAudio(){
        audioSource.clip = walkGrassClip;
        SoundUtil.PlayLoop (audioSource);
    }

    /// <summary>
    /// Same clip as PlayCaijiAudio, but handed to SoundUtil.Play instead of being looped.
    /// </summary>
    public void PlayCaijiAudioNoLoop(){
        audioSource.clip = caijiClip;
        SoundUtil.Play (audioSource);
    }

    public void PlayCaijiAudio(){
        audioSource.clip = caijiClip;
        SoundUtil.PlayLoop (audioSource);
    }

    public void PlayCaijiKnifeAudio(){
        audioSource.clip = caijiKnifeClip;
        SoundUtil.PlayLoop (audioSource);
    }

    public void PlayCaijiAxAudio(){
        audioSource.clip = caijiAxClip;
        SoundUtil.PlayLoop (audioSource);
    }

    public void PlayCaijiDuanzaoAudio(){
        audioSource.clip = duanzaoClip;
        SoundUtil.PlayLoop (audioSource);
    }

    public void PlayCaijiWadiAudio(){
        audioSource.clip = caijiWadiClip;
        SoundUtil.PlayLoop (audioSource);
    }

    public void PlaySleepAudio(){
        audioSource.clip = sleepClip;
        SoundUtil.PlayLoop (audioSource);
    }
    
    public void PlayHurtAudio(){
        audioSource.clip = hurtClip;
        SoundUtil.Play (audioSource);
    }

    public void EndAudio(){
        SoundUtil.Stop (audioSource);
    }
}
