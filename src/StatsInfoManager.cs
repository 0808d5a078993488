/*
 * Runs the stat upgrade panel for seven stats. Each stat has a saved level in
 * DataManager.Instance, a bonus that grows per level and a price paid from
 * DataManager.Instance.stats. On Start it works out each stat's total bonus from its level, adds
 * those totals to GameManager's static modifiers and fills in the panel texts. Each purchase
 * through UpgradeStats pays the price, adds only that level's step, raises the level, then
 * recomputes the totals and redraws the panel. Index i means the same stat in statsList, statsPro
 * and statsLevel.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatsInfoManager : MonoBehaviour
{
    private GameManager gameManager;
    private ItemInfoManager itemInfoManager;
    private MasteryInfoManager masteryInfoManager;
    
    /// <summary>
    /// Holds one row of panel texts per stat. SetStatsText skips any row whose level text is not
    /// assigned.
    /// </summary>
    [Header("Stats Connection")]
    public StatsList[] statsList = new StatsList[7];
    public Text topPossessStatsText;
    public Text topStatsExplanationText;

    /// <summary>
    /// Text fields for one panel row. Unity serializes this class so the rows can be wired in the
    /// Inspector.
    /// </summary>
    [System.Serializable]
    public class StatsList
    {
        public Text statsTitleText;
        public Text statsLevelText;
        public Text currentSumPointText;
        public Text upgradePointText;
        public Text buttonPurchaseText;
        public Text priceText;
    }

    /// <summary>
    /// Per-stat tuning. Going from level n to n+1 adds a step of statsBasicAbility +
    /// statsIncreaseAbility * n, and statsCurrentAbility caches the sum of the steps already
    /// bought.
    /// </summary>
    public StatsProperty[] statsPro = new StatsProperty[7];

    [System.Serializable]
    public class StatsProperty
    {
        /// <summary>
        /// korName is shown when language 1 is selected and engName otherwise.
        /// </summary>
        public string korName;
        public string engName;
        public float statsBasicAbility;
        public float statsIncreaseAbility;
        public int statsBasicPrice;
        public int maxLevel;
        /// <summary>
        /// This value is derived rather than tuned, and CalculateStatsAbility overwrites it from
        /// the saved level each time it runs.
        /// </summary>
        public float statsCurrentAbility;
    }

    private void Awake()
    {
        // All three objects are found by name and must exist in the scene, or Awake throws when it
        // calls GetComponent on a missing object.
        itemInfoManager = GameObject.Find("ItemInfoManager").GetComponent<ItemInfoManager>();
        masteryInfoManager = GameObject.Find("MasteryInfoManager").GetComponent<MasteryInfoManager>();
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    private void Start()
    {
        // The totals must be computed before InitPossessStats reads them. That method adds to
        // GameManager's statics rather than assigning them, so they must hold their base values
        // when it runs.
        CalculateStatsAbility();
        InitPossessStats();
        SetStatsText();
        SetTopStatsInfoText();
        SetStatsButtonText();
    }

    public void UpgradeStats(int statsNum)
    {
        // Stats 0 to 5 use the linear price and stat 6 uses the quadrupling price. Numbers above 6
        // do nothing.
        if (statsNum < 6)
        {
            // A purchase needs enough stat points and a level below maxLevel. If either check
            // fails, the error sound plays and nothing changes.
            if (DataManager.Instance.stats >= SetStatsPrice(statsPro[statsNum].statsBasicPrice, DataManager.Instance.statsLevel[statsNum]) && DataManager.Instance.statsLevel[statsNum] < statsPro[statsNum].maxLevel)
            {
                SoundManager.Instance.BuySound();
                DataManager.Instance.stats -= SetStatsPrice(statsPro[statsNum].statsBasicPrice, DataManager.Instance.statsLevel[statsNum]);

                // Each branch adds the step for the current level before the level is raised,
                // which equals the difference between the totals at levels n+1 and n. For example,
                // basic 0.05 and increase 0.01 at level 3 add 0.08, taking the total from 0.18 to
                // 0.26.
                if(statsNum == 0)
                {
                    GameManager.multipleAD += (statsPro[statsNum].statsBasicAbility + statsPro[statsNum].statsIncreaseAbility * DataManager.Instance.statsLevel[statsNum]);
                }
                else if(statsNum == 1)
                {
                    GameManager.multipleAP += (statsPro[statsNum].statsBasicAbility + statsPro[statsNum].statsIncreaseAbility * DataManager.Instance.statsLevel[statsNum]);
                }
                else if(statsNum == 2)
                {
                    GameManager.multipleHP += (statsPro[statsNum].statsBasicAbility + statsPro[statsNum].statsIncreaseAbility * DataManager.Instance.statsLevel[statsNum]);
                }
                else if (statsNum == 3)
                {
                    GameManager.achieveGoldIncrease += (statsPro[statsNum].statsBasicAbility + statsPro[statsNum].statsIncreaseAbility * DataManager.Instance.statsLevel[statsNum]);
                }
                else if (statsNum == 4)
                {
                    // MP is an int, so this adds the change in the truncated whole sum, as
                    // InitPossessStats truncates it once on load.
                    GameManager.MP += (int)(statsPro[statsNum].statsCurrentAbility + (statsPro[statsNum].statsBasicAbility + statsPro[statsNum].statsIncreaseAbility * DataManager.Instance.statsLevel[statsNum])) - (int)statsPro[statsNum].statsCurrentAbility;
                }
                else if (statsNum == 5)
                {
                    GameManager.manaRegeneration += (statsPro[statsNum].statsBasicAbility + statsPro[statsNum].statsIncreaseAbility * DataManager.Instance.statsLevel[statsNum]);
                }
                else if (statsNum == 6)
                {
                    GameManager.getStatsAmount += (int)(statsPro[statsNum].statsBasicAbility + statsPro[statsNum].statsIncreaseAbility * DataManager.Instance.statsLevel[statsNum]);
                }

                // The level rises only after the modifier is updated, because the step above is
                // read from the old level. The totals and texts are then rebuilt from the new
                // level.
                DataManager.Instance.statsLevel[statsNum]++;
                CalculateStatsAbility();
                SetStatsText();
            }
            else
            {
                SoundManager.Instance.ErrorSound();
            }
        }
        else if(statsNum == 6)
        {
            // Stat 6 is checked against, and paid at, the quadrupling price.
            if (DataManager.Instance.stats >= SetStatsSpecialPrice(statsPro[statsNum].statsBasicPrice, DataManager.Instance.statsLevel[statsNum]) && DataManager.Instance.statsLevel[statsNum] < statsPro[statsNum].maxLevel)
            {
                SoundManager.Instance.BuySound();
                DataManager.Instance.stats -= SetStatsSpecialPrice(statsPro[statsNum].statsBasicPrice, DataManager.Instance.statsLevel[statsNum]);

                // getStatsAmount is an int, so this adds the change in the truncated total, the
                // same truncation InitPossessStats applies. For example, a total of 2.5 with a
                // step of 1.5 becomes 4, adding 4 - 2 = 2.
                GameManager.getStatsAmount += (int)(statsPro[statsNum].statsCurrentAbility + (statsPro[statsNum].statsBasicAbility + statsPro[statsNum].statsIncreaseAbility * DataManager.Instance.statsLevel[statsNum])) - (int)statsPro[statsNum].statsCurrentAbility;

                DataManager.Instance.statsLevel[statsNum]++;
                CalculateStatsAbility();
                SetStatsText();
            }
            else
            {
                SoundManager.Instance.ErrorSound();
            }
        }
    }

    /// <summary>
    /// Rebuilds every stat's statsCurrentAbility from its saved level, so statsLevel must have an
    /// entry for every index of statsPro.
    /// </summary>
    private void CalculateStatsAbility()
    {
        for(int i = 0; i < statsPro.Length; i++)
        {
            statsPro[i].statsCurrentAbility = AdditionalStats(statsPro[i].statsBasicAbility, statsPro[i].statsIncreaseAbility, DataManager.Instance.statsLevel[i]);
        }
    }

    /// <summary>
    /// Sums the steps for levels 0 to level - 1. For example, basic 0.05 and increase 0.01 at level
    /// 3 give 0.05 + 0.06 + 0.07 = 0.18, and level 0 or below gives 0.
    /// </summary>
    private float AdditionalStats(float basicAmount, float increaseAmount, int level)
    {
        float sumOfAmount = 0f;

        if (level == 0) return sumOfAmount;

        for(int i = 0; i < level; i++)
        {
            sumOfAmount += basicAmount + increaseAmount * i;
        }

        return sumOfAmount;
    }

    /// <summary>
    /// Applies the totals for levels already owned. Mana and bonus stats are truncated to whole
    /// numbers, so a mana total of 7.6 adds 7.
    /// </summary>
    private void InitPossessStats()
    {
        GameManager.multipleAD += statsPro[0].statsCurrentAbility;
        GameManager.multipleAP += statsPro[1].statsCurrentAbility;
        GameManager.multipleHP += statsPro[2].statsCurrentAbility;
        GameManager.achieveGoldIncrease += statsPro[3].statsCurrentAbility;
        GameManager.MP += (int)statsPro[4].statsCurrentAbility;
        GameManager.manaRegeneration += statsPro[5].statsCurrentAbility;
        GameManager.getStatsAmount += (int)statsPro[6].statsCurrentAbility;
    }

    public void SetStatsText()
    {
        for(int i = 0; i < statsList.Length; i++)
        {
            // Rows without a level text are skipped entirely, so their other texts are left as
            // they are.
            if (statsList[i].statsLevelText == null) continue;

            statsList[i].statsLevelText.text = "Lv. " + DataManager.Instance.statsLevel[i];

            // At maxLevel the price reads MAX. Below it, stats 0 to 5 show basicPrice * (level +
            // 1) and stat 6 shows basicPrice * 4^level.
            if(DataManager.Instance.statsLevel[i] >= statsPro[i].maxLevel)
            {
                statsList[i].priceText.text = "MAX";
            }
            else if(i < 6)
            {
                statsList[i].priceText.text = "" + SetStatsPrice(statsPro[i].statsBasicPrice, DataManager.Instance.statsLevel[i]);
            }
            else
            {
                statsList[i].priceText.text = "" + SetStatsSpecialPrice(statsPro[i].statsBasicPrice, DataManager.Instance.statsLevel[i]);
            }

            // Language 1 selects the Korean texts, and every other value falls back to English.
            if (SaveAndLoad.languageNum == 1)
            {
                statsList[i].statsTitleText.text = "" + statsPro[i].korName;
                
                if(i == 0)
                {
                    // Percent stats show the fraction times 100, with at most two decimals and no
                    // trailing zeros, so 0.18 reads 18 and 0.125 reads 12.5.
                    statsList[i].currentSumPointText.text = "<color=#ffff00ff>+" + (statsPro[i].statsCurrentAbility * 100f).ToString("0.##") + "%</color> 전체 공격력";
                    // The next-upgrade figure is the same step that UpgradeStats adds at the
                    // current level.
                    statsList[i].upgradePointText.text = "<color=#ffff00ff>스텟 강화시: +" + ((statsPro[i].statsBasicAbility + statsPro[i].statsIncreaseAbility * DataManager.Instance.statsLevel[i]) * 100f).ToString("0.##") + "%</color> 전체 공격력";
                }
                else if (i == 1)
                {
                    statsList[i].currentSumPointText.text = "<color=#ffff00ff>+" + (statsPro[i].statsCurrentAbility * 100f).ToString("0.##") + "%</color> 전체 주문력";
                    statsList[i].upgradePointText.text = "<color=#ffff00ff>스텟 강화시: +" + ((statsPro[i].statsBasicAbility + statsPro[i].statsIncreaseAbility * DataManager.Instance.statsLevel[i]) * 100f).ToString("0.##") + "%</color> 전체 주문력";
                }
                else if (i == 2)
                {
                    statsList[i].currentSumPointText.text = "<color=#ffff00ff>+" + (statsPro[i].statsCurrentAbility * 100f).ToString("0.##") + "%</color> 전체 체력";
                    statsList[i].upgradePointText.text = "<color=#ffff00ff>스텟 강화시: +" + ((statsPro[i].statsBasicAbility + statsPro[i].statsIncreaseAbility * DataManager.Instance.statsLevel[i]) * 100f).ToString("0.##") + "%</color> 전체 체력";
                }
                else if (i == 3)
                {
                    statsList[i].currentSumPointText.text = "<color=#ffff00ff>+" + (statsPro[i].statsCurrentAbility * 100f).ToString("0.##") + "%</color> 골드 수급";
                    statsList[i].upgradePointText.text = "<color=#ffff00ff>스텟 강화시: +" + ((statsPro[i].statsBasicAbility + statsPro[i].statsIncreaseAbility * DataManager.Instance.statsLevel[i]) * 100f).ToString("0.##") + "%</color> 골드 수급";
                }
                else if (i == 4)
                {
                    // Mana and bonus stats are plain amounts, so they skip the times-100 percent
                    // formatting.
                    statsList[i].currentSumPointText.text = "<color=#ffff00ff>+" + (statsPro[i].statsCurrentAbility).ToString("0.##") + "</color> 전체 마나";
                    statsList[i].upgradePointText.text = "<color=#ffff00ff>스텟 강화시: +" + ((statsPro[i].statsBasicAbility + statsPro[i].statsIncreaseAbility * DataManager.Instance.statsLevel[i])).ToString("0.##") + "</color> 전체 마나";
                }
                else if (i == 5)
                {
                    statsList[i].currentSumPointText.text = "<color=#ffff00ff>+" + (statsPro[i].statsCurrentAbility * 100f).ToString("0.##") + "%</color> 마나 회복량";
                    statsList[i].upgradePointText.text = "<color=#ffff00ff>스텟 강화시: +" + ((statsPro[i].statsBasicAbility + statsPro[i].statsIncreaseAbility * DataManager.Instance.statsLevel[i]) * 100f).ToString("0.##") + "%</color> 마나 회복량";
                }
                else if(i == 6)
                {
                    statsList[i].currentSumPointText.text = "챔피언 처치 시 추가 스텟<color=#ffff00ff>+" + (statsPro[i].statsCurrentAbility).ToString("0.##") + "</color>";
                    statsList[i].upgradePointText.text = "<color=#ffff00ff>스텟 강화시: +" + ((statsPro[i].statsBasicAbility + statsPro[i].statsIncreaseAbility * DataManager.Instance.statsLevel[i])).ToString("0.##") + "</color> 추가 스텟";
                }
            }
            else
            {
                statsList[i].statsTitleText.text = "" + statsPro[i].engName;

                if (i == 0)
                {
                    statsList[i].currentSumPointText.text = "<color=#ffff00ff>+" + (statsPro[i].statsCurrentAbility * 100f).ToString("0.##") + "%</color> All Attack Damage";
                    statsList[i].upgradePointText.text = "<color=#ffff00ff>Next: +" + ((statsPro[i].statsBasicAbility + statsPro[i].statsIncreaseAbility * DataManager.Instance.statsLevel[i]) * 100f).ToString("0.##") + "%</color> All Attack Damage";
                }
                else if (i == 1)
                {
                    statsList[i].currentSumPointText.text = "<color=#ffff00ff>+" + (statsPro[i].statsCurrentAbility * 100f).ToString("0.##") + "%</color> All Ability Power";
                    statsList[i].upgradePointText.text = "<color=#ffff00ff>Next: +" + ((statsPro[i].statsBasicAbility + statsPro[i].statsIncreaseAbility * DataManager.Instance.statsLevel[i]) * 100f).ToString("0.##") + "%</color> All Ability Power";
                }
                else if (i == 2)
                {
                    statsList[i].currentSumPointText.text = "<color=#ffff00ff>+" + (statsPro[i].statsCurrentAbility * 100f).ToString("0.##") + "%</color> All Health";
                    statsList[i].upgradePointText.text = "<color=#ffff00ff>Next: +" + ((statsPro[i].statsBasicAbility + statsPro[i].statsIncreaseAbility * DataManager.Instance.statsLevel[i]) * 100f).ToString("0.##") + "%</color> All Health";
                }
                else if (i == 3)
                {
                    statsList[i].currentSumPointText.text = "<color=#ffff00ff>+" + (statsPro[i].statsCurrentAbility * 100f).ToString("0.##") + "%</color> Gold Drop";
                    statsList[i].upgradePointText.text = "<color=#ffff00ff>Next: +" + ((statsPro[i].statsBasicAbility + statsPro[i].statsIncreaseAbility * DataManager.Instance.statsLevel[i]) * 100f).ToString("0.##") + "%</color> Gold Drop";
                }
                else if (i == 4)
                {
                    statsList[i].currentSumPointText.text = "<color=#ffff00ff>+" + (statsPro[i].statsCurrentAbility).ToString("0.##") + "</color> Mana";
                    statsList[i].upgradePointText.text = "<color=#ffff00ff>Next: +" + ((statsPro[i].statsBasicAbility + statsPro[i].statsIncreaseAbility * DataManager.Instance.statsLevel[i])).ToString("0.##") + "</color> Mana";
                }
                else if (i == 5)
                {
                    statsList[i].currentSumPointText.text = "<color=#ffff00ff>+" + (statsPro[i].statsCurrentAbility * 100f).ToString("0.##") + "%</color> Mana Regeneration";
                    statsList[i].upgradePointText.text = "<color=#ffff00ff>Next: +" + ((statsPro[i].statsBasicAbility + statsPro[i].statsIncreaseAbility * DataManager.Instance.statsLevel[i]) * 100f).ToString("0.##") + "%</color> Mana Regeneration";
                }
                else if (i == 6)
                {
                    statsList[i].currentSumPointText.text = "Stats earned from Boss <color=#ffff00ff>+" + (statsPro[i].statsCurrentAbility).ToString("0.##") + "</color>";
                    statsList[i].upgradePointText.text = "<color=#ffff00ff>Next: +" + ((statsPro[i].statsBasicAbility + statsPro[i].statsIncreaseAbility * DataManager.Instance.statsLevel[i])).ToString("0.##") + "</color> Additional Stats";
                }
            }
        }

        // Every successful purchase ends in this method. The header point count is refreshed, and
        // ResetManaBar, ShowTextItemTopAbility and Mastery_ShowTextTopAbility are called after
        // each upgrade as well as on Start.
        SetTopStatsInfoText();
        gameManager.ResetManaBar();
        itemInfoManager.ShowTextItemTopAbility();
        masteryInfoManager.Mastery_ShowTextTopAbility();
    }

    /// <summary>
    /// Labels each row's upgrade button in the chosen language. It runs once, from Start.
    /// </summary>
    private void SetStatsButtonText()
    {
        if(SaveAndLoad.languageNum == 1)
        {
            for(int i =0; i < statsList.Length; i++)
            {
                statsList[i].buttonPurchaseText.text = "강화";
            }
        }
        else
        {
            for (int i = 0; i < statsList.Length; i++)
            {
                statsList[i].buttonPurchaseText.text = "Upgrade";
            }
        }
    }

    /// <summary>
    /// The linear price grows by basicPrice per level, so basic 10 at level 2 costs 10 * 3 = 30.
    /// </summary>
    private int SetStatsPrice(int basicPrice, int level)
    {
        return basicPrice * (level + 1);

    }

    /// <summary>
    /// The price quadruples per level and is truncated to an int, so basic 5 at level 3 costs 5 *
    /// 64 = 320.
    /// </summary>
    private int SetStatsSpecialPrice(int basicPrice, int level)
    {
        return (int)(basicPrice * Mathf.Pow(4f, level));
    }

    /// <summary>
    /// Shows the unspent stat points from DataManager and a hint in the chosen language.
    /// </summary>
    private void SetTopStatsInfoText()
    {
        topPossessStatsText.text = "" + DataManager.Instance.stats;
        if(SaveAndLoad.languageNum == 1)
        {
            topStatsExplanationText.text = "보스 처치 시, 스탯 획득";
        }
        else
        {
            topStatsExplanationText.text = "Kill Boss to earn stats";
        }
    }
}
