/*
 * Runs three ad-reward features and a credits screen, keeping their progress in
 * DataManager.Instance. A timed gold buff adds a bonus to the static
 * GameManager.achieveGoldIncrease and removes the same amount when its countdown ends. A speed-up
 * sets Time.timeScale to 2 while a real-time coroutine drains its remaining seconds. A ten-step
 * reward ladder uses rewardCount % 10 both to pick each reward and to colour the list. Ads are
 * requested through AdsManager.Instance.ShowRewardAds; the three private Success handlers that
 * grant rewards take no arguments, which fits InvokeRealTime's call by method name.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Lanvabex;

public class RewardManager : MonoBehaviour
{
    public Button goldRewardButton;
    public GameObject goldRewardActivate;
    public Text goldRewardLeftTimeText;
    public Text goldRewardTitleText;
    public Text goldRewardMiniTitleText;
    public Text goldRewardAmountText;
    /// <summary>
    /// Bonus added to GameManager.achieveGoldIncrease when the buff starts; kept so exactly that
    /// amount is subtracted on expiry even if goldBuffLevel has changed meanwhile.
    /// </summary>
    private float tempGoldRewardBonus;

    public Image speedUpButtonGB;
    public Sprite speedUpOnSprite;
    public Sprite speedUpOffSprite;
    public GameObject speedUpPanel;
    public Text speedUpLeftTimeText;
    public Text speedUpTitleText;
    public Text speedUpMiddleTitleText;
    public Text speedUpExplanationText;

    // 보상 보기
    public GameObject rewardPanel;
    public Text rewardExplanationText;
    public Text rewardText;
    public Text processRewardText;
    /// <summary>
    /// Both string arrays and rewardAmount are indexed by rewardCount % 10, so each needs at least
    /// ten entries, and slot i of each describes the same reward.
    /// </summary>
    public string[] korRewardString;
    public string[] engRewardString;
    public int[] rewardAmount;

    public Text getRewardText;
    public Money rewardGold;
    public GameObject successToRewardPanel;
    public Text successToRewardText;

    public GameObject installRewardOrbGB;

    /// <summary>
    /// Times are in seconds; 3600 matches the 60 minutes written into the gold panel text, which is
    /// fixed there and not derived from this field, and 1200 shows as 20 minutes in SetSpeedUpText.
    /// </summary>
    public float goldBuffTime = 3600f;
    public float goldBuffAmout = 0.5f;
    public float speedUpTime = 1200f;
    /// <summary>
    /// Base of the per-stage growth factor in gold rewards, raised to the stage number minus one
    /// through ReplacePow.
    /// </summary>
    public float goldWeight = 1.01f;
    private GameManager gameManager;
    private MasteryInfoManager masteryInfoManager;

    public GameObject creditGB;
    public Text linkToCreditTitleText;
    public Text linkToCreditContentText;
    /// <summary>
    /// Static, so shared by every RewardManager; it lets ExitLinkToCredit restore the time scale
    /// only after LinkToCredit has paused it.
    /// </summary>
    static bool linkToCreditFromScreen;
    private float tempTimescaleForLinkToCredit = 1f;
    /// <summary>
    /// Saves the current scale before pausing so the exit can return to it, for example 2 while a
    /// speed-up is on.
    /// </summary>
    public void LinkToCredit()
    {
        // ingame
        tempTimescaleForLinkToCredit = Time.timeScale;
        linkToCreditFromScreen = true;
        Time.timeScale = 0f;

        SoundManager.Instance.ClickSound();
        creditGB.SetActive(true);
    }

    public void ExitLinkToCredit()
    {
        // ingame
        if (linkToCreditFromScreen)
        {
            Time.timeScale = tempTimescaleForLinkToCredit;
            linkToCreditFromScreen = false;
        }
        CheckInstallOrbComplete();
        // 혹시 installOrbComplete 불이면 끄기
    }

    void CheckInstallOrbComplete()
    {
        // The install-orb object is hidden only once all four getOrbBy flags are true; otherwise
        // it is left as it is and never re-shown here.
        if (DataManager.Instance.getOrbBySlime && DataManager.Instance.getOrbByFish && DataManager.Instance.getOrbByBlitz && DataManager.Instance.getOrbByAhriLite)
            installRewardOrbGB.SetActive(false);
    }

    void SetLanguageLinkToCredit()
    {
        // languageNum 1 selects the Korean strings and any other value falls back to English, the
        // same rule every text setter in this class follows.
        if (SaveAndLoad.languageNum == 1)
        {
            linkToCreditTitleText.text = "개발팀의 게임들";
            linkToCreditContentText.text = "다른 게임들도 즐기시고 오브 가져가세요!";
        }
        else
        {
            linkToCreditTitleText.text = "Dev's Games";
            linkToCreditContentText.text = "Try our games and get free orbs!";
        }
    }

    /// <summary>
    /// InitSpeedUp uses only assigned fields and DataManager.Instance, so it can run before the
    /// Find lookups that fill gameManager and masteryInfoManager.
    /// </summary>
    void Awake()
    {
        InitSpeedUp();
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        masteryInfoManager = GameObject.Find("MasteryInfoManager").GetComponent<MasteryInfoManager>();
    }

    void Start()
    {
        // Runs after Awake, so masteryInfoManager is already found when InitRewardGold may call
        // it.
        SetRewardText();
        SetProcessRewardText();
        InitRewardGold();
        SetSpeedUpText();
        SetRewardLanguageText();
        SetLanguageLinkToCredit();
        CheckInstallOrbComplete();
    }

    // ------- Reward Gold

    public void ActivateRewardGoldByAds()
    {
        SoundManager.Instance.ClickSound();
        AdsManager.Instance.ShowRewardAds(2);
    }
    /// <summary>
    /// Starts the gold buff: extends goldBuffLeftTime, applies the bonus, refreshes the mastery
    /// text and starts a one-second repeating countdown. For goldBuffLevel 2 the bonus is 0.5 + 2 ×
    /// 0.2 = 0.9. The button is made non-interactable so the buff cannot be started again while it
    /// runs.
    /// </summary>
    void SuccessRewardGoldByAds()
    {
        goldRewardButton.interactable = false;
        DataManager.Instance.goldBuffLeftTime += goldBuffTime;
        goldRewardActivate.SetActive(true);
        tempGoldRewardBonus = goldBuffAmout + DataManager.Instance.goldBuffLevel * 0.2f;
        GameManager.achieveGoldIncrease += tempGoldRewardBonus;
        masteryInfoManager.Mastery_ShowTextTopAbility();
        goldRewardLeftTimeText.enabled = true;
        ResetRewardGoldText();
        // InvokeRepeating follows scaled game time, so this countdown does not tick while
        // Time.timeScale is 0.
        InvokeRepeating("ReduceRewardGoldTime", 1f, 1f);
    }
    void ReduceRewardGoldTime()
    {
        // While malphiteOn is set, each tick returns early, freezing both the remaining time and
        // its text.
        if (PoroManager.malphiteOn)
            return;

        DataManager.Instance.goldBuffLeftTime -= 1f;
        // Expiry undoes what the start did, clamps the time to 0 and cancels this repeating call;
        // the refresh below then shows 0min.
        if (DataManager.Instance.goldBuffLeftTime <= 0f)
        {
            goldRewardButton.interactable = true;
            DataManager.Instance.goldBuffLeftTime = 0f;
            goldRewardActivate.SetActive(false);
            GameManager.achieveGoldIncrease -= tempGoldRewardBonus;
            masteryInfoManager.Mastery_ShowTextTopAbility();
            goldRewardLeftTimeText.enabled = false;
            CancelInvoke("ReduceRewardGoldTime");
        }
        ResetRewardGoldText();
    }
    void ResetRewardGoldText()
    {
        // Minutes are rounded up, so 61 seconds left shows 2min and only 0 shows 0min.
        goldRewardLeftTimeText.text = SecondsToMinutes(DataManager.Instance.goldBuffLeftTime) + "min";
    }
    /// <summary>
    /// Resumes a buff saved with time left, using the same bonus and countdown as a fresh start but
    /// without extending goldBuffLeftTime.
    /// </summary>
    void InitRewardGold()
    {
        if (DataManager.Instance.goldBuffLeftTime > 0f)
        {
            goldRewardButton.interactable = false;
            goldRewardActivate.SetActive(true);
            tempGoldRewardBonus = goldBuffAmout + DataManager.Instance.goldBuffLevel * 0.2f;
            GameManager.achieveGoldIncrease += tempGoldRewardBonus;
            goldRewardLeftTimeText.enabled = true;
            ResetRewardGoldText();
            masteryInfoManager.Mastery_ShowTextTopAbility();
            InvokeRepeating("ReduceRewardGoldTime", 1f, 1f);
        }
    }
    /// <summary>
    /// Shows the bonus as a percentage with up to two decimals; goldBuffLevel 1 gives (0.5 + 0.2) ×
    /// 100, shown as 70%.
    /// </summary>
    public void SettingRewardGoldPanelText()
    {
        if (SaveAndLoad.languageNum == 1)
        {
            goldRewardTitleText.text = "골드가 이만큼?";
            goldRewardMiniTitleText.text = "산더미 골드";
            goldRewardAmountText.text = "60분 동안 골드 획득량 <color=#DEA600FF>+" + ((goldBuffAmout + DataManager.Instance.goldBuffLevel * 0.2f) * 100f).ToString("0.##") + "%</color> 증가";
        }
        else
        {
            goldRewardTitleText.text = "I Found!";
            goldRewardMiniTitleText.text = "File of Gold";
            goldRewardAmountText.text = "Total Gold Drop <color=#DEA600FF>+" + ((goldBuffAmout + DataManager.Instance.goldBuffLevel * 0.2f) * 100f).ToString("0.##") + "%</color> for 60 min";
        }
    }

    void SetRewardLanguageText()
    {
        if (SaveAndLoad.languageNum == 1)
        {
            rewardExplanationText.text = "광고 보고 보상 차례대로 획득!";
            getRewardText.text = "보상 획득";
        }
        else
        {
            rewardExplanationText.text = "Watch Videos and collect Rewards!";
            getRewardText.text = "Rewards Collected";
        }
    }

    // ------- Speed Up

    public void ClickSpeedUpButton() // 2배속 on/off, 또는 타이머 작동 중 2배속 온
    {
        // The whole click is ignored while malphiteOn, so neither the speed nor the panel can
        // change then.
        if (PoroManager.malphiteOn)
            return;

        SoundManager.Instance.ClickSound();
        // Three cases: no time left and off opens the panel and pauses; time left and off switches
        // to double speed; time left and on returns to normal. On with no time left matches none,
        // so only the click sound plays.
        if (speedUpOn == false && DataManager.Instance.speedUpLeftTime <= 0)
        {
            speedUpPanel.SetActive(true);
            Time.timeScale = 0f;
        }
        else if (speedUpOn == false && DataManager.Instance.speedUpLeftTime > 0f)
        {
            Time.timeScale = 2f;
            speedUpOn = true;
            speedUpButtonGB.sprite = speedUpOnSprite;
            speedUpButtonGB.SetNativeSize();
        }
        else if (speedUpOn == true && DataManager.Instance.speedUpLeftTime > 0)
        {
            Time.timeScale = 1f;
            speedUpOn = false;
            speedUpButtonGB.sprite = speedUpOffSprite;
            speedUpButtonGB.SetNativeSize();
        }
    }

    /// <summary>
    /// Closes the panel by setting the scale to 1, not by restoring a saved scale.
    /// </summary>
    public void ExitSpeedUpPanel()
    {
        Time.timeScale = 1f;
        speedUpPanel.SetActive(false);
    }

    public void ActiveSpeedUpButtonByAds()
    {
        AdsManager.Instance.ShowRewardAds(1);
    }

    /// <summary>
    /// Static, so shared and readable from other scripts; it records whether double speed is
    /// applied, not whether time remains.
    /// </summary>
    public static bool speedUpOn = false;

    void SetSpeedUpText()
    {
        if (SaveAndLoad.languageNum == 1)
        {
            speedUpTitleText.text = "빠르게?";
            speedUpMiddleTitleText.text = "시간을 달리는 아리";
            speedUpExplanationText.text = SecondsToMinutes(speedUpTime).ToString("0") + "분 동안 게임속도를 <color=#DEA600FF>+100%</color> 증가";
        }
        else
        {
            speedUpTitleText.text = "Faster?";
            speedUpMiddleTitleText.text = "Time Traveller Ahri";
            speedUpExplanationText.text = "Speed up game speed <color=#DEA600FF>+100%</color> for " + SecondsToMinutes(speedUpTime).ToString("0") + "min";
        }
    }

    /// <summary>
    /// Adds speedUpTime to any time already left and starts a new countdown coroutine on each call.
    /// </summary>
    void SuccessActiveSpeedUp()
    {
        Time.timeScale = 2f;
        speedUpOn = true;
        speedUpButtonGB.sprite = speedUpOnSprite;
        speedUpButtonGB.SetNativeSize();
        speedUpPanel.SetActive(false);
        speedUpLeftTimeText.enabled = true;
        DataManager.Instance.speedUpLeftTime += speedUpTime;
        StartCoroutine(ReduceSpeedUpTimer());
    }

    /// <summary>
    /// Counts in real seconds through WaitForSecondsRealtime, skipping the decrement while paused
    /// or while malphiteOn, whether or not double speed is on. The loop runs while the value is 0
    /// or more, so it ends one tick after 0, at -1, which is then clamped. For example 120 seconds
    /// shows 2min, 60 down to 1 show 1min, 0 shows 0min.
    /// </summary>
    IEnumerator ReduceSpeedUpTimer()
    {
        while (DataManager.Instance.speedUpLeftTime >= 0f)
        {
            if (Time.timeScale != 0 && PoroManager.malphiteOn == false)
                DataManager.Instance.speedUpLeftTime -= 1f;
            speedUpLeftTimeText.text = SecondsToMinutes(DataManager.Instance.speedUpLeftTime).ToString() + "min";
            yield return new WaitForSecondsRealtime(1f);
        }
        DataManager.Instance.speedUpLeftTime = 0f;
        // Waits frame by frame until the game is unpaused and malphiteOn clears, so the reset
        // below does not override a pause.
        while (PoroManager.malphiteOn == true || Time.timeScale == 0f)
        {
            yield return null;
        }
        // A boost granted during that wait runs its own countdown, and is left to it.
        if (DataManager.Instance.speedUpLeftTime > 0f)
            yield break;
        Time.timeScale = 1f;
        speedUpOn = false;
        speedUpButtonGB.sprite = speedUpOffSprite;
        speedUpButtonGB.SetNativeSize();
        speedUpLeftTimeText.enabled = false;
    }

    /// <summary>
    /// A saved speed-up resumes switched off, at scale 1 with the off sprite; its countdown starts
    /// anyway and drains while the game is unpaused until the player turns double speed on through
    /// ClickSpeedUpButton.
    /// </summary>
    void InitSpeedUp()
    {
        if (DataManager.Instance.speedUpLeftTime > 0f)
        {
            Time.timeScale = 1f;
            speedUpOn = false;
            speedUpLeftTimeText.enabled = true;
            speedUpButtonGB.sprite = speedUpOffSprite;
            speedUpButtonGB.SetNativeSize();
            StartCoroutine(ReduceSpeedUpTimer());
        }
    }

    /// <summary>
    /// Caps the exponent at 1500, so growth stops past that point; with base 1.01 an exponent of 0
    /// gives 1, and any exponent above 1500 gives 1.01^1500, roughly 3.0 million.
    /// </summary>
    private float ReplacePow(float minionWeight, float currentStage)
    {
        if (currentStage <= 1500f)
            return Mathf.Pow(minionWeight, currentStage);
        else
            return Mathf.Pow(minionWeight, 1500f);
    }

    // ------- Reward Manager

    public void WatchRewardAds()
    {
        SoundManager.Instance.ClickSound();
        AdsManager.Instance.ShowRewardAds(3);
    }

    /// <summary>
    /// Grants the reward at slot rewardCount % 10: slots 0, 3, 6 and 9 add orbs, 2, 5 and 8 add
    /// runes, 4 raises goldBuffLevel, and 1 and 7 add gold. Gold is multiplier × stage ×
    /// rewardAmount[slot] × rewardGold × (1 + achieveGoldIncrease) × ReplacePow(goldWeight, stage −
    /// 1), with multiplier 2 at slot 1 and 4 at slot 7; at stage 1 the last factor is 1. A
    /// goldBuffLevel rise only affects buffs started later.
    /// </summary>
    void SuccessToWatchRewardByAds()
    {
        if (DataManager.Instance.rewardCount % 10 == 0)
            DataManager.Instance.currentOrb += rewardAmount[DataManager.Instance.rewardCount % 10];
        else if (DataManager.Instance.rewardCount % 10 == 1)
            DataManager.Instance.currentGold += 2 * DataManager.Instance.currentStage * rewardAmount[DataManager.Instance.rewardCount % 10] * rewardGold * (1f + GameManager.achieveGoldIncrease) * ReplacePow(goldWeight, DataManager.Instance.currentStage - 1);
        else if (DataManager.Instance.rewardCount % 10 == 2)
            DataManager.Instance.currentRune += rewardAmount[DataManager.Instance.rewardCount % 10];
        else if (DataManager.Instance.rewardCount % 10 == 3)
            DataManager.Instance.currentOrb += rewardAmount[DataManager.Instance.rewardCount % 10];
        else if (DataManager.Instance.rewardCount % 10 == 4)
            DataManager.Instance.goldBuffLevel += rewardAmount[DataManager.Instance.rewardCount % 10];
        else if (DataManager.Instance.rewardCount % 10 == 5)
            DataManager.Instance.currentRune += rewardAmount[DataManager.Instance.rewardCount % 10];
        else if (DataManager.Instance.rewardCount % 10 == 6)
            DataManager.Instance.currentOrb += rewardAmount[DataManager.Instance.rewardCount % 10];
        else if (DataManager.Instance.rewardCount % 10 == 7)
            DataManager.Instance.currentGold += 4 * DataManager.Instance.currentStage * rewardAmount[DataManager.Instance.rewardCount % 10] * rewardGold * (1f + GameManager.achieveGoldIncrease) * ReplacePow(goldWeight, DataManager.Instance.currentStage - 1);
        else if (DataManager.Instance.rewardCount % 10 == 8)
            DataManager.Instance.currentRune += rewardAmount[DataManager.Instance.rewardCount % 10];
        else if (DataManager.Instance.rewardCount % 10 == 9)
            DataManager.Instance.currentOrb += rewardAmount[DataManager.Instance.rewardCount % 10];

        gameManager.SetText();
        successToRewardPanel.SetActive(true);
        if (SaveAndLoad.languageNum == 1)
        {
            successToRewardText.text = "" + korRewardString[DataManager.Instance.rewardCount % 10];
        }
        else
        {
            successToRewardText.text = "" + engRewardString[DataManager.Instance.rewardCount % 10];
        }

        // The count advances only after the message, so message and reward use the same slot;
        // after the tenth reward the slot wraps to 0 and the cycle starts over.
        DataManager.Instance.rewardCount += 1;
        SetRewardText();
        SetProcessRewardText();
    }

    void SetRewardText()
    {
        if (SaveAndLoad.languageNum == 1)
        {
            if (DataManager.Instance.rewardCount % 10 == 0)
                rewardText.text = "<color=#494F52FF>" + korRewardString[0] + "\n" + korRewardString[1] + "\n" + korRewardString[2] + "\n" + korRewardString[3] + "\n" + korRewardString[4] + "\n" + korRewardString[5] + "\n" + korRewardString[6] + "\n" + korRewardString[7] + "\n" + korRewardString[8] + "\n" + korRewardString[9] + "</color>";
            else if (DataManager.Instance.rewardCount % 10 == 1)
                rewardText.text = "<color=#E9CF91FF>" + korRewardString[0] + "\n</color><color=#494F52FF>" + korRewardString[1] + "\n" + korRewardString[2] + "\n" + korRewardString[3] + "\n" + korRewardString[4] + "\n" + korRewardString[5] + "\n" + korRewardString[6] + "\n" + korRewardString[7] + "\n" + korRewardString[8] + "\n" + korRewardString[9] + "</color>";
            else if (DataManager.Instance.rewardCount % 10 == 2)
                rewardText.text = "<color=#E9CF91FF>" + korRewardString[0] + "\n" + korRewardString[1] + "\n</color><color=#494F52FF>" + korRewardString[2] + "\n" + korRewardString[3] + "\n" + korRewardString[4] + "\n" + korRewardString[5] + "\n" + korRewardString[6] + "\n" + korRewardString[7] + "\n" + korRewardString[8] + "\n" + korRewardString[9] + "</color>";
            else if (DataManager.Instance.rewardCount % 10 == 3)
                rewardText.text = "<color=#E9CF91FF>" + korRewardString[0] + "\n" + korRewardString[1] + "\n" + korRewardString[2] + "\n</color><color=#494F52FF>" + korRewardString[3] + "\n" + korRewardString[4] + "\n" + korRewardString[5] + "\n" + korRewardString[6] + "\n" + korRewardString[7] + "\n" + korRewardString[8] + "\n" + korRewardString[9] + "</color>";
            else if (DataManager.Instance.rewardCount % 10 == 4)
                rewardText.text = "<color=#E9CF91FF>" + korRewardString[0] + "\n" + korRewardString[1] + "\n" + korRewardString[2] + "\n" + korRewardString[3] + "\n</color><color=#494F52FF>" + korRewardString[4] + "\n" + korRewardString[5] + "\n" + korRewardString[6] + "\n" + korRewardString[7] + "\n" + korRewardString[8] + "\n" + korRewardString[9] + "</color>";
            else if (DataManager.Instance.rewardCount % 10 == 5)
                rewardText.text = "<color=#E9CF91FF>" + korRewardString[0] + "\n" + korRewardString[1] + "\n" + korRewardString[2] + "\n" + korRewardString[3] + "\n" + korRewardString[4] + "\n</color><color=#494F52FF>" + korRewardString[5] + "\n" + korRewardString[6] + "\n" + korRewardString[7] + "\n" + korRewardString[8] + "\n" + korRewardString[9] + "</color>";
            else if (DataManager.Instance.rewardCount % 10 == 6)
                rewardText.text = "<color=#E9CF91FF>" + korRewardString[0] + "\n" + korRewardString[1] + "\n" + korRewardString[2] + "\n" + korRewardString[3] + "\n" + korRewardString[4] + "\n" + korRewardString[5] + "\n</color><color=#494F52FF>" + korRewardString[6] + "\n" + korRewardString[7] + "\n" + korRewardString[8] + "\n" + korRewardString[9] + "</color>";
            else if (DataManager.Instance.rewardCount % 10 == 7)
                rewardText.text = "<color=#E9CF91FF>" + korRewardString[0] + "\n" + korRewardString[1] + "\n" + korRewardString[2] + "\n" + korRewardString[3] + "\n" + korRewardString[4] + "\n" + korRewardString[5] + "\n" + korRewardString[6] + "\n</color><color=#494F52FF>" + korRewardString[7] + "\n" + korRewardString[8] + "\n" + korRewardString[9] + "</color>";
            else if (DataManager.Instance.rewardCount % 10 == 8)
                rewardText.text = "<color=#E9CF91FF>" + korRewardString[0] + "\n" + korRewardString[1] + "\n" + korRewardString[2] + "\n" + korRewardString[3] + "\n" + korRewardString[4] + "\n" + korRewardString[5] + "\n" + korRewardString[6] + "\n" + korRewardString[7] + "\n</color><color=#494F52FF>" + korRewardString[8] + "\n" + korRewardString[9] + "</color>";
            else if (DataManager.Instance.rewardCount % 10 == 9)
                rewardText.text = "<color=#E9CF91FF>" + korRewardString[0] + "\n" + korRewardString[1] + "\n" + korRewardString[2] + "\n" + korRewardString[3] + "\n" + korRewardString[4] + "\n" + korRewardString[5] + "\n" + korRewardString[6] + "\n" + korRewardString[7] + "\n" + korRewardString[8] + "\n</color><color=#494F52FF>" + korRewardString[9] + "</color>";
        }
        else
        {
            // Same layout as the Korean branch, built from engRewardString.
            if (DataManager.Instance.rewardCount % 10 == 0)
                rewardText.text = "<color=#494F52FF>" + engRewardString[0] + "\n" + engRewardString[1] + "\n" + engRewardString[2] + "\n" + engRewardString[3] + "\n" + engRewardString[4] + "\n" + engRewardString[5] + "\n" + engRewardString[6] + "\n" + engRewardString[7] + "\n" + engRewardString[8] + "\n" + engRewardString[9] + "</color>";
            else if (DataManager.Instance.rewardCount % 10 == 1)
                rewardText.text = "<color=#E9CF91FF>" + engRewardString[0] + "\n</color><color=#494F52FF>" + engRewardString[1] + "\n" + engRewardString[2] + "\n" + engRewardString[3] + "\n" + engRewardString[4] + "\n" + engRewardString[5] + "\n" + engRewardString[6] + "\n" + engRewardString[7] + "\n" + engRewardString[8] + "\n" + engRewardString[9] + "</color>";
            else if (DataManager.Instance.rewardCount % 10 == 2)
                rewardText.text = "<color=#E9CF91FF>" + engRewardString[0] + "\n" + engRewardString[1] + "\n</color><color=#494F52FF>" + engRewardString[2] + "\n" + engRewardString[3] + "\n" + engRewardString[4] + "\n" + engRewardString[5] + "\n" + engRewardString[6] + "\n" + engRewardString[7] + "\n" + engRewardString[8] + "\n" + engRewardString[9] + "</color>";
            else if (DataManager.Instance.rewardCount % 10 == 3)
                rewardText.text = "<color=#E9CF91FF>" + engRewardString[0] + "\n" + engRewardString[1] + "\n" + engRewardString[2] + "\n</color><color=#494F52FF>" + engRewardString[3] + "\n" + engRewardString[4] + "\n" + engRewardString[5] + "\n" + engRewardString[6] + "\n" + engRewardString[7] + "\n" + engRewardString[8] + "\n" + engRewardString[9] + "</color>";
            else if (DataManager.Instance.rewardCount % 10 == 4)
                rewardText.text = "<color=#E9CF91FF>" + engRewardString[0] + "\n" + engRewardString[1] + "\n" + engRewardString[2] + "\n" + engRewardString[3] + "\n</color><color=#494F52FF>" + engRewardString[4] + "\n" + engRewardString[5] + "\n" + engRewardString[6] + "\n" + engRewardString[7] + "\n" + engRewardString[8] + "\n" + engRewardString[9] + "</color>";
            else if (DataManager.Instance.rewardCount % 10 == 5)
                rewardText.text = "<color=#E9CF91FF>" + engRewardString[0] + "\n" + engRewardString[1] + "\n" + engRewardString[2] + "\n" + engRewardString[3] + "\n" + engRewardString[4] + "\n</color><color=#494F52FF>" + engRewardString[5] + "\n" + engRewardString[6] + "\n" + engRewardString[7] + "\n" + engRewardString[8] + "\n" + engRewardString[9] + "</color>";
            else if (DataManager.Instance.rewardCount % 10 == 6)
                rewardText.text = "<color=#E9CF91FF>" + engRewardString[0] + "\n" + engRewardString[1] + "\n" + engRewardString[2] + "\n" + engRewardString[3] + "\n" + engRewardString[4] + "\n" + engRewardString[5] + "\n</color><color=#494F52FF>" + engRewardString[6] + "\n" + engRewardString[7] + "\n" + engRewardString[8] + "\n" + engRewardString[9] + "</color>";
            else if (DataManager.Instance.rewardCount % 10 == 7)
                rewardText.text = "<color=#E9CF91FF>" + engRewardString[0] + "\n" + engRewardString[1] + "\n" + engRewardString[2] + "\n" + engRewardString[3] + "\n" + engRewardString[4] + "\n" + engRewardString[5] + "\n" + engRewardString[6] + "\n</color><color=#494F52FF>" + engRewardString[7] + "\n" + engRewardString[8] + "\n" + engRewardString[9] + "</color>";
            else if (DataManager.Instance.rewardCount % 10 == 8)
                rewardText.text = "<color=#E9CF91FF>" + engRewardString[0] + "\n" + engRewardString[1] + "\n" + engRewardString[2] + "\n" + engRewardString[3] + "\n" + engRewardString[4] + "\n" + engRewardString[5] + "\n" + engRewardString[6] + "\n" + engRewardString[7] + "\n</color><color=#494F52FF>" + engRewardString[8] + "\n" + engRewardString[9] + "</color>";
            else if (DataManager.Instance.rewardCount % 10 == 9)
                rewardText.text = "<color=#E9CF91FF>" + engRewardString[0] + "\n" + engRewardString[1] + "\n" + engRewardString[2] + "\n" + engRewardString[3] + "\n" + engRewardString[4] + "\n" + engRewardString[5] + "\n" + engRewardString[6] + "\n" + engRewardString[7] + "\n" + engRewardString[8] + "\n</color><color=#494F52FF>" + engRewardString[9] + "</color>";
        }
    }

    void SetProcessRewardText()
    {
        // Shows the slot within the cycle, so 13 rewards read 3/10 and 10 rewards read 0/10.
        processRewardText.text = (DataManager.Instance.rewardCount % 10).ToString() + "/10";
    }
    /// <summary>
    /// Adds Time.unscaledDeltaTime, so the delay passes at any time scale, including 0, then calls
    /// the named method on this GameObject through SendMessage. A delay of 0 or less skips the
    /// loop, so the call happens before StartCoroutine returns.
    /// </summary>
    private IEnumerator InvokeRealTimeHelper(string functionName, float delay)
    {
        float timeElapsed = 0f;
        while (timeElapsed < delay)
        {
            timeElapsed += Time.unscaledDeltaTime;
            yield return null;
        }
        SendMessage(functionName);
    }
    public void InvokeRealTime(string functionName, float delay)
    {
        StartCoroutine(InvokeRealTimeHelper(functionName, delay));
    }


    /// <summary>
    /// Rounds up: 1200 gives 20, 61 gives 2, 0 gives 0, and a slightly negative value such as -1
    /// also gives 0.
    /// </summary>
    int SecondsToMinutes(float seconds)
    {
        return Mathf.CeilToInt(seconds / 60f);
    }
}
