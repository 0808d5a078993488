/*
 * Plays the game's music and sound effects through one object kept across scene loads. The first
 * instance becomes Instance, and any later copy destroys itself. Effects share one source and play
 * as one-shots. Music changes and fades are timed on unscaled time, so they still run while the
 * time scale is zero.
 */
using System.Collections;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// Stays null until the first SoundManager's Awake has run.
    /// </summary>
    private static SoundManager instance;

    public static SoundManager Instance
    {
        get
        {
            return instance;
        }
    }

    //BGM-------------------------------------------//
    public AudioSource BGMSource;
    public AudioClip[] BGM;

    //sfx-------------------------------------------//
    public AudioSource SFXSource;
    public AudioClip clickClip;
    public AudioClip errorClip;
    public AudioClip buyClip;
    public AudioClip successClip;

    /// <summary>
    /// Array clips are picked with Random.Range, which excludes its upper bound and so gives
    /// indices 0 to Length - 1. Each array needs at least one clip.
    /// </summary>
    public AudioClip[] basicAttackClip;

    public AudioClip[] minionDeathClip;
    public AudioClip bossDeathClip;
    public AudioClip baronDeathClip;
    public AudioClip ahriDeathClip;

    public AudioClip[] Q_forwardClip;
    public AudioClip[] Q_backwardClip;
    public AudioClip[] WClip;
    public AudioClip EClip;
    public AudioClip[] RClip;
    
    public AudioClip rebornClip;
    public AudioClip runeClip;
    public AudioClip stageClearClip;
    public AudioClip warningClip;
    public AudioClip wearClip;
    //---------------------------------------------//

    private int bgmNumber;

    private void Awake()
    {
        if (instance == null)
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
        else
        {
            DestroyObject(gameObject);
        }
    }

    public void ClickSound()
    {
        // PlayOneShot lets overlapping effects on the shared source play together instead of
        // cutting each other off.
        SFXSource.PlayOneShot(clickClip);
    }

    public void ErrorSound()
    {
        SFXSource.PlayOneShot(errorClip);
    }

    public void BuySound()
    {
        SFXSource.PlayOneShot(buyClip);
    }

    public void SuccessSound()
    {
        SFXSource.PlayOneShot(successClip);
    }

    public void BasicAttackSound()
    {
        SFXSource.PlayOneShot(basicAttackClip[Random.Range(0, basicAttackClip.Length)]);
    }

    public void MinionDeathSound()
    {
        SFXSource.PlayOneShot(minionDeathClip[Random.Range(0, minionDeathClip.Length)]);
    }

    public void BossDeathSound()
    {
        SFXSource.PlayOneShot(bossDeathClip);
    }

    public void BaronDeathSound()
    {
        SFXSource.PlayOneShot(baronDeathClip);
    }

    public void AhriDeathSound()
    {
        SFXSource.PlayOneShot(ahriDeathClip);
    }

    public void Q_ForwardSound()
    {
        SFXSource.PlayOneShot(Q_forwardClip[Random.Range(0, Q_forwardClip.Length)]);
    }

    public void Q_backwardSound()
    {
        SFXSource.PlayOneShot(Q_backwardClip[Random.Range(0, Q_backwardClip.Length)]);
    }

    public void W_Sound()
    {
        SFXSource.PlayOneShot(WClip[Random.Range(0, WClip.Length)]);
    }

    public void E_Sound()
    {
        SFXSource.PlayOneShot(EClip);
    }

    public void R_Sound()
    {
        SFXSource.PlayOneShot(RClip[Random.Range(0, RClip.Length)]);
    }

    public void RebornSound()
    {
        SFXSource.PlayOneShot(rebornClip);
    }

    public void RuneSound()
    {
        SFXSource.PlayOneShot(runeClip);
    }

    public void StageClearSound()
    {
        SFXSource.PlayOneShot(stageClearClip);
    }

    public void WarningSound()
    {
        SFXSource.PlayOneShot(warningClip);
    }

    public void WearSound()
    {
        SFXSource.PlayOneShot(wearClip);
    }

    //BGM코드
    public void StartNewBGM(int bgmNum)
    {
        // The index is kept in a field because the delayed call takes no arguments. It must be a
        // valid index into BGM when the delay ends.
        bgmNumber = bgmNum;

        InvokeRealTime("PlayNewBGM", 2.5f);
        //기존BGM을 끄고 새로운BGM을 재생합니다.
    }

    private void PlayNewBGM()
    {
        BGMSource.clip = BGM[bgmNumber];
        // Stopping before Play restarts the track from the beginning, even when the same clip was
        // already playing.
        BGMSource.Stop();
        BGMSource.Play();
    }

    public void MusicFadeout()
    {
        StartCoroutine(Fadeout());
    }

    private IEnumerator Fadeout()
    {
        while (BGMSource.volume > 0.01f)
        {
            // Volume drops by half per real second, so from 1 the loop ends after about 2 s,
            // inside the 2.5 s that StartNewBGM waits.
            BGMSource.volume -= Time.unscaledDeltaTime * 0.5f;
            yield return null;
        }
        BGMSource.Stop();
        // The volume returns to the music setting, full or silent, so the next track does not
        // start faded.
        if (DataManager.Instance.musicOn) BGMSource.volume = 1f;
        else BGMSource.volume = 0;
        //재생을 중지하고 볼륨을 원래대로 되돌림
    }

    public void InvokeRealTime(string functionName, float delay)
    {
        StartCoroutine(InvokeRealTimeHelper(functionName, delay));
    }

    private IEnumerator InvokeRealTimeHelper(string functionName, float delay)
    {
        var timeElapsed = 0f;
        while (timeElapsed < delay)
        {
            timeElapsed += Time.unscaledDeltaTime;
            yield return null;
        }
        // SendMessage finds the method by name on this object's components, so the string must
        // match a method name exactly. Private methods such as PlayNewBGM are reachable this way.
        SendMessage(functionName);
    }
}
