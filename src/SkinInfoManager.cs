/*
 * Runs a skin shop: it buys and upgrades skins with orbs, turns skin levels into global stat
 * multipliers and special-effect flags, and shows all of this as localized UI text. Skin index i
 * matches skinPro[i], skinList[i] and DataManager.Instance.skinLevel[i]. Start rebuilds every
 * bonus from the saved levels. After that, each purchase adds only the change, so the static
 * totals on GameManager stay equal to what a full rebuild would give. Each change ends by
 * refreshing this shop's text and the other managers' stat displays. A coroutine uses one skin's
 * level to spawn foxfire every 15 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SkinInfoManager : MonoBehaviour
{
    /// <summary>
    /// Found by object name in Awake, because SetSkinText and ChangeAhriSkinButton call into these
    /// managers.
    /// </summary>
    private GameManager gameManager;
    private ItemInfoManager itemInfoManager;
    private MasteryInfoManager masteryInfoManager;

    /// <summary>
    /// Per-skin tuning data, indexed the same way as skinList and DataManager.Instance.skinLevel;
    /// the inspector can resize it, and the loops follow its Length.
    /// </summary>
    public SkinProperty[] skinPro = new SkinProperty[30];
    /// <summary>
    /// Each owned level raises a skin's price by this fraction of its base price; see SetSkinPrice.
    /// </summary>
    public float increasePriceRate = 0.2f;

    [Header("Skin Connection")]
    public SkinList[] skinList = new SkinList[30];

    /// <summary>
    /// Set only when a purchase takes a skin from level 0 to 1; AddSkin_Special_Stats reads it for
    /// that purchase and then clears it.
    /// </summary>
    private bool getNewSkin;

    public Text skinExplanationText;

    /// <summary>
    /// These effect flags are only ever set to true in this class, by AddSkin_Special_Stats once
    /// the matching skin has a level above zero; being static, they are read without a reference to
    /// this component.
    /// </summary>
    public static bool healAmountIncrease;
    public static bool instantKill = false;
    public static bool autoProduceFoxfire;
    public static bool produce15Foxfire;
    public static bool moreFoxfire;

    /// <summary>
    /// Awake runs before any Start, so these lookups are done before Start's refresh calls use
    /// them; each named object must exist in the scene with that exact name.
    /// </summary>
    void Awake()
    {
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        itemInfoManager = GameObject.Find("ItemInfoManager").GetComponent<ItemInfoManager>();
        masteryInfoManager = GameObject.Find("MasteryInfoManager").GetComponent<MasteryInfoManager>();
    }

    void Start()
    {
        // Shows the wear marker for the saved skin. This assumes the saved index is within
        // skinList and that its wear image is assigned.
        skinList[DataManager.Instance.currentWearSkinNum].skinWearImage.enabled = true;

        // The order matters: InitPossessSkin reads the skinCurrentBasicAbility values computed
        // here, and SetSkinText must run after every bonus has been added so the displays show the
        // final totals.
        CalculateSkinAbility();
        // Adds the full saved bonuses to GameManager's static totals with +=, so running this
        // setup a second time without resetting those totals would add them again.
        InitPossessSkin();
        AddSkin_Special_Stats(true, -1);
        SetSkinText();
        SetWearableSkin();

        // Started once; it keeps looping for as long as Unity keeps running this component's
        // coroutines.
        StartCoroutine(GenerateFoxfireBy15Seconds());

        SetButtonLanguage();
    }

    /// <summary>
    /// A languageNum of 1 picks the Korean strings; any other value falls back to English. Entries
    /// without a purchase button label are skipped.
    /// </summary>
    void SetButtonLanguage()
    {
        if (SaveAndLoad.languageNum == 1)
        {
            for (int i = 0; i < skinList.Length; i++)
            {
                if (skinList[i].purchaseButtonText != null)
                {
                    skinList[i].purchaseButtonText.text = "구매";
                }
            }

            skinExplanationText.text = "스킨은 장착하지 않더라도 능력치가 합산됩니다";
        }
        else
        {
            for (int i = 0; i < skinList.Length; i++)
            {
                if (skinList[i].purchaseButtonText != null)
                {
                    skinList[i].purchaseButtonText.text = "Buy";
                }
            }

            skinExplanationText.text = "All stats are sumed up even when not wearing";
        }
    }

    /// <summary>
    /// Buys level 1 of a skin or upgrades it by one level. The price comes from the current level
    /// before the increment. Example: with a base of 100 and a rate of 0.2, level 0 costs 100 and
    /// level 3 costs 160. If the player cannot afford it, or the skin is at maxLevel, only the
    /// error sound plays.
    /// </summary>
    public void PurchaseOrUpgrade_Skin(int skinNum)
    {
        if (DataManager.Instance.currentOrb >= SetSkinPrice(skinPro[skinNum].skinBasicPrice, DataManager.Instance.skinLevel[skinNum]) &&
            DataManager.Instance.skinLevel[skinNum] < skinPro[skinNum].maxLevel)
        {
            // Buying from level 0 counts as a newly owned skin. The count goes up before
            // AddSkin_Special_Stats runs, so the per-owned-skin bonuses use the new count.
            if (DataManager.Instance.skinLevel[skinNum] == 0)
            {
                DataManager.Instance.skinPossessCountSum++;
                getNewSkin = true;
            }

            SoundManager.Instance.BuySound();

            DataManager.Instance.currentOrb -= SetSkinPrice(skinPro[skinNum].skinBasicPrice, DataManager.Instance.skinLevel[skinNum]);

            // Adds exactly one level's worth of the basic stat, keeping the running total equal to
            // skinBasicAbility × level as InitPossessSkin computes it. A category outside 0–2
            // would add nothing, but SelectADAPHP only returns 0, 1 or 2.
            if (SelectADAPHP(skinNum) == 0)
            {
                GameManager.multipleAD += skinPro[skinNum].skinBasicAbility;
            }
            else if (SelectADAPHP(skinNum) == 1)
            {
                GameManager.multipleAP += skinPro[skinNum].skinBasicAbility;
            }
            else if (SelectADAPHP(skinNum) == 2)
            {
                GameManager.multipleHP += skinPro[skinNum].skinBasicAbility;
            }
            // Incremented after the basic bonus but before the special bonus, because
            // AddSkin_Special_Stats checks level > 0 and multiplies by the new level.
            DataManager.Instance.skinLevel[skinNum]++;

            AddSkin_Special_Stats(false, skinNum);

            // Recomputes the display values from the new level and refreshes text and wearable
            // buttons; GameManager totals were already adjusted incrementally above.
            CalculateSkinAbility();
            SetSkinText();
            SetWearableSkin();
        }
        else
        {
            SoundManager.Instance.ErrorSound();
        }
    }

    /// <summary>
    /// Skin 0 is always wearable, so the loop starts at 1. Every other skin becomes wearable once
    /// its level is above zero; entries without a wear button are skipped.
    /// </summary>
    void SetWearableSkin()
    {
        skinList[0].skinWearButton.interactable = true;

        for (int i = 1; i < skinList.Length; i++)
        {
            if (skinList[i].skinWearButton != null)
            {
                if (DataManager.Instance.skinLevel[i] > 0)
                {
                    skinList[i].skinWearButton.interactable = true;
                }
                else
                {
                    skinList[i].skinWearButton.interactable = false;
                }
            }
        }
    }

    /// <summary>
    /// Does nothing while GameManager.canChangeSkinState is false. It does not check skinLevel
    /// itself; which skins can be chosen depends on the interactable state set by SetWearableSkin.
    /// All wear markers are cleared first so only the chosen one stays lit, and then the choice is
    /// saved and applied.
    /// </summary>
    public void ChangeAhriSkinButton(int skinNum)
    {
        if (!GameManager.canChangeSkinState) return;

        SoundManager.Instance.WearSound();

        for (int i = 0; i < skinList.Length; i++)
        {
            if (skinList[i].skinWearImage != null)
            {
                skinList[i].skinWearImage.enabled = false;
            }
        }

        skinList[skinNum].skinWearImage.enabled = true;
        DataManager.Instance.currentWearSkinNum = skinNum;
        gameManager.ChangeAhriSkin();
    }

    /// <summary>
    /// Derives each skin's displayed total from its level. Example: a skinBasicAbility of 0.05 at
    /// level 4 gives 0.2, which SetSkinText shows as +20%.
    /// </summary>
    void CalculateSkinAbility()
    {
        for (int i = 0; i < skinPro.Length; i++)
        {
            skinPro[i].skinCurrentBasicAbility = skinPro[i].skinBasicAbility * DataManager.Instance.skinLevel[i];
        }
    }

    /// <summary>
    /// Adds every skin's full basic total to the AD, AP or HP multiplier picked by SelectADAPHP;
    /// unowned skins have a total of 0 and add nothing. This must run after CalculateSkinAbility.
    /// </summary>
    void InitPossessSkin()
    {
        for (int i = 0; i < skinPro.Length; i++)
        {
            if (SelectADAPHP(i) == 0)
            {
                GameManager.multipleAD += skinPro[i].skinCurrentBasicAbility;
            }
            else if (SelectADAPHP(i) == 1)
            {
                GameManager.multipleAP += skinPro[i].skinCurrentBasicAbility;
            }
            else if (SelectADAPHP(i) == 2)
            {
                GameManager.multipleHP += skinPro[i].skinCurrentBasicAbility;
            }
        }
    }

    /// <summary>
    /// Entries without a level text are skipped completely, including their price and stat text. An
    /// unowned skin shows grey text with the gain from one level; an owned skin shows yellow text
    /// with its current total and either the next price or MAX. The "0.##" format keeps at most two
    /// decimals, so 0.125 × 100 shows as 12.5.
    /// </summary>
    void SetSkinText()
    {
        for (int i = 0; i < skinList.Length; i++)
        {
            if (skinList[i].skinLevelText == null) continue;

            if (DataManager.Instance.skinLevel[i] == 0)
            {
                // Level 0 shows no level label, but the purchase price is still shown.
                skinList[i].skinLevelText.text = string.Empty;
                skinList[i].purchasePriceText.text
                    = string.Empty + SetSkinPrice(skinPro[i].skinBasicPrice, DataManager.Instance.skinLevel[i]);

                if (SaveAndLoad.languageNum == 1)
                {
                    if (SelectADAPHP(i) == 0)
                    {
                        skinList[i].currentBasicPointText.text =
                        "<color=#494F52FF>+" + (skinPro[i].skinBasicAbility * 100).ToString("0.##") + "% 공격력</color>";
                    }
                    else if (SelectADAPHP(i) == 1)
                    {
                        skinList[i].currentBasicPointText.text =
                        "<color=#494F52FF>+" + (skinPro[i].skinBasicAbility * 100).ToString("0.##") + "% 주문력</color>";
                    }
                    else if (SelectADAPHP(i) == 2)
                    {
                        skinList[i].currentBasicPointText.text =
                        "<color=#494F52FF>+" + (skinPro[i].skinBasicAbility * 100).ToString("0.##") + "% 체력</color>";
                    }
                }
                else
                {
                    if (SelectADAPHP(i) == 0)
                    {
                        skinList[i].currentBasicPointText.text =
                        "<color=#494F52FF>+" + (skinPro[i].skinBasicAbility * 100).ToString("0.##") + "% Attack Damage</color>";
                    }
                    else if (SelectADAPHP(i) == 1)
                    {
                        skinList[i].currentBasicPointText.text =
                        "<color=#494F52FF>+" + (skinPro[i].skinBasicAbility * 100).ToString("0.##") + "% Ability Power</color>";
                    }
                    else if (SelectADAPHP(i) == 2)
                    {
                        skinList[i].currentBasicPointText.text =
                        "<color=#494F52FF>+" + (skinPro[i].skinBasicAbility * 100).ToString("0.##") + "% Health</color>";
                    }
                }
            }
            else
            {
                skinList[i].skinLevelText.text = "Lv. " + DataManager.Instance.skinLevel[i];

                if (DataManager.Instance.skinLevel[i] < skinPro[i].maxLevel)
                {
                    skinList[i].purchasePriceText.text
                    = string.Empty + SetSkinPrice(skinPro[i].skinBasicPrice, DataManager.Instance.skinLevel[i]);
                }
                else
                {
                    skinList[i].purchasePriceText.text = "MAX";
                }

                if (SaveAndLoad.languageNum == 1)
                {
                    if (SelectADAPHP(i) == 0)
                    {
                        skinList[i].currentBasicPointText.text =
                        "<color=#ffff00ff>+" + (skinPro[i].skinCurrentBasicAbility * 100).ToString("0.##")
                        + "%</color> 공격력";
                    }
                    else if (SelectADAPHP(i) == 1)
                    {
                        skinList[i].currentBasicPointText.text =
                        "<color=#ffff00ff>+" + (skinPro[i].skinCurrentBasicAbility * 100).ToString("0.##")
                        + "%</color> 주문력";
                    }
                    else if (SelectADAPHP(i) == 2)
                    {
                        skinList[i].currentBasicPointText.text =
                        "<color=#ffff00ff>+" + (skinPro[i].skinCurrentBasicAbility * 100).ToString("0.##")
                        + "%</color> 체력";
                    }
                }
                else
                {
                    if (SelectADAPHP(i) == 0)
                    {
                        skinList[i].currentBasicPointText.text =
                        "<color=#ffff00ff>+" + (skinPro[i].skinCurrentBasicAbility * 100).ToString("0.##")
                        + "%</color> Attack Damage";
                    }
                    else if (SelectADAPHP(i) == 1)
                    {
                        skinList[i].currentBasicPointText.text =
                        "<color=#ffff00ff>+" + (skinPro[i].skinCurrentBasicAbility * 100).ToString("0.##")
                        + "%</color> Ability Power";
                    }
                    else if (SelectADAPHP(i) == 2)
                    {
                        skinList[i].currentBasicPointText.text =
                        "<color=#ffff00ff>+" + (skinPro[i].skinCurrentBasicAbility * 100).ToString("0.##")
                        + "%</color> Health";
                    }
                }
            }
        }

        // These final calls refresh this shop's special-effect text and the other managers'
        // summaries from the updated static totals; every purchase path ends here.
        SetSkinSpecialAbilityText();
        itemInfoManager.ShowTextItemTopAbility();
        masteryInfoManager.Mastery_ShowTextTopAbility();
        gameManager.SetText();
    }

    /// <summary>
    /// Titles come from each skin's Korean or English name. The special-effect lines are hard-coded
    /// for skins 1 to 9, so those entries must have specialPointText assigned. Percent effects
    /// multiply by 100 before formatting. Skins 6, 7 and 8 give foxfire counts, so their values are
    /// shown without the × 100. Owned skins show skinSpecialAbility × level, and unowned skins show
    /// the value for one level.
    /// </summary>
    void SetSkinSpecialAbilityText()
    {
        for (int i = 0; i < skinList.Length; i++)
        {
            if (skinList[i].skinTitleText == null) continue;

            if (SaveAndLoad.languageNum == 1)
            {
                skinList[i].skinTitleText.text = skinPro[i].korName;
            }
            else
            {
                skinList[i].skinTitleText.text = skinPro[i].engName;
            }
        }

        if (SaveAndLoad.languageNum == 1)
        {
            // Korean branch; each block below follows the same rule: grey text with the one-level
            // value when the skin is unowned, and yellow text with the level-scaled value once it
            // is owned.
            if (DataManager.Instance.skinLevel[1] == 0)
            {
                skinList[1].specialPointText.text =
                    "<color=#494F52FF>보유한 스킨 당 전체 공격력 +" + (skinPro[1].skinSpecialAbility * 100).ToString("0.##") + "%</color>";
            }
            else
            {
                skinList[1].specialPointText.text =
                "보유한 스킨 당 전체 공격력 <color=#ffff00ff>+" +
                (skinPro[1].skinSpecialAbility * 100 * DataManager.Instance.skinLevel[1]).ToString("0.##") + "%</color>";
            }

            if (DataManager.Instance.skinLevel[2] == 0)
            {
                skinList[2].specialPointText.text =
                    "<color=#494F52FF>보유한 스킨 당 전체 주문력 +" + (skinPro[2].skinSpecialAbility * 100).ToString("0.##") + "%</color>";
            }
            else
            {
                skinList[2].specialPointText.text =
                "보유한 스킨 당 전체 주문력 <color=#ffff00ff>+" +
                (skinPro[2].skinSpecialAbility * 100 * DataManager.Instance.skinLevel[2]).ToString("0.##") + "%</color>";
            }

            if (DataManager.Instance.skinLevel[3] == 0)
            {
                skinList[3].specialPointText.text =
                    "<color=#494F52FF>보유한 스킨 당 전체 체력 +" + (skinPro[3].skinSpecialAbility * 100).ToString("0.##") + "%</color>";
            }
            else
            {
                skinList[3].specialPointText.text =
                "보유한 스킨 당 전체 체력 <color=#ffff00ff>+" +
                (skinPro[3].skinSpecialAbility * 100 * DataManager.Instance.skinLevel[3]).ToString("0.##") + "%</color>";
            }

            if (DataManager.Instance.skinLevel[4] == 0)
            {
                skinList[4].specialPointText.text =
                    "<color=#494F52FF>+" + (skinPro[4].skinSpecialAbility * 100).ToString("0.##") + "% 크리티컬이 미니언 즉시 제거</color>";
            }
            else
            {
                skinList[4].specialPointText.text =
                "<color=#ffff00ff>+" + (skinPro[4].skinSpecialAbility * 100 * DataManager.Instance.skinLevel[4]).ToString("0.##")
                + "%</color> 크리티컬이 미니언 즉시 제거";
            }

            if (DataManager.Instance.skinLevel[5] == 0)
            {
                skinList[5].specialPointText.text =
                    "<color=#494F52FF>매혹 사용 시 최대 체력의 +" + (skinPro[5].skinSpecialAbility * 100).ToString("0.##") + "% 추가 회복</color>";
            }
            else
            {
                skinList[5].specialPointText.text =
                "매혹 사용 시 최대 체력의 <color=#ffff00ff>+" + (skinPro[5].skinSpecialAbility * 100 * DataManager.Instance.skinLevel[5]).ToString("0.##")
                + "%</color> 추가 회복";
            }

            if (DataManager.Instance.skinLevel[6] == 0)
            {
                // Foxfire count, not a percentage, so there is no × 100 here.
                skinList[6].specialPointText.text =
                    "<color=#494F52FF>15초 마다 여우불 +" + skinPro[6].skinSpecialAbility.ToString("0.##")
                    + "개 자동 생성</color>";
            }
            else
            {
                skinList[6].specialPointText.text =
                "15초 마다 여우불 <color=#ffff00ff>+" + (skinPro[6].skinSpecialAbility * DataManager.Instance.skinLevel[6]).ToString("0.##")
                + "개</color> 자동 생성";
            }

            if (DataManager.Instance.skinLevel[7] == 0)
            {
                skinList[7].specialPointText.text =
                    "<color=#494F52FF>여우불 사용 시 20% 확률로 여우불 " + skinPro[7].skinSpecialAbility.ToString("0.##")
                    + "개 추가 생성</color>";
            }
            else
            {
                skinList[7].specialPointText.text =
                "여우불 사용 시 20% 확률로 여우불 <color=#ffff00ff>" + (skinPro[7].skinSpecialAbility * DataManager.Instance.skinLevel[7]).ToString("0.##")
                + "개</color> 추가 생성";
            }

            if (DataManager.Instance.skinLevel[8] == 0)
            {
                skinList[8].specialPointText.text =
                    "<color=#494F52FF>여우불 사용 시 " + skinPro[8].skinSpecialAbility.ToString("0.##")
                    + "개 추가 생성</color>";
            }
            else
            {
                skinList[8].specialPointText.text =
                "여우불 사용 시 <color=#ffff00ff>" + (skinPro[8].skinSpecialAbility * DataManager.Instance.skinLevel[8]).ToString("0.##")
                + "개</color> 추가 생성";
            }

            if (DataManager.Instance.skinLevel[9] == 0)
            {
                skinList[9].specialPointText.text =
                    "<color=#494F52FF>보유한 스킨 당 골드 수급량 +" + (skinPro[9].skinSpecialAbility * 100).ToString("0.##") + "%</color>";
            }
            else
            {
                skinList[9].specialPointText.text =
                "보유한 스킨 당 골드 수급량 <color=#ffff00ff>+" +
                (skinPro[9].skinSpecialAbility * 100 * DataManager.Instance.skinLevel[9]).ToString("0.##") + "%</color>";
            }
        }
        else
        {
            // English branch: the same skin indices and the same scaling as the Korean branch
            // above, with different wording.
            if (DataManager.Instance.skinLevel[1] == 0)
            {
                skinList[1].specialPointText.text =
                    "<color=#494F52FF>+" + (skinPro[1].skinSpecialAbility * 100).ToString("0.##") + "% Attack Damage per skin owned</color>";
            }
            else
            {
                skinList[1].specialPointText.text =
                "<color=#ffff00ff>+" +
                (skinPro[1].skinSpecialAbility * 100 * DataManager.Instance.skinLevel[1]).ToString("0.##")
                + "%</color> Attack Damage per skin owned";
            }

            if (DataManager.Instance.skinLevel[2] == 0)
            {
                skinList[2].specialPointText.text =
                    "<color=#494F52FF>+" + (skinPro[2].skinSpecialAbility * 100).ToString("0.##") + "% Ability Point per skin owned</color>";
            }
            else
            {
                skinList[2].specialPointText.text =
                "<color=#ffff00ff>+" +
                (skinPro[2].skinSpecialAbility * 100 * DataManager.Instance.skinLevel[2]).ToString("0.##")
                + "%</color> Ability Point per skin owned";
            }

            if (DataManager.Instance.skinLevel[3] == 0)
            {
                skinList[3].specialPointText.text =
                    "<color=#494F52FF>+" + (skinPro[3].skinSpecialAbility * 100).ToString("0.##") + "% Health per skin owned</color>";
            }
            else
            {
                skinList[3].specialPointText.text =
                "<color=#ffff00ff>+" +
                (skinPro[3].skinSpecialAbility * 100 * DataManager.Instance.skinLevel[3]).ToString("0.##")
                + "%</color> Health per skin owned";
            }

            if (DataManager.Instance.skinLevel[4] == 0)
            {
                skinList[4].specialPointText.text =
                    "<color=#494F52FF>+" + (skinPro[4].skinSpecialAbility * 100).ToString("0.##") + "% kills minion instantly on Crit</color>";
            }
            else
            {
                skinList[4].specialPointText.text =
                "<color=#ffff00ff>+" +
                (skinPro[4].skinSpecialAbility * 100 * DataManager.Instance.skinLevel[4]).ToString("0.##")
                + "%</color> kills minion instantly on Crit";
            }

            if (DataManager.Instance.skinLevel[5] == 0)
            {
                skinList[5].specialPointText.text =
                    "<color=#494F52FF>Charm heals +" + (skinPro[5].skinSpecialAbility * 100).ToString("0.##") + "% more</color>";
            }
            else
            {
                skinList[5].specialPointText.text =
                "Charm heals <color=#ffff00ff>+" + (skinPro[5].skinSpecialAbility * 100 * DataManager.Instance.skinLevel[5]).ToString("0.##")
                + "%</color> more";
            }

            if (DataManager.Instance.skinLevel[6] == 0)
            {
                skinList[6].specialPointText.text =
                    "<color=#494F52FF>Automatically create +" + skinPro[6].skinSpecialAbility.ToString("0.##")
                    + "Foxfire every 15sec</color>";
            }
            else
            {
                skinList[6].specialPointText.text =
                "Automatically create <color=#ffff00ff>+" + (skinPro[6].skinSpecialAbility * DataManager.Instance.skinLevel[6]).ToString("0.##")
                + "</color> Foxfire every 15sec";
            }

            if (DataManager.Instance.skinLevel[7] == 0)
            {
                skinList[7].specialPointText.text =
                    "<color=#494F52FF>Hellfire added (20% Create " + skinPro[7].skinSpecialAbility.ToString("0.##")
                    + " additional Foxfire)</color>";
            }
            else
            {
                skinList[7].specialPointText.text =
                "Hellfire added (20% Create <color=#ffff00ff>" + (skinPro[7].skinSpecialAbility * DataManager.Instance.skinLevel[7]).ToString("0.##")
                + "</color> additional Foxfire)";
            }

            if (DataManager.Instance.skinLevel[8] == 0)
            {
                skinList[8].specialPointText.text =
                    "<color=#494F52FF>Foxfire +" + skinPro[8].skinSpecialAbility.ToString("0.##")
                    + "</color>";
            }
            else
            {
                skinList[8].specialPointText.text =
                "Foxfire +<color=#ffff00ff>" + (skinPro[8].skinSpecialAbility * DataManager.Instance.skinLevel[8]).ToString("0.##")
                + "</color>";
            }

            if (DataManager.Instance.skinLevel[9] == 0)
            {
                skinList[9].specialPointText.text =
                    "<color=#494F52FF>+" + (skinPro[9].skinSpecialAbility * 100).ToString("0.##") + "% Gold Drop per skin owned</color>";
            }
            else
            {
                skinList[9].specialPointText.text =
                "<color=#ffff00ff>+" +
                (skinPro[9].skinSpecialAbility * 100 * DataManager.Instance.skinLevel[9]).ToString("0.##") + "%</color> Gold Drop per skin owned";
            }
        }
    }

    /// <summary>
    /// Price grows linearly with the level, and the cast to int drops any fraction. Example: a base
    /// of 100 at level 3 gives 100 × (1 + 0.2 × 3) = 160.
    /// </summary>
    int SetSkinPrice(int basicPrice, int level)
    {
        return (int)(basicPrice * (1 + increasePriceRate * level));
    }

    /// <summary>
    /// Maps a skin index to the stat its basic ability raises: 0 means the AD multiplier, 1 the AP
    /// multiplier and 2 the HP multiplier. Any index above 12 falls to the default, 0, so a new
    /// skin beyond 12 counts toward AD unless a case is added.
    /// </summary>
    int SelectADAPHP(int skinNum)
    {
        switch (skinNum)
        {
            case 0: return 0;
            case 1: return 0;
            case 2: return 1;
            case 3: return 2;
            case 4: return 0;
            case 5: return 2;
            case 6: return 1;
            case 7: return 0;
            case 8: return 1;
            case 9: return 2;
            case 10: return 0;
            case 11: return 1;
            case 12: return 2;
            default: return 0;
        }
    }

    /// <summary>
    /// Skins 1, 2, 3 and 9 give a bonus equal to owned-skin count × skinSpecialAbility × that
    /// skin's level. With init true, the full amount is added from saved data. With init false, it
    /// is called right after one purchase and adds only the change. Example: skin 1 at level 2 with
    /// a special of 0.01 and 5 owned skins totals 0.1. Upgrading skin 1 to level 3 adds 5 × 0.01,
    /// for 0.15 in total. Buying a new sixth skin instead adds 0.01 × 2, for 0.12 in total.
    /// </summary>
    void AddSkin_Special_Stats(bool init, int skinNum)
    {
        if (init)
        {
            if (DataManager.Instance.skinLevel[1] > 0)
            {
                GameManager.multipleAD += DataManager.Instance.skinPossessCountSum * skinPro[1].skinSpecialAbility * DataManager.Instance.skinLevel[1];
            }
            if (DataManager.Instance.skinLevel[2] > 0)
            {
                GameManager.multipleAP += DataManager.Instance.skinPossessCountSum * skinPro[2].skinSpecialAbility * DataManager.Instance.skinLevel[2];
            }
            if (DataManager.Instance.skinLevel[3] > 0)
            {
                GameManager.multipleHP += DataManager.Instance.skinPossessCountSum * skinPro[3].skinSpecialAbility * DataManager.Instance.skinLevel[3];
            }
            if (DataManager.Instance.skinLevel[9] > 0)
            {
                GameManager.achieveGoldIncrease += DataManager.Instance.skinPossessCountSum * skinPro[9].skinSpecialAbility * DataManager.Instance.skinLevel[9]; ;
            }
        }
        else
        {
            // When the purchased skin is the bonus skin itself, its level went up by one, so one
            // level's worth is added at the current count. The else-if does not also run, so
            // buying skin 1 for the first time is counted only once.
            if (DataManager.Instance.skinLevel[1] > 0 && skinNum == 1)
            {
                GameManager.multipleAD += DataManager.Instance.skinPossessCountSum * skinPro[1].skinSpecialAbility;
            }
            else if (DataManager.Instance.skinLevel[1] > 0 && skinNum != 1 && getNewSkin)
            {
                GameManager.multipleAD += skinPro[1].skinSpecialAbility * DataManager.Instance.skinLevel[1];
            }

            if (DataManager.Instance.skinLevel[2] > 0 && skinNum == 2)
            {
                GameManager.multipleAP += DataManager.Instance.skinPossessCountSum * skinPro[2].skinSpecialAbility;
            }
            else if (DataManager.Instance.skinLevel[2] > 0 && skinNum != 2 && getNewSkin)
            {
                GameManager.multipleAP += skinPro[2].skinSpecialAbility * DataManager.Instance.skinLevel[2];
            }

            if (DataManager.Instance.skinLevel[3] > 0 && skinNum == 3)
            {
                GameManager.multipleHP += DataManager.Instance.skinPossessCountSum * skinPro[3].skinSpecialAbility;
            }
            else if (DataManager.Instance.skinLevel[3] > 0 && skinNum != 3 && getNewSkin)
            {
                GameManager.multipleHP += skinPro[3].skinSpecialAbility * DataManager.Instance.skinLevel[3];
            }

            if (DataManager.Instance.skinLevel[9] > 0 && skinNum == 9)
            {
                GameManager.achieveGoldIncrease += DataManager.Instance.skinPossessCountSum * skinPro[9].skinSpecialAbility; ;
            }
            else if (DataManager.Instance.skinLevel[9] > 0 && skinNum != 9 && getNewSkin)
            {
                GameManager.achieveGoldIncrease += skinPro[9].skinSpecialAbility * DataManager.Instance.skinLevel[9]; ;
            }

            // Cleared so the next purchase starts without a pending new-skin flag.
            getNewSkin = false;
        }

        // These flags run on both the init and the purchase paths; they only switch effects on and
        // never back off.
        if (DataManager.Instance.skinLevel[4] > 0)
        {
            instantKill = true;
        }

        if (DataManager.Instance.skinLevel[5] > 0)
        {
            healAmountIncrease = true;
        }

        if (DataManager.Instance.skinLevel[6] > 0)
        {
            autoProduceFoxfire = true;
        }

        if (DataManager.Instance.skinLevel[7] > 0)
        {
            produce15Foxfire = true;
        }

        if (DataManager.Instance.skinLevel[8] > 0)
        {
            moreFoxfire = true;
        }
    }

    /// <summary>
    /// Every 15 seconds, while the effect is on, PoroManager.malphiteOn is false and
    /// GameManager.ahriDie is false, this spawns skinLevel[6] foxfires from the pool. A tick that
    /// fails these checks spawns nothing and is not made up later.
    /// </summary>
    IEnumerator GenerateFoxfireBy15Seconds()
    {
        while (true)
        {
            yield return new WaitForSeconds(15);

            if (autoProduceFoxfire && !PoroManager.malphiteOn && !GameManager.ahriDie)
            {
                for (int i = 0; i < DataManager.Instance.skinLevel[6]; i++)
                {
                    // The pool can return null; that foxfire is skipped and the loop goes on with
                    // the rest.
                    var obj = ObjectPooler.current.GetPooledFoxfire();

                    if (obj != null)
                    {
                        // The rotation is reset before activation, so a reused pooled object does
                        // not keep an old rotation.
                        obj.transform.rotation = Quaternion.identity;
                        obj.SetActive(true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Inspector-edited data for one skin. skinCurrentBasicAbility is recalculated by
    /// CalculateSkinAbility from the level, so any value set in the inspector is overwritten at
    /// Start.
    /// </summary>
    [System.Serializable]
    public class SkinProperty
    {
        public string korName;
        public string engName;

        public float skinBasicAbility;
        public float skinSpecialAbility;
        public float skinCurrentBasicAbility;
        public int skinBasicPrice;
        public int maxLevel;
    }

    /// <summary>
    /// UI references for one skin's shop entry. Some fields are null-checked in certain loops, so
    /// entries can leave them empty there; other code paths index specific entries directly and
    /// expect them assigned.
    /// </summary>
    [System.Serializable]
    public class SkinList
    {
        public Text skinTitleText;
        public Text skinLevelText;
        public Button skinWearButton;
        public Image skinWearImage;
        public Text currentBasicPointText;
        public Text specialPointText;
        public Text purchasePriceText;
        public Text purchaseButtonText;
    }
}
