/*
 * Backs the main-screen menu: sound toggles, cloud save and load, leaderboard posting, the
 * auto-save toggle and pausing. The saved flags in DataManager.Instance (musicOn, sfxOn,
 * isAutoSaveOFF) decide what is shown. Start sets button labels, the auto-save sprite and
 * SoundManager volumes from those flags. Each toggle click flips one flag and updates its matching
 * label or sprite, and volume for the sound toggles, in one step. StopTimeScale and
 * RestoreTimeScale are a pair that share tempTimescale.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuController : MonoBehaviour
{
    /// <summary>
    /// 메인화면 메뉴들을 제어하는 스크립트.
    /// SFX, BGM 버튼 제어, 클릭 사운드
    /// </summary>

    public Text musicText; // BGM버튼 텍스트
    public Text SFXText; // SFX버튼 텍스트

    public Image autoSaveONOFFImage;
    public Sprite autoSaveON;
    public Sprite autoSaveOFF;

    /// <summary>
    /// Scale saved by StopTimeScale for RestoreTimeScale; Start seeds it with the scale current at
    /// that moment, so restoring before any stop returns to that value.
    /// </summary>
    private float tempTimescale = 1f;

    void Start()
    {
        InitAutoSaveButton();
        InitMusicAndSound();
        tempTimescale = Time.timeScale;
    }

    public void PlayClickSound()
    {
        SoundManager.Instance.ClickSound();
    }
    public void RestoreTimeScale()
    {
        Time.timeScale = tempTimescale;
    }

    /// <summary>
    /// Saves the scale only when the game is not already paused, so a second call while paused
    /// keeps the earlier value instead of overwriting it with 0.
    /// </summary>
    public void StopTimeScale()
    {
        if (Time.timeScale != 0f)
            tempTimescale = Time.timeScale;
        Time.timeScale = 0f;
    }

    public void PostRank()
    {
        GPGSManager.Instance.PostRankScoreToLeaderBoard();
    }
    /// <summary>
    /// Flips the saved musicOn flag and sets the label and BGM volume to match, 1 for on and 0 for
    /// off; InitMusicAndSound applies the same mapping at Start.
    /// </summary>
    public void ClickMusicOnOFF()
    {
        SoundManager.Instance.ClickSound();
        if (DataManager.Instance.musicOn)
        {
            DataManager.Instance.musicOn = false;
            musicText.text = "BGM OFF";
            SoundManager.Instance.BGMSource.volume = 0f;
        }
        else if (DataManager.Instance.musicOn == false)
        {
            DataManager.Instance.musicOn = true;
            musicText.text = "BGM ON";
            SoundManager.Instance.BGMSource.volume = 1f;
        }

    }

    /// <summary>
    /// Same pattern as the music toggle, applied to sfxOn, its label and the SFX source.
    /// </summary>
    public void ClickSFXOnOFF()
    {
        SoundManager.Instance.ClickSound();
        if (DataManager.Instance.sfxOn)
        {
            DataManager.Instance.sfxOn = false;
            SFXText.text = "SFX OFF";
            SoundManager.Instance.SFXSource.volume = 0f;
        }
        else if (DataManager.Instance.sfxOn == false)
        {
            DataManager.Instance.sfxOn = true;
            SFXText.text = "SFX ON";
            SoundManager.Instance.SFXSource.volume = 1f;
        }

    }

    void InitMusicAndSound()
    {
        if (DataManager.Instance.musicOn)
        {
            SoundManager.Instance.BGMSource.volume = 1f;
            musicText.text = "BGM ON";
        }
        else if (DataManager.Instance.musicOn == false)
        {
            SoundManager.Instance.BGMSource.volume = 0f;
            musicText.text = "BGM OFF";
        }
        if (DataManager.Instance.sfxOn)
        {
            SoundManager.Instance.SFXSource.volume = 1f;
            SFXText.text = "SFX ON";
        }
        else if (DataManager.Instance.sfxOn == false)
        {
            SoundManager.Instance.SFXSource.volume = 0f;
            SFXText.text = "SFX OFF";
        }
    }

    public void ClickCloudSave()
    {
        SoundManager.Instance.ClickSound();
        GPGSManager.Instance.SaveCloud();
    }
    public void ClickCloudLoad()
    {
        SoundManager.Instance.ClickSound();
        GPGSManager.Instance.ShowSelectUI();
    }

    /// <summary>
    /// isAutoSaveOFF is inverted: false means auto-save is on and shows the autoSaveON sprite; the
    /// click flips flag and sprite together, and InitAutoSaveButton applies the same mapping at
    /// Start.
    /// </summary>
    public void ChangeAutoSaveToggle()
    {
        SoundManager.Instance.ClickSound();
        if (DataManager.Instance.isAutoSaveOFF == false)
        {
            autoSaveONOFFImage.sprite = autoSaveOFF;
            DataManager.Instance.isAutoSaveOFF = true;
        }
        else if (DataManager.Instance.isAutoSaveOFF == true)
        {
            autoSaveONOFFImage.sprite = autoSaveON;
            DataManager.Instance.isAutoSaveOFF = false;
        }
    }

    void InitAutoSaveButton()
    {
        if (DataManager.Instance.isAutoSaveOFF == false)
        {
            autoSaveONOFFImage.sprite = autoSaveON;
        }
        else if (DataManager.Instance.isAutoSaveOFF == true)
        {
            autoSaveONOFFImage.sprite = autoSaveOFF;
        }
    }

}
