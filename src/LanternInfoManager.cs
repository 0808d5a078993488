/*
 * Runs an idle gold-producing lantern. It derives production, efficiency and capacity from saved
 * upgrade levels and stage progress, adds gold into a stored amount held in DataManager every
 * second and for time spent away, and lets the player collect that gold or buy upgrades. The
 * stored amount is capped at the effective capacity, lanternSize * (lanternSizeUpByOrb + 1), after
 * each addition. Start must compute the soul values before the abilities, and the abilities before
 * any accrual, because later steps read the fields that earlier steps set. Purchases change the
 * running stats in place and then refresh prices and every text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Lanvabex;

public class LanternInfoManager : MonoBehaviour
{
    [System.Serializable]
    public class LanternProperty
    {
        public string korName;
        public string engName;
        public int maxLevel;
        public Money basicAbility;
        public Money increaseAbility;
        public Money basicPrice;
        public Money increasePrice;
        public Money currentPrice;
    }
    /// <summary>
    /// Indexed by upgrade slot: 0 raises production, 1 is efficiency driven by souls, 2 multiplies
    /// capacity, and 3 and 4 are orb-bought efficiency and capacity bonuses. SetLanternPrice never
    /// sets a price for slot 1.
    /// </summary>
    public LanternProperty[] lanternPro = new LanternProperty[5];

    [System.Serializable]
    public class LanternList
    {
        public Text lanternLevelText;
        public Text lanternTitleText;
        public Text lanternAbilityText;
        public Text upgradePriceText;
        public Text buttonPurchaseText;
    }
    /// <summary>
    /// Parallel to lanternPro by index; each entry holds the UI texts for one upgrade slot.
    /// </summary>
    public LanternList[] lanternList = new LanternList[5];

    /// <summary>
    /// Running totals built by InitLanternAbility and changed by purchases. Efficiency is a
    /// fraction added to 1, so 0.25 means +25%.
    /// </summary>
    public Money lanternProduce;
    public Money lanternEfficiency;
    public Money lanternSize;
    /// <summary>
    /// Fractional capacity bonus; the effective capacity everywhere is lanternSize *
    /// (lanternSizeUpByOrb + 1).
    /// </summary>
    public Money lanternSizeUpByOrb;
    /// <summary>
    /// One soul per three stages cleared. It multiplies every accrual, so a value of 0 stops
    /// production.
    /// </summary>
    public int soulNum;
    /// <summary>
    /// Number of souls needed per slot-1 level. It is used as a divisor and a modulus, so it must
    /// not be zero.
    /// </summary>
    public int soulAdditionalBonusRate;
    int soulAdditionalBonusAmount;
    public Text soulAmountText;
    public RectTransform lanternGoldImage;
    public Text lantern_leftText;
    public Text lantern_rightText;
    public Text collectGoldText;
    public Text collectButtonText;

    /// <summary>
    /// Per-level multipliers for slot 2: capacity grows by lanternSizeUpRatio and its price by
    /// lanternSizeUpPriceRatio.
    /// </summary>
    public float lanternSizeUpRatio = 5f;
    public float lanternSizeUpPriceRatio = 10f;

    GameManager gameManager;

    /// <summary>
    /// Static, so the offline accrual in InitGetGoldByLantern runs only once per program run, even
    /// if this component is created again.
    /// </summary>
    static bool initGetGoldByLantern = false;

    private void Awake()
    {
        // Requires a scene object named exactly "GameManager" that carries a GameManager
        // component.
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    void Start()
    {
        InitCalculateAdditionalSoulBonus();
        CalculateSoulNum();
        InitLanternAbility();
        SetLanternPrice();
        // Offline gain is added before the coroutine starts, so the first tick adds on top of an
        // amount that is already clamped.
        InitGetGoldByLantern();
        StartCoroutine(StackLanternMoney());

        SetLanternTopText();
        ResetLanternTopChangableText();
        ResetLanternUpgradeText();
    }

    void SetLanternTopText()
    {
        // languageNum 1 selects Korean; any other value falls back to English.
        if (SaveAndLoad.languageNum == 1)
        {
            lantern_leftText.text = "◆ 골드 생산량\n" + "◆ 랜턴 효율\n\n" + "◆ 랜턴 용량";
            collectButtonText.text = "수거하기";
            for (int i = 0;i < lanternList.Length; i++)
            {
                // Slots 0–2 get a plain upgrade label and slots 3–4 a permanent one. Entries
                // without a title text are skipped.
                if (lanternList[i].lanternTitleText != null && i < 3)
                {
                    lanternList[i].lanternTitleText.text = "" + lanternPro[i].korName;
                    lanternList[i].buttonPurchaseText.text = "강화";
                }
                else if (lanternList[i].lanternTitleText != null && i >= 3)
                {
                    lanternList[i].lanternTitleText.text = "" + lanternPro[i].korName;
                    lanternList[i].buttonPurchaseText.text = "영구 강화";
                }
            }
        }
        else
        {
            lantern_leftText.text = "◆ Gold Production\n" + "◆ Lantern Efficiency\n\n" + "◆ Lantern Capacitiy";
            collectButtonText.text = "Collect Gold";
            for (int i = 0; i < lanternList.Length; i++)
            {
                if (lanternList[i].lanternTitleText != null && i < 3)
                {
                    lanternList[i].lanternTitleText.text = "" + lanternPro[i].engName;
                    lanternList[i].buttonPurchaseText.text = "Upgrade";
                }
                else if (lanternList[i].lanternTitleText != null && i >= 3)
                {
                    lanternList[i].lanternTitleText.text = "" + lanternPro[i].engName;
                    lanternList[i].buttonPurchaseText.text = "Permanent upgrade";
                }
            }
        }
    }

    void ResetLanternUpgradeText()
    {
        if(SaveAndLoad.languageNum == 1)
        {
            for (int i = 0; i < lanternList.Length; i++)
            {
                // Slot 1 is not bought. It shows its soul-derived level and progress toward the
                // next level. For example, with a rate of 5 and 13 souls, the level is 2 and the
                // label reads 3/5.
                if (i != 1)
                {
                    lanternList[i].lanternLevelText.text = "Lv. " + DataManager.Instance.lanternLevel[i];
                    lanternList[i].upgradePriceText.text = "" + lanternPro[i].currentPrice.ToString();
                }
                else if (i == 1)
                {
                    lanternList[i].lanternLevelText.text = "Lv. " + soulAdditionalBonusAmount;
                    lanternList[i].upgradePriceText.text = "영혼 " + soulNum % soulAdditionalBonusRate + "/" + soulAdditionalBonusRate;
                }
            }

            // Totals for slots 0, 1, 3 and 4 are recomputed from levels rather than read from the
            // running fields. Slot 2 shows the running effective capacity.
            lanternList[0].lanternAbilityText.text = "골드 생산량이 <color=#E5CC00FF>" + lanternPro[0].increaseAbility.ToString() + "</color> 증가합니다.\n" + "골드 생산량: <color=#E5CC00FF>" + (lanternPro[0].basicAbility + lanternPro[0].increaseAbility * DataManager.Instance.lanternLevel[0]).ToString() + "</color>";
            // Efficiency values are fractions, multiplied by 100 here for display as a percentage.
            lanternList[1].lanternAbilityText.text = "랜턴 효율이 <color=#E5CC00FF>" + (lanternPro[1].increaseAbility * 100).ToString("0.#") + "%</color> 증가합니다.\n" + "랜턴 효율: <color=#E5CC00FF>" + ((lanternPro[1].basicAbility + lanternPro[1].increaseAbility * soulAdditionalBonusAmount) * 100).ToString("0.##") + "%</color> 증가";
            lanternList[2].lanternAbilityText.text = "랜턴 용량이 <color=#E5CC00FF>" + lanternSizeUpRatio.ToString("0") + "배</color> 증가합니다.\n" + "랜턴 용량: <color=#E5CC00FF>" + (lanternSize * (lanternSizeUpByOrb + 1)).ToString() + "</color>";
            lanternList[3].lanternAbilityText.text = "랜턴 효율이 <color=#E5CC00FF>" + (lanternPro[3].increaseAbility * 100).ToString("0.#") + "%</color> 증가합니다.\n" + "랜턴 효율: <color=#E5CC00FF>" + ((lanternPro[3].basicAbility + lanternPro[3].increaseAbility * DataManager.Instance.lanternLevel[3]) * 100).ToString("0.##") + "%</color> 증가";
            lanternList[4].lanternAbilityText.text = "랜턴 용량이 <color=#E5CC00FF>" + (lanternPro[4].increaseAbility * 100).ToString("0.#") + "%</color> 증가합니다.\n" + "랜턴 용량: <color=#E5CC00FF>" + ((lanternPro[4].basicAbility + lanternPro[4].increaseAbility * DataManager.Instance.lanternLevel[4]) * 100).ToString("0") + "%</color> 증가";
        }
        else
        {
            for(int i = 0; i < lanternList.Length; i++)
            {
                if (i != 1)
                {
                    lanternList[i].lanternLevelText.text = "Lv. " + DataManager.Instance.lanternLevel[i];
                    lanternList[i].upgradePriceText.text = "" + lanternPro[i].currentPrice.ToString();
                }
                else if (i == 1)
                {
                    lanternList[i].lanternLevelText.text = "Lv. " + soulAdditionalBonusAmount;
                    lanternList[i].upgradePriceText.text = "Soul " + soulNum % soulAdditionalBonusRate + "/" + soulAdditionalBonusRate;
                }
            }

            lanternList[0].lanternAbilityText.text = "Gold production <color=#E5CC00FF>" + lanternPro[0].increaseAbility.ToString() + "</color>\n" + "Total gold production: <color=#E5CC00FF>" + (lanternPro[0].basicAbility + lanternPro[0].increaseAbility * DataManager.Instance.lanternLevel[0]).ToString() + "</color>";
            lanternList[1].lanternAbilityText.text = "Lantern efficiency <color=#E5CC00FF>" + (lanternPro[1].increaseAbility * 100).ToString("0.#") + "%" + "</color>\n" + "Total lantern efficiency: <color=#E5CC00FF>" + ((lanternPro[1].basicAbility + lanternPro[1].increaseAbility * soulAdditionalBonusAmount) * 100).ToString("0.##") + "%" + "</color>";
            lanternList[2].lanternAbilityText.text = "Lantern capacity <color=#E5CC00FF>" + lanternSizeUpRatio.ToString("0") + "</color> multiply\n" + "Total lantern capacity: <color=#E5CC00FF>" + (lanternSize * (lanternSizeUpByOrb + 1)).ToString() + "</color>";
            lanternList[3].lanternAbilityText.text = "Lantern efficiency <color=#E5CC00FF>" + (lanternPro[3].increaseAbility * 100).ToString("0.#") + "%" + "</color>\n" + "Total lantern efficiency: <color=#E5CC00FF>" + ((lanternPro[3].basicAbility + lanternPro[3].increaseAbility * DataManager.Instance.lanternLevel[3]) * 100).ToString("0.##") + "%" + "</color>";
            lanternList[4].lanternAbilityText.text = "Lantern capacity <color=#E5CC00FF>" + (lanternPro[4].increaseAbility * 100).ToString("0.#") + "%" + "</color>\n" + "Total lantern capacity: <color=#E5CC00FF>" + ((lanternPro[4].basicAbility + lanternPro[4].increaseAbility * DataManager.Instance.lanternLevel[4]) * 100).ToString("0") + "%" + "</color>";
        }
    }

    public void ResetLanternTopChangableText()
    {
        soulAmountText.text = "" + soulNum;
        // Lines up with lantern_leftText: production per second, efficiency as a percentage bonus,
        // a blank line, then effective capacity.
        lantern_rightText.text = "" + lanternProduce.ToString() + "/s\n+" + (lanternEfficiency * 100).ToString("0.##") + "%\n\n" + (lanternSize * (lanternSizeUpByOrb + 1)).ToString() + "";
        collectGoldText.text = "" + DataManager.Instance.currentLanternProducedAmount.ToString();
    }

    void InitGetGoldByLantern()
    {
        if (!initGetGoldByLantern)
        {
            // Gain is production * (1 + efficiency) * souls * the elapsed value from
            // CalculateDifferenceTime, truncated to long. For example, 10 * 1.5 * 2 * 60 gives
            // 1800. Nothing is gained while soulNum is 0.
            DataManager.Instance.currentLanternProducedAmount += lanternProduce * (1 + lanternEfficiency) * soulNum * (long)SaveAndLoad.Instance.CalculateDifferenceTime();
            // Clamp to the effective capacity so that a long absence cannot overfill the lantern.
            if (DataManager.Instance.currentLanternProducedAmount > lanternSize * (lanternSizeUpByOrb + 1))
            {
                DataManager.Instance.currentLanternProducedAmount = lanternSize * (lanternSizeUpByOrb + 1);
            }
            MoveLanternGold();
        }
        // Set even when the guard already blocked accrual, so later instances skip it.
        initGetGoldByLantern = true;
    }

    /// <summary>
    /// Applies the same elapsed-time accrual and clamp as InitGetGoldByLantern, but without the
    /// once-only guard.
    /// </summary>
    void PauseGetGoldByLantern()
    {
        DataManager.Instance.currentLanternProducedAmount += lanternProduce * (1 + lanternEfficiency) * soulNum * (long)SaveAndLoad.Instance.CalculateDifferenceTime();
        if (DataManager.Instance.currentLanternProducedAmount > lanternSize * (lanternSizeUpByOrb + 1))
        {
            DataManager.Instance.currentLanternProducedAmount = lanternSize * (lanternSizeUpByOrb + 1);
        }
        MoveLanternGold();
    }

    IEnumerator StackLanternMoney()
    {
        while (true)
        {
            // One tick adds one second of production, using the same formula as the offline
            // accrual without the time factor.
            DataManager.Instance.currentLanternProducedAmount += lanternProduce * (1 + lanternEfficiency) * soulNum;
            if (DataManager.Instance.currentLanternProducedAmount > lanternSize * (lanternSizeUpByOrb + 1))
            {
                DataManager.Instance.currentLanternProducedAmount = lanternSize * (lanternSizeUpByOrb + 1);
            }
            MoveLanternGold();
            ResetLanternTopChangableText();
            // Real-time wait, so Time.timeScale does not slow or stop production.
            yield return new WaitForSecondsRealtime(1f);
        }
    }

    public void CollectLanternMoney()
    {
        if (DataManager.Instance.currentLanternProducedAmount > 0)
        {
            SoundManager.Instance.BuySound();
            // The collected amount is increased by the achievement bonus fraction before it is
            // added to gold.
            DataManager.Instance.currentGold += DataManager.Instance.currentLanternProducedAmount * (1 + GameManager.achieveGoldIncrease);
            DataManager.Instance.currentLanternProducedAmount = 0;
            MoveLanternGold();
            ResetLanternTopChangableText();   
            gameManager.SetText();
        }
    }

    public void MoveLanternGold()
    {
        // Maps the fill ratio (stored / effective capacity) to a y position from -85 when empty to
        // 100 when full. A half-full lantern gives 7.5.
        lanternGoldImage.anchoredPosition = new Vector2(0, (float)(double)(DataManager.Instance.currentLanternProducedAmount / (lanternSize * (lanternSizeUpByOrb + 1))) * 185 - 85);
    }

    public void CalculateSoulNum()
    {
        // Integer division: stages 1–3 give 0 souls, 4–6 give 1, and so on.
        soulNum = (DataManager.Instance.currentStage - 1) / 3;
    }

    /// <summary>
    /// Recomputes the slot-1 level. If it differs from before, one slot-1 increment is added to the
    /// running efficiency, and the upgrade texts are refreshed either way.
    /// </summary>
    public void CheckChangeAdditionalSoulBonus()
    {
        int befSoulAdditionalBonusAmount = soulAdditionalBonusAmount;
        InitCalculateAdditionalSoulBonus();
        if(befSoulAdditionalBonusAmount != soulAdditionalBonusAmount)
        {
            lanternEfficiency += lanternPro[1].increaseAbility;
        }
        ResetLanternUpgradeText();
    }

    void InitCalculateAdditionalSoulBonus()
    {
        // Equals soulNum / soulAdditionalBonusRate under integer division. For example, stage 40
        // with a rate of 5 gives 39 / 15 = 2.
        soulAdditionalBonusAmount = (DataManager.Instance.currentStage - 1) / (3 * soulAdditionalBonusRate);
    }

    /// <summary>
    /// Slots 0 and 2 cost gold, and slots 3 and 4 cost orbs. Any other index, including 1, buys
    /// nothing but still refreshes prices and texts.
    /// </summary>
    public void PurchaseLantern(int lanternNum)
    {
        if (lanternNum == 0)
        {
            if (DataManager.Instance.currentGold >= lanternPro[lanternNum].currentPrice)
            {
                SoundManager.Instance.BuySound();
                DataManager.Instance.currentGold -= lanternPro[lanternNum].currentPrice;
                DataManager.Instance.lanternLevel[lanternNum]++;
                lanternProduce += lanternPro[lanternNum].increaseAbility;
            }
            else
            {
                SoundManager.Instance.ErrorSound();
            }
        }
        else if (lanternNum == 2)
        {
            if (DataManager.Instance.currentGold >= lanternPro[lanternNum].currentPrice)
            {
                SoundManager.Instance.BuySound();
                DataManager.Instance.currentGold -= lanternPro[lanternNum].currentPrice;
                DataManager.Instance.lanternLevel[lanternNum]++;
                // Multiplicative growth, matching the Pow used for lanternSize in
                // InitLanternAbility.
                lanternSize *= lanternSizeUpRatio;
            }
            else
            {
                SoundManager.Instance.ErrorSound();
            }
        }
        else if (lanternNum == 3)
        {
            if (DataManager.Instance.currentOrb >= lanternPro[lanternNum].currentPrice)
            {
                SoundManager.Instance.BuySound();
                // Orbs are deducted by the integer value of the Money price.
                DataManager.Instance.currentOrb -= lanternPro[lanternNum].currentPrice.ToInt32().value;
                DataManager.Instance.lanternLevel[lanternNum]++;
                lanternEfficiency += lanternPro[lanternNum].increaseAbility;
            }
            else
            {
                SoundManager.Instance.ErrorSound();
            }
        }
        else if (lanternNum == 4)
        {
            if (DataManager.Instance.currentOrb >= lanternPro[lanternNum].currentPrice)
            {
                SoundManager.Instance.BuySound();
                DataManager.Instance.currentOrb -= lanternPro[lanternNum].currentPrice.ToInt32().value;
                DataManager.Instance.lanternLevel[lanternNum]++;
                lanternSizeUpByOrb += lanternPro[lanternNum].increaseAbility;
            }
            else
            {
                SoundManager.Instance.ErrorSound();
            }
        }
        // Prices depend on the new level, so they are recomputed before the texts that display
        // them.
        SetLanternPrice();
        gameManager.SetText();
        ResetLanternUpgradeText();
        ResetLanternTopChangableText();
    }

    /// <summary>
    /// Uses +=, so the results add onto whatever values the fields already hold, such as values set
    /// in the Inspector.
    /// </summary>
    void InitLanternAbility()
    {
        lanternProduce += lanternPro[0].basicAbility + lanternPro[0].increaseAbility * DataManager.Instance.lanternLevel[0];
        lanternEfficiency += lanternPro[1].basicAbility + lanternPro[1].increaseAbility * soulAdditionalBonusAmount;
        // Capacity is basic * ratio^level. For example, a basic of 100, a ratio of 5 and level 2
        // give 2500.
        lanternSize += lanternPro[2].basicAbility * Mathf.Pow(lanternSizeUpRatio, DataManager.Instance.lanternLevel[2]);
        lanternEfficiency += lanternPro[3].basicAbility + lanternPro[3].increaseAbility * DataManager.Instance.lanternLevel[3];
        lanternSizeUpByOrb += lanternPro[4].basicAbility + lanternPro[4].increaseAbility * DataManager.Instance.lanternLevel[4];
    }

    void SetLanternPrice()
    {
        // Cubic price growth: basic + increase * level³. At level 3 with an increase of 10, 270 is
        // added to the basic price.
        lanternPro[0].currentPrice = lanternPro[0].basicPrice + lanternPro[0].increasePrice * DataManager.Instance.lanternLevel[0] * DataManager.Instance.lanternLevel[0] * DataManager.Instance.lanternLevel[0];
        // Exponential price growth: basic * ratio^level. With a ratio of 10, each level multiplies
        // the price by ten.
        lanternPro[2].currentPrice = lanternPro[2].basicPrice * Mathf.Pow(lanternSizeUpPriceRatio, DataManager.Instance.lanternLevel[2]);
        // Slots 3 and 4 grow linearly: basic + increase * level.
        lanternPro[3].currentPrice = lanternPro[3].basicPrice + lanternPro[3].increasePrice * DataManager.Instance.lanternLevel[3];
        lanternPro[4].currentPrice = lanternPro[4].basicPrice + lanternPro[4].increasePrice * DataManager.Instance.lanternLevel[4];
    }
}
