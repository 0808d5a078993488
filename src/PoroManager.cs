/*
 * Runs a pausing pick-one reward panel and the timed stat buffs it grants. ActivePoroPanel saves
 * Time.timeScale and pauses the game. PoroBuffSetting or GoldPoroBuffSetting then rolls buffNum
 * and fills the panel text from it. SelectPoroButton (free) or SuccessToPoroBuffByAds (larger
 * reward) reads that same buffNum to grant the reward, restores the saved timescale and closes the
 * panel. Remaining buff seconds live in DataManager.Instance, while the bonuses are added to and
 * later removed from static GameManager fields, with private flags recording which bonuses are
 * applied; ReduceBuffTime counts them down each second, and the buffNum 6 ad reward starts a
 * fast-forward that freezes that countdown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Lanvabex;

public class PoroManager : MonoBehaviour
{
    /// <summary>
    /// Each of these holds the exact bonus that was added to GameManager when its buff started (AD,
    /// AP, and the Soraka bonus added to both), so expiry subtracts that same amount even if
    /// currentStage has moved into a higher tier meanwhile.
    /// </summary>
    private float currentADBuffAmount = 0;
    private float currentAPBuffAmount = 0;
    private float currentSorakaBuffAmount = 0;
    /// <summary>
    /// True while the matching bonus is applied to GameManager. The flag, not the remaining time,
    /// decides whether a grant adds the bonus, so granting a buff that is already running only
    /// extends its time; the Soraka flag is separate, so its bonus stacks on top of the single
    /// buffs.
    /// </summary>
    private bool AD_BuffActivate = false;
    private bool AP_BuffActivate = false;
    private bool defence_BuffActivate = false;
    private bool critical_BuffActivate = false;
    private bool soraka_BuffActivate = false;

    public GameObject poroPanel;
    public Text mainTitleText;
    public Image mainImage;
    /// <summary>
    /// Indexed by buffNum, so it needs at least 11 sprites: 0 to 5 for the normal roll and 6 to 10
    /// for the gold roll.
    /// </summary>
    public Sprite[] buffSprites;

    public Text noAdsTitleText;
    public Text noAdsContentText;
    public Text noAdsgetText;
    public Text adsTitleText;
    public Text adsContentText;

    public GameObject normalSelectPanel;
    public GameObject buffBG;
    public GameObject ADImage;
    public GameObject APImage;
    public GameObject defenceImage;
    public GameObject criticalImage;
    /// <summary>
    /// Stone crab spawn points; one is picked at random for each crab spawned.
    /// </summary>
    public Transform[] spawnPos;

    public GameObject stoneCrab;

    /// <summary>
    /// Attack or ability power bonus per stage tier, multiplied by ReturnValueStageByHundred: 0.5
    /// at stages 1 to 50, 1.0 at 51 to 100, and so on. The defence and critical bonuses below are
    /// flat and not scaled by stage.
    /// </summary>
    public float buffADAPAmount = 0.5f;
    public float buffDefencelAmount = 0.2f;
    public float buffCriticalAmount = 0.2f;
    /// <summary>
    /// Base gold per stage for buffNum 4 and 10; goldWeight compounds per stage only in the ad
    /// versions of those rewards.
    /// </summary>
    public Money buffGold = (Money)1000d;
    public float goldWeight = 1.01f;
    /// <summary>
    /// Buff durations in seconds before GameManager.increaseBuffTime is applied: with
    /// increaseBuffTime at 0.2, 30 becomes 36 and 600 becomes 720.
    /// </summary>
    public float buffTimeByDefault = 30f;
    public float buffTimeByAds = 600f;

    /// <summary>
    /// Index of the rolled reward, written by the two setting methods and read by both grant
    /// methods; 0 to 5 come from the normal roll, 6 to 10 from the gold roll.
    /// </summary>
    public int buffNum = 0;
    private GameManager gameManager = null;
    private ItemInfoManager itemInfoManager = null;
    private MasteryInfoManager masteryInfoManager = null;

    [HideInInspector]
    public float tempTimescale = 1.0f;
    /// <summary>
    /// Static, so it reads the same from every instance; while true, ReduceBuffTime skips its
    /// countdown.
    /// </summary>
    public static bool malphiteOn = false;
    public GameObject malphiteOnAhriSprite = null;
    public GameObject malphiteGoAwaySprite = null;
    /// <summary>
    /// Start position of malphiteGoAwaySprite, saved before it slides away so it can be put back
    /// afterwards.
    /// </summary>
    private Vector3 malphitePos;

    public GameObject windParticle = null;
    public Animator skillAnimator;

    /// <summary>
    /// Looks up the three managers by GameObject name, so objects named exactly GameManager,
    /// ItemInfoManager and MasteryInfoManager must be in the scene; Awake runs before Start, so
    /// InitPoroBuffState can already use them.
    /// </summary>
    void Awake()
    {
        this.gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        this.itemInfoManager = GameObject.Find("ItemInfoManager").GetComponent<ItemInfoManager>();
        this.masteryInfoManager = GameObject.Find("MasteryInfoManager").GetComponent<MasteryInfoManager>();
    }
    void Start()
    {
        // Reapplies bonuses for buff time saved in DataManager before the countdown begins, so the
        // first tick already sees the flags set.
        this.InitPoroBuffState();
        // First tick after one second, then one every second, each taking one second off every
        // running buff.
        this.InvokeRepeating("ReduceBuffTime", 1, 1.0f);
        this.tempTimescale = Time.timeScale;
    }

    /// <summary>
    /// Closes without granting anything and resumes at the timescale saved by ActivePoroPanel.
    /// </summary>
    public void ExitPoroEventPanel()
    {
        this.poroPanel.SetActive(false);
        Time.timeScale = this.tempTimescale;        
    }

    /// <summary>
    /// Refreshes stat text in the three managers; called after every change to gold, currencies or
    /// the GameManager bonus fields so the shown values match.
    /// </summary>
    private void ResetText()
    {
        this.gameManager.SetText();
        this.itemInfoManager.ShowTextItemTopAbility();
        this.masteryInfoManager.Mastery_ShowTextTopAbility();
    }

    /// <summary>
    /// Saves the current timescale before pausing so closing resumes at the same speed, for example
    /// 2 rather than 1. It also re-shows the free option that GoldPoroBuffSetting hides for buffNum
    /// 6, so a roll of 6 stays ad-only only if GoldPoroBuffSetting runs after this method.
    /// </summary>
    public void ActivePoroPanel()
    {
        this.tempTimescale = Time.timeScale;
        Time.timeScale = 0;
        this.normalSelectPanel.SetActive(true);
        this.poroPanel.SetActive(true);
    }

    /// <summary>
    /// Rolls one of six normal rewards and writes the title and both choices' text. The numbers
    /// shown use the same formulas the grant methods use, but they are read from the stage at this
    /// moment.
    /// </summary>
    public void PoroBuffSetting()
    {
        // Random.Range with ints excludes the upper bound, so this yields 0 to 5.
        this.buffNum = Random.Range(0, 6);
        this.mainImage.sprite = this.buffSprites[this.buffNum];
        this.mainImage.SetNativeSize();

        // languageNum 1 selects Korean text; any other value falls through to the English branch,
        // which has the same cases and formulas.
        if(SaveAndLoad.languageNum == 1)
        {
            if (this.buffNum == 0)
            {
                this.mainTitleText.text = "포로를 만났어!";

                this.noAdsTitleText.text = "분노의 영약";
                // Percent shown is buffADAPAmount times 100 times the stage tier: at stage 120 the
                // tier is 3, so 0.5 x 100 x 3 shows 150%. Duration shows 30 x (1 +
                // increaseBuffTime) rounded to whole seconds.
                this.noAdsContentText.text = (this.buffTimeByDefault*(1+GameManager.increaseBuffTime)).ToString("0") + "초 동안 공격력 +<color=#ffff00ff>" + (this.buffADAPAmount * 100 * this.ReturnValueStageByHundred(DataManager.Instance.currentStage)).ToString("0#") + "%</color> 증가";
                this.noAdsgetText.text = "획득";
                this.adsTitleText.text = "광란의 영약";
                // The ad version differs only in duration, 600 x (1 + increaseBuffTime),
                // highlighted in red; the bonus percent is the same.
                this.adsContentText.text = "<color=#ff0000ff>" + (this.buffTimeByAds*(1+GameManager.increaseBuffTime)).ToString("0") + "초</color> 동안 공격력 +<color=#ffff00ff>" + (this.buffADAPAmount * 100 * this.ReturnValueStageByHundred(DataManager.Instance.currentStage)).ToString("0#") + "%</color> 증가";
            }
            else if (this.buffNum == 1)
            {
                this.mainTitleText.text = "포로를 만났어!";

                this.noAdsTitleText.text = "마법의 영약";
                this.noAdsContentText.text = (this.buffTimeByDefault * (1 + GameManager.increaseBuffTime)).ToString("0") + "초 동안 주문력 +<color=#ffff00ff>" + (this.buffADAPAmount * 100 * this.ReturnValueStageByHundred(DataManager.Instance.currentStage)).ToString("0#") + "%</color> 증가";
                this.noAdsgetText.text = "획득";
                this.adsTitleText.text = "주술의 영약";
                this.adsContentText.text = "<color=#ff0000ff>" + (this.buffTimeByAds * (1 + GameManager.increaseBuffTime)).ToString("0") + "초</color> 동안 주문력 +<color=#ffff00ff>" + (this.buffADAPAmount * 100 * this.ReturnValueStageByHundred(DataManager.Instance.currentStage)).ToString("0#") + "%</color> 증가";
            }
            else if (this.buffNum == 2)
            {
                this.mainTitleText.text = "포로를 만났어!";

                this.noAdsTitleText.text = "강철의 영약";
                // Defence and critical percentages do not depend on the stage: 0.2 shows as 20%.
                this.noAdsContentText.text = (this.buffTimeByDefault * (1 + GameManager.increaseBuffTime)).ToString("0") + "초 동안 방어력 +<color=#ffff00ff>" + (this.buffDefencelAmount * 100).ToString("0#") + "%</color> 증가";
                this.noAdsgetText.text = "획득";
                this.adsTitleText.text = "거인의 영약";
                this.adsContentText.text = "<color=#ff0000ff>" + (this.buffTimeByAds * (1 + GameManager.increaseBuffTime)).ToString("0") + "초</color> 동안 방어력 +<color=#ffff00ff>" + (this.buffDefencelAmount * 100).ToString("0#") + "%</color> 증가";
            }
            else if (this.buffNum == 3)
            {
                this.mainTitleText.text = "포로를 만났어!";

                this.noAdsTitleText.text = "부패 물약";
                this.noAdsContentText.text = (this.buffTimeByDefault * (1 + GameManager.increaseBuffTime)).ToString("0") + "초 동안 크리티컬 확률 +<color=#ffff00ff>" + (this.buffCriticalAmount * 100).ToString("0#") + "%</color> 증가";
                this.noAdsgetText.text = "획득";
                this.adsTitleText.text = "종말의 영약";
                this.adsContentText.text = "<color=#ff0000ff>" + (this.buffTimeByAds * (1 + GameManager.increaseBuffTime)).ToString("0") + "초</color> 동안 크리티컬 확률 +<color=#ffff00ff>" + (this.buffCriticalAmount * 100).ToString("0#") + "%</color> 증가";
            }
            else if (this.buffNum == 4)
            {
                this.mainTitleText.text = "나주는거야?";

                this.noAdsTitleText.text = "골드 물어오기";
                // Free gold is buffGold x stage x (1 + achieveGoldIncrease): at stage 10 with no
                // increase, 1000 x 10 x 1 = 10000, matching what SelectPoroButton adds.
                this.noAdsContentText.text = "골드 +<color=#ffff00ff>" + (this.buffGold * (Money)DataManager.Instance.currentStage * (Money)(1 + GameManager.achieveGoldIncrease)).ToString() + "</color> 획득";
                this.noAdsgetText.text = "획득";
                this.adsTitleText.text = "골드주머니 물어오기";
                // Ad gold is ten times the free amount, further multiplied by goldWeight to the
                // power of stage minus one: at stage 10, 10 x 10000 x 1.01^9 is roughly 109,400.
                this.adsContentText.text = "골드 +<color=#ffff00ff>" + (10 * this.buffGold * (Money)DataManager.Instance.currentStage * (Money)(1 + GameManager.achieveGoldIncrease) * ReplacePow(this.goldWeight, DataManager.Instance.currentStage - 1)).ToString() + "</color> 획득";
            }
            else if (this.buffNum == 5)
            {
                this.mainTitleText.text = "이거 먹는거야?";

                this.noAdsTitleText.text = "바위게 소환";
                // Free choice spawns one stone crab, the ad choice five.
                this.noAdsContentText.text = "바위게 <color=#ffff00ff>1마리</color> 소환";
                this.noAdsgetText.text = "획득";
                this.adsTitleText.text = "바위게 소환";
                this.adsContentText.text = "바위게 <color=#ffff00ff>5마리</color> 소환";
            }
        }
        else
        {
            if (this.buffNum == 0)
            {
                this.mainTitleText.text = "Meet the poro!";

                this.noAdsTitleText.text = "Elixir of Wrath";
                this.noAdsContentText.text = "+<color=#ffff00ff>" + (this.buffADAPAmount * 100 * this.ReturnValueStageByHundred(DataManager.Instance.currentStage)).ToString("0#") + "%</color> Attack Damage for " + (this.buffTimeByDefault * (1 + GameManager.increaseBuffTime)).ToString("0") + "sec";
                this.noAdsgetText.text = "Get";
                this.adsTitleText.text = "Elixir of Rampage";
                this.adsContentText.text = "+<color=#ffff00ff>" + (this.buffADAPAmount * 100 * this.ReturnValueStageByHundred(DataManager.Instance.currentStage)).ToString("0#") + "%</color> Attack Damage for <color=#ff0000ff>" + (this.buffTimeByAds * (1 + GameManager.increaseBuffTime)).ToString("0") + "sec</color>";
            }
            else if (this.buffNum == 1)
            {
                this.mainTitleText.text = "Meet the poro!";

                this.noAdsTitleText.text = "Elixir of Sorcery";
                this.noAdsContentText.text = "+<color=#ffff00ff>" + (this.buffADAPAmount * 100 * this.ReturnValueStageByHundred(DataManager.Instance.currentStage)).ToString("0#") + "%</color> Ability Power for " + (this.buffTimeByDefault * (1 + GameManager.increaseBuffTime)).ToString("0") + "sec";
                this.noAdsgetText.text = "Get";
                this.adsTitleText.text = "Elixir of Witch";
                this.adsContentText.text = "+<color=#ffff00ff>" + (this.buffADAPAmount * 100 * this.ReturnValueStageByHundred(DataManager.Instance.currentStage)).ToString("0#") + "%</color> Ability Power for <color=#ff0000ff>" + (this.buffTimeByAds * (1 + GameManager.increaseBuffTime)).ToString("0") + "sec</color>";
            }
            else if (this.buffNum == 2)
            {
                this.mainTitleText.text = "Meet the poro!";

                this.noAdsTitleText.text = "Elixir of Iron";
                this.noAdsContentText.text = "+<color=#ffff00ff>" + (this.buffDefencelAmount * 100).ToString("0#") + "%</color> Armor for " + (this.buffTimeByDefault * (1 + GameManager.increaseBuffTime)).ToString("0") + "sec";
                this.noAdsgetText.text = "Get";
                this.adsTitleText.text = "Elixir of Colosseus";
                this.adsContentText.text = "+<color=#ffff00ff>" + (this.buffDefencelAmount * 100).ToString("0#") + "%</color> Armor for <color=#ff0000ff>" + (this.buffTimeByAds * (1 + GameManager.increaseBuffTime)).ToString("0") + "sec</color>";
            }
            else if (this.buffNum == 3)
            {
                this.mainTitleText.text = "Meet the poro!";

                this.noAdsTitleText.text = "Corrupting Potion";
                this.noAdsContentText.text = "+<color=#ffff00ff>" + (this.buffCriticalAmount * 100).ToString("0#") + "%</color> Critical Rate for " + (this.buffTimeByDefault * (1 + GameManager.increaseBuffTime)).ToString("0") + "sec";
                this.noAdsgetText.text = "Get";
                this.adsTitleText.text = "Doomsday Potion";
                this.adsContentText.text = "+<color=#ffff00ff>" + (this.buffCriticalAmount * 100).ToString("0#") + "%</color> Critical Rate for <color=#ff0000ff>" + (this.buffTimeByAds * (1 + GameManager.increaseBuffTime)).ToString("0") + "sec</color>";
            }
            else if (this.buffNum == 4)
            {
                this.mainTitleText.text = "For me?";

                this.noAdsTitleText.text = "Snatch Gold Coins";
                this.noAdsContentText.text = "Gain +<color=#ffff00ff>" + (this.buffGold * (Money)DataManager.Instance.currentStage * (Money)(1 + GameManager.achieveGoldIncrease)).ToString() + "</color> of gold";
                this.noAdsgetText.text = "Get";
                this.adsTitleText.text = "Snatch Gold Bags";
                this.adsContentText.text = "Gain +<color=#ffff00ff>" + (10 * this.buffGold * (Money)DataManager.Instance.currentStage * (Money)(1 + GameManager.achieveGoldIncrease) * ReplacePow(this.goldWeight, DataManager.Instance.currentStage-1)).ToString() + "</color> of gold";
            }
            else if (this.buffNum == 5)
            {
                this.mainTitleText.text = "Edible Crab?";

                this.noAdsTitleText.text = "Fetch Rift Scuttler";
                this.noAdsContentText.text = "Summon <color=#ffff00ff>1</color> Rift Scuttler";
                this.noAdsgetText.text = "Get";
                this.adsTitleText.text = "Rift Scuttler Buffet";
                this.adsContentText.text = "Summon <color=#ffff00ff>5</color> Rift Scuttler";
            }
        }
    }

    /// <summary>
    /// Returns minionWeight raised to currentStage, with the exponent capped at 1500 so the
    /// multiplier stops growing beyond that. Callers pass stage minus one, so stage 1 gives a power
    /// of 0 and a factor of 1.
    /// </summary>
    private float ReplacePow(float minionWeight, float currentStage){
        if(currentStage <= 1500)
            return Mathf.Pow(minionWeight, currentStage);
        else
            return Mathf.Pow(minionWeight, 1500);
    }

    /// <summary>
    /// Rolls one of the five gold-poro rewards and fills the panel the same way PoroBuffSetting
    /// does, sharing buffNum and buffSprites with it.
    /// </summary>
    public void GoldPoroBuffSetting()
    {
        // Upper bound excluded, so this yields 6 to 10.
        this.buffNum = Random.Range(6, 11);
        this.mainImage.sprite = this.buffSprites[this.buffNum];
        this.mainImage.SetNativeSize();

        if(SaveAndLoad.languageNum == 1)
        {
            if (this.buffNum == 6)
            {
                this.mainTitleText.text = "돌덩이를 만났어";
                // Reward 6 has no free choice: hiding the normal panel leaves only the ad option,
                // and SelectPoroButton grants nothing for it.
                this.normalSelectPanel.SetActive(false);
                this.adsTitleText.text = "넌 강해졌다 돌격해!";
                this.adsContentText.text = "3스테이지 격파";
            }
            else if (this.buffNum == 7)
            {
                this.mainTitleText.text = "소라카를 만났어";

                this.noAdsTitleText.text = "소라카 물어오기";
                this.noAdsContentText.text = (this.buffTimeByDefault*(1+GameManager.increaseBuffTime)).ToString("0") + "초 동안 모든 버프를 발동";
                this.noAdsgetText.text = "획득";
                this.adsTitleText.text = "소라카 끌고오기";
                this.adsContentText.text = "<color=#ff0000ff>" + (this.buffTimeByAds*(1+GameManager.increaseBuffTime)).ToString("0") + "초</color> 동안 모든 버프를 발동";
            }
            else if (this.buffNum == 8)
            {
                this.mainTitleText.text = "룬을 주웠어";

                this.noAdsTitleText.text = "룬 물어오기";
                this.noAdsContentText.text = "룬 <color=#ffff00ff>1개</color> 획득";
                this.noAdsgetText.text = "획득";
                this.adsTitleText.text = "룬 주머니 물어오기";
                this.adsContentText.text = "룬 <color=#ffff00ff>3개</color> 획득";
            }
            else if (this.buffNum == 9)
            {
                this.mainTitleText.text = "오브를 주웠어";

                this.noAdsTitleText.text = "오브 물어오기";
                this.noAdsContentText.text = "오브 <color=#ffff00ff>1개</color> 획득";
                this.noAdsgetText.text = "획득";
                this.adsTitleText.text = "오브 주머니 물어오기";
                this.adsContentText.text = "오브 <color=#ffff00ff>5개</color> 획득";
            }
            else if(this.buffNum == 10)
            {
                this.mainTitleText.text = "나주는거야?";

                this.noAdsTitleText.text = "골드 물어오기";
                // Reward 10 gives three times the normal free gold and thirty times for the ad
                // version, which also applies the goldWeight power: at stage 10 with no increase,
                // 3 x 10000 = 30000 free.
                this.noAdsContentText.text = "골드 +<color=#ffff00ff>" + (3 * this.buffGold * (Money)DataManager.Instance.currentStage * (Money)(1 + GameManager.achieveGoldIncrease)).ToString() + "</color> 획득";
                this.noAdsgetText.text = "획득";
                this.adsTitleText.text = "골드주머니 물어오기";
                this.adsContentText.text = "골드 +<color=#ffff00ff>" + (30 * this.buffGold * (Money)DataManager.Instance.currentStage * (Money)(1 + GameManager.achieveGoldIncrease) * ReplacePow(this.goldWeight, DataManager.Instance.currentStage - 1)).ToString() + "</color> 획득";
            }
        }
        else
        {
            if (this.buffNum == 6)
            {
                this.mainTitleText.text = "I found stone";
                this.normalSelectPanel.SetActive(false);
                this.adsTitleText.text = "You're powered up. Get in there!";
                this.adsContentText.text = "Immediately breakthrough 3 stages";
            }
            else if (this.buffNum == 7)
            {
                this.mainTitleText.text = "Meet the Soraka";

                this.noAdsTitleText.text = "Fetch Soraka";
                this.noAdsContentText.text = "Activate all potions for " + (this.buffTimeByDefault * (1 + GameManager.increaseBuffTime)).ToString("0") + "sec";
                this.noAdsgetText.text = "Get";
                this.adsTitleText.text = "Drag Soraka";
                this.adsContentText.text = "Activate all potions for <color=#ff0000ff>" + (this.buffTimeByAds * (1 + GameManager.increaseBuffTime)).ToString("0") + "sec</color>";
            }
            else if (this.buffNum == 8)
            {
                this.mainTitleText.text = "Found Rune";

                this.noAdsTitleText.text = "Snatch Rune";
                this.noAdsContentText.text = "Gain <color=#ffff00ff>1</color> of rune";
                this.noAdsgetText.text = "Get";
                this.adsTitleText.text = "Snatch a bag of Rune";
                this.adsContentText.text = "Gain <color=#ffff00ff>3</color> of rune";
            }
            else if (this.buffNum == 9)
            {
                this.mainTitleText.text = "Found Orb";

                this.noAdsTitleText.text = "Snatch Orb";
                this.noAdsContentText.text = "Gain <color=#ffff00ff>1</color> of orb";
                this.noAdsgetText.text = "Get";
                this.adsTitleText.text = "Snatch a bag of Orb";
                this.adsContentText.text = "Gain <color=#ffff00ff>5</color> of orb";
            }
            else if (this.buffNum == 10)
            {
                this.mainTitleText.text = "For me?";

                this.noAdsTitleText.text = "Snatch a lot of gold";
                this.noAdsContentText.text = "Gain +<color=#ffff00ff>" + (3 * this.buffGold * (Money)DataManager.Instance.currentStage * (Money)(1 + GameManager.achieveGoldIncrease)).ToString() + "</color> of gold";
                this.noAdsgetText.text = "Get";
                this.adsTitleText.text = "Pickpocket";
                this.adsContentText.text = "Gain +<color=#ffff00ff>" + (30 * this.buffGold * (Money)DataManager.Instance.currentStage * (Money)(1 + GameManager.achieveGoldIncrease) * ReplacePow(this.goldWeight, DataManager.Instance.currentStage-1)).ToString() + "</color> of gold";
            }
        }
    }

    /// <summary>
    /// Reapplies the bonuses for buffs whose remaining time was saved in DataManager, setting the
    /// same flags and icons a fresh grant would, so ReduceBuffTime can later remove them. Only time
    /// is stored, so amounts are recomputed from the current stage tier. Ends with ResetText so the
    /// restored stats are shown.
    /// </summary>
    private void InitPoroBuffState()
    {
        if (DataManager.Instance.AD_buffTime > 0)
        {
            this.buffBG.SetActive(true);
            this.ADImage.SetActive(true);
            // Recomputed from the current stage, so a buff granted at tier 1 and restored at stage
            // 51 now adds 1.0 instead of 0.5.
            this.currentADBuffAmount = this.buffADAPAmount * this.ReturnValueStageByHundred(DataManager.Instance.currentStage);
            GameManager.multipleAD += this.currentADBuffAmount;
            this.AD_BuffActivate = true;
        }

        if (DataManager.Instance.AP_buffTime > 0)
        {
            this.buffBG.SetActive(true);
            this.APImage.SetActive(true);
            this.currentAPBuffAmount = this.buffADAPAmount * this.ReturnValueStageByHundred(DataManager.Instance.currentStage);
            GameManager.multipleAP += this.currentAPBuffAmount;
            this.AP_BuffActivate = true;
        }

        if (DataManager.Instance.defence_buffTime > 0)
        {
            this.buffBG.SetActive(true);
            this.defenceImage.SetActive(true);
            GameManager.defencePoint += this.buffDefencelAmount;
            this.defence_BuffActivate = true;
        }

        if (DataManager.Instance.critical_buffTime > 0)
        {
            this.buffBG.SetActive(true);
            this.criticalImage.SetActive(true);
            GameManager.criticalProbability += this.buffCriticalAmount;
            this.critical_BuffActivate = true;
        }

        // The Soraka buff shows all four icons and adds its own AD, AP, defence and critical
        // bonuses, on top of any single buffs restored above.
        if (DataManager.Instance.soraka_buffTime > 0)
        {
            this.buffBG.SetActive(true);
            this.ADImage.SetActive(true);
            this.APImage.SetActive(true);
            this.defenceImage.SetActive(true);
            this.criticalImage.SetActive(true);
            this.currentSorakaBuffAmount = this.buffADAPAmount * this.ReturnValueStageByHundred(DataManager.Instance.currentStage);
            GameManager.multipleAD += this.currentSorakaBuffAmount;
            GameManager.multipleAP += this.currentSorakaBuffAmount;
            GameManager.defencePoint += this.buffDefencelAmount;
            GameManager.criticalProbability += this.buffCriticalAmount;
            this.soraka_BuffActivate = true;
        }

        this.ResetText();
    }

    /// <summary>
    /// Grants the free choice for the rolled buffNum, then refreshes text, restores the saved
    /// timescale and closes the panel. Timed buffs add to the remaining time in DataManager; the
    /// bonus itself is added only when its flag is false, so repeated picks extend a running buff
    /// instead of stacking it.
    /// </summary>
    public void SelectPoroButton()
    {
        if (this.buffNum == 0)
        {
            // Adds 30 x (1 + increaseBuffTime) seconds: with 10 seconds left and increaseBuffTime
            // 0, the AD buff now has 40.
            DataManager.Instance.AD_buffTime += this.buffTimeByDefault * (1 + GameManager.increaseBuffTime);

            if (!this.AD_BuffActivate)
            {
                this.buffBG.SetActive(true);
                this.ADImage.SetActive(true);
                // Stored so expiry in ReduceBuffTime subtracts exactly the amount added here.
                this.currentADBuffAmount = this.buffADAPAmount * this.ReturnValueStageByHundred(DataManager.Instance.currentStage);
                GameManager.multipleAD += this.currentADBuffAmount;
                this.AD_BuffActivate = true;
            }
        }
        else if (this.buffNum == 1)
        {
            DataManager.Instance.AP_buffTime += this.buffTimeByDefault * (1 + GameManager.increaseBuffTime);

            if (!this.AP_BuffActivate)
            {
                this.buffBG.SetActive(true);
                this.APImage.SetActive(true);
                this.currentAPBuffAmount = this.buffADAPAmount * this.ReturnValueStageByHundred(DataManager.Instance.currentStage);
                GameManager.multipleAP += this.currentAPBuffAmount;
                this.AP_BuffActivate = true;
            }
        }
        else if (this.buffNum == 2)
        {
            DataManager.Instance.defence_buffTime += this.buffTimeByDefault * (1 + GameManager.increaseBuffTime);

            if (!this.defence_BuffActivate)
            {
                this.buffBG.SetActive(true);
                this.defenceImage.SetActive(true);
                GameManager.defencePoint += this.buffDefencelAmount;
                this.defence_BuffActivate = true;
            }
        }
        else if (this.buffNum == 3)
        {
            DataManager.Instance.critical_buffTime += this.buffTimeByDefault * (1 + GameManager.increaseBuffTime);

            if (!this.critical_BuffActivate)
            {
                this.buffBG.SetActive(true);
                this.criticalImage.SetActive(true);
                GameManager.criticalProbability += this.buffCriticalAmount;
                this.critical_BuffActivate = true;
            }
        }
        else if (this.buffNum == 4)
        {
            SoundManager.Instance.SuccessSound();
            // Same free gold formula the panel showed, with the stage read again now.
            DataManager.Instance.currentGold += this.buffGold * (Money)DataManager.Instance.currentStage * (Money)(1 + GameManager.achieveGoldIncrease);
        }
        else if (this.buffNum == 5)
        {
            // Picks one spawn point at random; Random.Range over ints excludes Length.
            Instantiate(this.stoneCrab, this.spawnPos[Random.Range(0, this.spawnPos.Length)].position, Quaternion.identity);
        }
        else if (this.buffNum == 6)
        {

        }
        else if (this.buffNum == 7)
        {
            // Soraka time is tracked apart from the four single buffs, so it runs out on its own
            // schedule.
            DataManager.Instance.soraka_buffTime += this.buffTimeByDefault * (1 + GameManager.increaseBuffTime);

            if (!this.soraka_BuffActivate)
            {
                this.buffBG.SetActive(true);
                this.ADImage.SetActive(true);
                this.APImage.SetActive(true);
                this.defenceImage.SetActive(true);
                this.criticalImage.SetActive(true);
                this.currentSorakaBuffAmount = this.buffADAPAmount * this.ReturnValueStageByHundred(DataManager.Instance.currentStage);
                GameManager.multipleAD += this.currentSorakaBuffAmount;
                GameManager.multipleAP += this.currentSorakaBuffAmount;
                GameManager.defencePoint += this.buffDefencelAmount;
                GameManager.criticalProbability += this.buffCriticalAmount;
                this.soraka_BuffActivate = true;
            }
        }
        else if (this.buffNum == 8)
        {
            SoundManager.Instance.SuccessSound();
            DataManager.Instance.currentRune += 1;
        }
        else if (this.buffNum == 9)
        {
            SoundManager.Instance.SuccessSound();
            DataManager.Instance.currentOrb += 1;
        }
        else if (this.buffNum == 10)
        {
            SoundManager.Instance.SuccessSound();
            DataManager.Instance.currentGold += 3 * this.buffGold * (Money)DataManager.Instance.currentStage * (Money)(1 + GameManager.achieveGoldIncrease);
        }

        // Text refresh, timescale restore and panel close run for every buffNum, including 6,
        // which grants nothing here.
        this.ResetText();

        Time.timeScale = this.tempTimescale;
        this.poroPanel.SetActive(false);
    }

    /// <summary>
    /// Only plays a click and asks AdsManager for reward ad 0; the panel stays open and time stays
    /// paused, and the larger reward is applied in SuccessToPoroBuffByAds.
    /// </summary>
    public void SelectPoroButtonByAds()
    {
        SoundManager.Instance.ClickSound();
        AdsManager.Instance.ShowRewardAds(0);
    }

    /// <summary>
    /// Applies the ad version of the rolled reward: 600-second base buffs, ten or thirty times gold
    /// with the goldWeight power, five crabs, three runes, five orbs, or for buffNum 6 the stone
    /// rush. Like SelectPoroButton, it adds a bonus only when its flag is false, then refreshes
    /// text, restores tempTimescale and closes the panel.
    /// </summary>
    public void SuccessToPoroBuffByAds()
    {
        if (this.buffNum == 0)
        {
            DataManager.Instance.AD_buffTime += this.buffTimeByAds * (1 + GameManager.increaseBuffTime);
            
            if (!this.AD_BuffActivate)
            {
                this.buffBG.SetActive(true);
                this.ADImage.SetActive(true);
                this.currentADBuffAmount = this.buffADAPAmount * this.ReturnValueStageByHundred(DataManager.Instance.currentStage);
                GameManager.multipleAD += this.currentADBuffAmount;
                this.AD_BuffActivate = true;
            }
        }
        else if (this.buffNum == 1)
        {
            DataManager.Instance.AP_buffTime += this.buffTimeByAds * (1 + GameManager.increaseBuffTime);

            if (!this.AP_BuffActivate)
            {
                this.buffBG.SetActive(true);
                this.APImage.SetActive(true);
                this.currentAPBuffAmount = this.buffADAPAmount * this.ReturnValueStageByHundred(DataManager.Instance.currentStage);
                GameManager.multipleAP += this.currentAPBuffAmount;
                this.AP_BuffActivate = true;
            }
        }
        else if (this.buffNum == 2)
        {
            DataManager.Instance.defence_buffTime += this.buffTimeByAds * (1 + GameManager.increaseBuffTime);

            if (!this.defence_BuffActivate)
            {
                this.buffBG.SetActive(true);
                this.defenceImage.SetActive(true);
                GameManager.defencePoint += this.buffDefencelAmount;
                this.defence_BuffActivate = true;
            }
        }
        else if (this.buffNum == 3)
        {
            DataManager.Instance.critical_buffTime += this.buffTimeByAds * (1 + GameManager.increaseBuffTime);

            if (!this.critical_BuffActivate)
            {
                this.buffBG.SetActive(true);
                this.criticalImage.SetActive(true);
                GameManager.criticalProbability += this.buffCriticalAmount;
                this.critical_BuffActivate = true;
            }
        }
        else if (this.buffNum == 4)
        {
            SoundManager.Instance.SuccessSound();
            // Same formula as the ad text in PoroBuffSetting, evaluated again with the current
            // stage.
            DataManager.Instance.currentGold += 10 * this.buffGold * (Money)DataManager.Instance.currentStage * (Money)(1 + GameManager.achieveGoldIncrease) * ReplacePow(this.goldWeight, DataManager.Instance.currentStage-1);
        }
        else if (this.buffNum == 5)
        {
            // Each of the five crabs gets its own random spawn point, so several may share one.
            for (int i = 0; i < 5; i++)
                Instantiate(this.stoneCrab, this.spawnPos[Random.Range(0, this.spawnPos.Length)].position, Quaternion.identity);
        }
        else if (this.buffNum == 6)
        {
            SoundManager.Instance.SuccessSound();
            // MalphiteOn sets tempTimescale to 10 before the restore at the end of this method, so
            // closing the panel keeps the game at 10x rather than returning to the speed saved by
            // ActivePoroPanel.
            this.MalphiteOn();
        }
        else if (this.buffNum == 7)
        {
            DataManager.Instance.soraka_buffTime += this.buffTimeByAds * (1 + GameManager.increaseBuffTime);

            if (!this.soraka_BuffActivate)
            {
                this.buffBG.SetActive(true);
                this.ADImage.SetActive(true);
                this.APImage.SetActive(true);
                this.defenceImage.SetActive(true);
                this.criticalImage.SetActive(true);
                this.currentSorakaBuffAmount = this.buffADAPAmount * this.ReturnValueStageByHundred(DataManager.Instance.currentStage);
                GameManager.multipleAD += this.currentSorakaBuffAmount;
                GameManager.multipleAP += this.currentSorakaBuffAmount;
                GameManager.defencePoint += this.buffDefencelAmount;
                GameManager.criticalProbability += this.buffCriticalAmount;
                this.soraka_BuffActivate = true;
            }
        }
        else if (this.buffNum == 8)
        {
            SoundManager.Instance.SuccessSound();
            DataManager.Instance.currentRune += 3;
        }
        else if (this.buffNum == 9)
        {
            SoundManager.Instance.SuccessSound();
            DataManager.Instance.currentOrb += 5;
        }
        else if (this.buffNum == 10)
        {
            SoundManager.Instance.SuccessSound();
            DataManager.Instance.currentGold += 30 * this.buffGold * (Money)DataManager.Instance.currentStage * (Money)(1 + GameManager.achieveGoldIncrease) * ReplacePow(this.goldWeight, DataManager.Instance.currentStage-1);
        }

        this.ResetText();

        Time.timeScale = this.tempTimescale;
        this.poroPanel.SetActive(false);
    }

    /// <summary>
    /// Called once a second by InvokeRepeating. For each of the five buffs it takes one second off
    /// the stored time; once that time is zero or below while the bonus is applied, it clamps the
    /// time to 0, subtracts the bonus, clears the flag and calls CheckAllBuffEnd. Decrement and
    /// expiry happen in the same call, so a buff with 1 second left ends on this tick, and a
    /// fractional 0.5 goes to -0.5 and is clamped.
    /// </summary>
    private void ReduceBuffTime()
    {
        // Buff time is frozen while the stone rush runs, so the fast-forward does not use it up.
        if (PoroManager.malphiteOn)
            return;

        if (DataManager.Instance.AD_buffTime > 0)
        {
            DataManager.Instance.AD_buffTime -= 1;
        }
        if (DataManager.Instance.AD_buffTime <= 0 && this.AD_BuffActivate)
        {
            DataManager.Instance.AD_buffTime = 0;
            GameManager.multipleAD -= this.currentADBuffAmount;
            this.AD_BuffActivate = false;
            // The Soraka buff shares the AD icon, so the icon stays visible while Soraka is still
            // running.
            if (!this.soraka_BuffActivate)
            {
                this.ADImage.SetActive(false);
            }
            this.CheckAllBuffEnd();
        }
        if (DataManager.Instance.AP_buffTime > 0)
        {
            DataManager.Instance.AP_buffTime -= 1;
        }
        if (DataManager.Instance.AP_buffTime <= 0 && this.AP_BuffActivate)
        {
            DataManager.Instance.AP_buffTime = 0;
            GameManager.multipleAP -= this.currentAPBuffAmount;
            this.AP_BuffActivate = false;
            if (!this.soraka_BuffActivate)
            {
                this.APImage.SetActive(false);
            }
            this.CheckAllBuffEnd();
        }
        if (DataManager.Instance.defence_buffTime > 0)
        {
            DataManager.Instance.defence_buffTime -= 1;
        }
        if (DataManager.Instance.defence_buffTime <= 0 && defence_BuffActivate)
        {
            DataManager.Instance.defence_buffTime = 0;
            GameManager.defencePoint -= this.buffDefencelAmount;
            this.defence_BuffActivate = false;
            if (!this.soraka_BuffActivate)
            {
                this.defenceImage.SetActive(false);
            }
            this.CheckAllBuffEnd();
        }
        if (DataManager.Instance.critical_buffTime > 0)
        {
            DataManager.Instance.critical_buffTime -= 1;
        }
        if (DataManager.Instance.critical_buffTime <= 0 && this.critical_BuffActivate)
        {
            DataManager.Instance.critical_buffTime = 0;
            GameManager.criticalProbability -= this.buffCriticalAmount;
            this.critical_BuffActivate = false;
            if (!this.soraka_BuffActivate)
            {
                this.criticalImage.SetActive(false);
            }
            this.CheckAllBuffEnd();
        }

        if (DataManager.Instance.soraka_buffTime > 0)
        {
            DataManager.Instance.soraka_buffTime -= 1;
        }
        // On Soraka expiry all four of its bonuses are removed, and each icon is hidden only if
        // the matching single buff is not also running.
        if (DataManager.Instance.soraka_buffTime <= 0 && this.soraka_BuffActivate)
        {
            DataManager.Instance.soraka_buffTime = 0;
            GameManager.multipleAD -= this.currentSorakaBuffAmount;
            GameManager.multipleAP -= this.currentSorakaBuffAmount;
            GameManager.defencePoint -= this.buffDefencelAmount;
            GameManager.criticalProbability -= this.buffCriticalAmount;
            this.soraka_BuffActivate = false;
            if (!this.AD_BuffActivate)
            {
                this.ADImage.SetActive(false);
            }
            if (!this.AP_BuffActivate)
            {
                this.APImage.SetActive(false);
            }
            if (!this.defence_BuffActivate)
            {
                this.defenceImage.SetActive(false);
            }
            if (!this.critical_BuffActivate)
            {
                this.criticalImage.SetActive(false);
            }
            this.CheckAllBuffEnd();
        }
    }

    /// <summary>
    /// Maps a stage to a 1-based tier of 50 stages using integer division: stages 1 and 50 give (0
    /// or 49) / 50 + 1 = 1, stage 51 gives 50 / 50 + 1 = 2, stage 120 gives 119 / 50 + 1 = 3. Stage
    /// 0 gives -1 / 50, which truncates to 0, so it still gives tier 1.
    /// </summary>
    private int ReturnValueStageByHundred(int stageLevel)
    {
        stageLevel = (stageLevel - 1) / 50;
        stageLevel += 1;
        return stageLevel;
    }

    /// <summary>
    /// Hides the shared buff background only when none of the five flags is set, then refreshes the
    /// stat text; it runs after each expiry, so one tick that ends several buffs refreshes the text
    /// several times.
    /// </summary>
    private void CheckAllBuffEnd()
    {
        if (!this.AD_BuffActivate &&
            !this.AP_BuffActivate &&
            !this.defence_BuffActivate &&
            !this.critical_BuffActivate &&
            !this.soraka_BuffActivate)
        {
            this.buffBG.SetActive(false);
        }

        this.ResetText();
    }

    /// <summary>
    /// Starts the ad-only stone rush. It locks the skill animator through its Lock parameter, sets
    /// the static malphiteOn flag and destroys every object tagged Poro. It then runs the game at
    /// 10x and saves that speed as tempTimescale, shows the rush visuals and starts MalphiteRush to
    /// end it.
    /// </summary>
    private void MalphiteOn()
    {
        this.skillAnimator.SetBool("Lock", true);
        PoroManager.malphiteOn = true;
        GameObject[] porosGO = GameObject.FindGameObjectsWithTag("Poro");
        if (porosGO != null)
        {
            for (int i = 0; i < porosGO.Length; i++)
                Destroy(porosGO[i]);
        }
        Time.timeScale = 10f;
        this.tempTimescale = Time.timeScale;

        this.malphiteOnAhriSprite.SetActive(true);
        this.windParticle.SetActive(true);
        this.StartCoroutine(this.MalphiteRush());
    }

    /// <summary>
    /// Waits 180 one-second steps of scaled time, about 18 real seconds at timeScale 10. Then it
    /// clears malphiteOn, sets speed to 2 if RewardManager.speedUpOn is set or to 1 otherwise,
    /// unlocks the animator and saves the new speed in tempTimescale so a later panel close keeps
    /// it.
    /// </summary>
    private IEnumerator MalphiteRush()
    {
        float timer = 180;
        while (timer > 0)
        {
            timer -= 1;
            // WaitForSeconds counts scaled time, so a faster timescale shortens this loop in real
            // time.
            yield return new WaitForSeconds(1);
        }

        PoroManager.malphiteOn = false;
        if(RewardManager.speedUpOn) Time.timeScale = 2f;
        else Time.timeScale = 1f;
        this.skillAnimator.SetBool("Lock", false);
        this.tempTimescale = Time.timeScale;
        this.windParticle.SetActive(false);

        this.malphiteOnAhriSprite.SetActive(false);
        this.malphiteGoAwaySprite.SetActive(true);
        // Saved so the sprite can be returned to its start after sliding, ready for the next rush.
        this.malphitePos = this.malphiteGoAwaySprite.transform.position;

        // Slides the sprite right at 15 units per scaled second for 5 scaled seconds, about 75
        // units in all; at speed 2 this takes about 2.5 real seconds.
        timer = 5f;
        while (timer > 0)
        {
            timer -= Time.deltaTime;
            this.malphiteGoAwaySprite.transform.Translate(Vector3.right * Time.deltaTime * 15f);
            yield return null;
        }

        this.malphiteGoAwaySprite.SetActive(false);
        // Resetting the position after hiding leaves the sprite in its start place for the next
        // rush.
        this.malphiteGoAwaySprite.transform.position = this.malphitePos;
    }
}
