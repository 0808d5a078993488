/*
 * Runs a shop of upgradable items in three groups: attack damage, ability power and health. Each
 * group's arrays start with ten entries, and each item's level is kept in DataManager's
 * itemPossess array for that group. Start rebuilds derived state from the saved levels in a fixed
 * order: prices, star rewards, per-item ability totals and the bonus above level 1250, then the
 * shop text and lock overlays, and it polls button affordability every 0.2 seconds. A purchase
 * charges gold and raises the level by 1 or 10. It applies the reward of any newly reached star
 * through PlusStarAbility and adds the gain onto GameManager's shared static stats incrementally,
 * without recomputing them. The haveDifference and tempStarNum fields carry state between a
 * purchase method and PlusStarAbility within one call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ItemInfoManager : MonoBehaviour
{
    /// <summary>
    /// Tuning and derived values for one shop item. itemAbility_bonus is raised at runtime by star
    /// rewards, so its Inspector value is only the starting multiplier bonus, and the other derived
    /// fields are overwritten from saved levels in Start.
    /// </summary>
    [System.Serializable]
    public class ItemProperty
    {
        public string korName;
        public string engName;

        /// <summary>
        /// Price at level 0. ItemCalculatePrice multiplies it by ReplacePow(increasePriceWeight,
        /// level) to get itemCurrentPrice, and the ten-level offer sums the same product over ten
        /// levels.
        /// </summary>
        public Lanvabex.Money itemBasicPrice;

        /// <summary>
        /// Gain per level before the multiplier. Each owned level is worth itemAbility *
        /// (itemAbility_bonus + 1), so the item's total is that value times its level.
        /// </summary>
        public Lanvabex.Money itemAbility;

        /// <summary>
        /// Fraction added to 1 to form the per-level multiplier: 0.2 makes each level worth 1.2
        /// times itemAbility. Star rewards add to it, and that is what sets haveDifference during a
        /// purchase, because levels already owned then become worth more than the recorded total.
        /// </summary>
        public float itemAbility_bonus;

        /// <summary>
        /// Running total this item has added to GameManager's AD, AP or HP. Every change to the
        /// shared stat is mirrored here by the same amount, so it stays equal to the item's
        /// contribution and can be compared with a fresh recomputation after a multiplier change.
        /// </summary>
        public Lanvabex.Money itemCurrentAbility;
        /// <summary>
        /// Scratch value filled by TraceRealCurrentItemAbilitySum with itemAbility * level *
        /// (itemAbility_bonus + 1), using the level and multiplier as they stand now. A purchase
        /// compares it with itemCurrentAbility to find what the owned levels gained from a new
        /// multiplier.
        /// </summary>
        public Lanvabex.Money itemRealCurrentAbility;

        /// <summary>
        /// Cost of the next single level. It is refreshed by ItemCalculatePrice after each purchase
        /// and compared with currentGold both to allow a purchase and to enable the row's button.
        /// </summary>
        public Lanvabex.Money itemCurrentPrice;

        /// <summary>
        /// Star rewards: bonus[0] through bonus[6] belong to stars 1 to 7 in InitSetStarAbility and
        /// PlusStarAbility, and bonus[7] is the per-hundred-levels reward above level 1250. Which
        /// stat each entry raises depends on the item and its group.
        /// </summary>
        public float[] bonus = new float[8];
    }
    /// <summary>
    /// Index i in each group pairs with index i of the matching itemList array and of DataManager's
    /// itemPossess array for that group. Loops here index one array by another's length, and
    /// PlusStarAbility handles item numbers 0 to 9, so the arrays must have matching lengths.
    /// </summary>
    public ItemProperty[] itemPro_AD = new ItemProperty[10];
    public ItemProperty[] itemPro_AP = new ItemProperty[10];
    public ItemProperty[] itemPro_HP = new ItemProperty[10];

    /// <summary>
    /// Growth factor per level in the price curve. With 1.05 each level up to 1000 costs 5% more
    /// than the one before; from level 1000 on, ReplacePow switches to a fixed increase per level.
    /// </summary>
    public float increasePriceWeight = 1.05f;

    /// <summary>
    /// UI references for one shop row. button buys one level; button_25 is a separate object whose
    /// Button buys a ten-level pack. It is shown when a purchase finds the next ten levels
    /// affordable and hidden again after three seconds.
    /// </summary>
    [System.Serializable]
    public class ItemList
    {
        public Image itemImage;
        public Text itemLevelText;
        public Text currentPointText;
        public Text purchasePriceText;
        public Text increasePointText;
        public Button button;
        public GameObject button_25;
        public Text purchasePrice25Text;
        public Image starImage;
        public Text itemTitleText;
        public GameObject unlockImage;
    }

    /// <summary>
    /// Row references per group, indexed like the itemPro arrays. SetTextItemAbility skips a row
    /// without itemLevelText and button activation skips a null button, but SetUnlockImage and the
    /// ten-level offer use unlockImage and button_25 on every row they touch, so those must be
    /// assigned.
    /// </summary>
    [Header("Item Connection")]
    public ItemList[] itemList_AD = new ItemList[10];
    public ItemList[] itemList_AP = new ItemList[10];
    public ItemList[] itemList_HP = new ItemList[10];


    /// <summary>
    /// Summary labels rewritten by ShowTextItemTopAbility after Start and after every purchase.
    /// </summary>
    public Text shop_AD;
    public Text shop_AP;
    public Text shop_DefencePoint;
    public Text shop_CriticalPoint;

    /// <summary>
    /// Pending three-second hide timers for the ten-level offer buttons, one slot per item in each
    /// group. A refreshed offer stops the stored timer before starting its own.
    /// </summary>
    Coroutine[] button25ADCor = new Coroutine[10];
    Coroutine[] button25APCor = new Coroutine[10];
    Coroutine[] button25HPCor = new Coroutine[10];

    /// <summary>
    /// Scene instance found in Awake and used for its SetText and ResetHPBar calls. The stats
    /// themselves are static members of GameManager and are reached through the type name.
    /// </summary>
    GameManager gameManager;

    /// <summary>
    /// Star count before a purchase raises the level. It is compared with SetStar of the new level
    /// to decide whether PlusStarAbility must run.
    /// </summary>
    private int tempStarNum;

    /// <summary>
    /// Set by PlusStarAbility when the star just reached raised the item's itemAbility_bonus.
    /// Purchase methods clear it before the call and again after the correction, so a leftover true
    /// can't trigger a second correction on a later purchase.
    /// </summary>
    bool haveDifference;

    /// <summary>
    /// Found in Awake. Purchases call its Mastery_ShowTextTopAbility so that its summary shows the
    /// stats changed here.
    /// </summary>
    MasteryInfoManager masteryInfoManager;
    /// <summary>
    /// Looks up both managers by exact GameObject name. GameObject.Find returns null when no active
    /// object has that name, and GetComponent would then throw, so both objects must exist and be
    /// active before this Awake runs.
    /// </summary>
    private void Awake()
    {
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        masteryInfoManager = GameObject.Find("MasteryInfoManager").GetComponent<MasteryInfoManager>();
    }

    /// <summary>
    /// The Init steps add to GameManager's static totals rather than assigning them. Start must
    /// therefore run once per load, against totals that do not already include item levels or star
    /// rewards, or those contributions are counted twice.
    /// </summary>
    private void Start()
    {

        // Prices come first because SetTextItemAbility prints itemCurrentPrice and the polled
        // button activation compares gold with it.
        ItemCalculatePrice();

        // Star rewards must come before InitItemCalculateAbility: they raise itemAbility_bonus,
        // which that step multiplies into each item's total. In the other order the GameManager
        // totals and itemCurrentAbility would lack the star multiplier, while later purchases add
        // per-level gains that include it.
        InitSetStarAbility();
        InitItemCalculateAbility();

        // Adds the bonus above level 1250 to the three multiples before ShowTextItemTopAbility
        // prints values scaled by them.
        InitItemBonusAbove1200Level();

        SetTextItemAbility();
        ShowTextItemTopAbility();

        SetUnlockImage();
        // Buttons are re-evaluated five times a second, so gold earned elsewhere enables them
        // without a purchase here. InvokeRepeating looks the method up by its string name, so
        // renaming ItemPurchaseButtonActivation would stop the polling without a compile error.
        InvokeRepeating("ItemPurchaseButtonActivation", 0, 0.2f);
    }

    /// <summary>
    /// Locks every row, then unlocks row i + 1 in all three groups when row i has at least one
    /// level in any group. Example: AP item 2 at level 1 unlocks index 3 of AD, AP and HP, even
    /// with no AD or HP item 2 bought. It runs after each purchase so the next row opens at once.
    /// </summary>
    void SetUnlockImage()
    {
        for (int i = 0; i < itemPro_AD.Length; i++)
        {
            itemList_AD[i].unlockImage.SetActive(true);
            itemList_AP[i].unlockImage.SetActive(true);
            itemList_HP[i].unlockImage.SetActive(true);
        }

        // Stops one short of the end because each step unlocks the following index, and the last
        // row has no next row.
        for (int i = 0; i < itemPro_AD.Length - 1; i++)
        {
            if (DataManager.Instance.itemPossess_AD[i] > 0 || DataManager.Instance.itemPossess_AP[i] > 0 || DataManager.Instance.itemPossess_HP[i] > 0)
            {
                itemList_AD[i + 1].unlockImage.SetActive(false);
                itemList_AP[i + 1].unlockImage.SetActive(false);
                itemList_HP[i + 1].unlockImage.SetActive(false);
            }
        }

        // 무조건 첫번째 것은 열려있어야 함.
        itemList_AD[0].unlockImage.SetActive(false);
        itemList_AP[0].unlockImage.SetActive(false);
        itemList_HP[0].unlockImage.SetActive(false);
    }

    /// <summary>
    /// Shows effective AD and AP as base times (multiple + 1), so AD 200 with multipleAD 0.5 shows
    /// 300. Defence and the critical values are fractions printed as percentages with at most one
    /// decimal: defencePoint 0.155 shows "15.5%", and critical chance 0.125 with extra damage 0.5
    /// shows "12.5% (+50%)".
    /// </summary>
    public void ShowTextItemTopAbility()
    {
        shop_AD.text = "" + (GameManager.AD * (GameManager.multipleAD + 1)).ToString();
        shop_AP.text = "" + (GameManager.AP * (GameManager.multipleAP + 1)).ToString();
        shop_DefencePoint.text = "" + (GameManager.defencePoint * 100).ToString("0.#") + "%";
        shop_CriticalPoint.text = "" + (GameManager.criticalProbability * 100).ToString("0.#") + "% (+" + (GameManager.criticalAdditionalDamage * 100).ToString("0.#") + "%)";
    }

    /// <summary>
    /// Price multiplier for a level, received here as currentStage with the price weight as
    /// minionWeight. Up to 1000 it is weight to that power; above 1000 it is the value at 1000 plus
    /// 1.6e11 for each level beyond. Example: level 1002 gives Pow(weight, 1000) + 2 * 1.6e11. The
    /// curve is exponential up to 1000 and linear after it.
    /// </summary>
    private float ReplacePow(float minionWeight, float currentStage)
    {
        if (currentStage <= 1000)
        {
            return Mathf.Pow(minionWeight, currentStage);
        }
        else
        {
            return Mathf.Pow(minionWeight, 1000) + (currentStage - 1000) * 1.6e+11f;
        }
    }

    /// <summary>
    /// Price of the next single level for every item: basic price times
    /// ReplacePow(increasePriceWeight, current level). Example: basic price 200 at level 10 with
    /// weight 1.05 gives 200 * 1.6289, about 325.8. Each price is recomputed from the level alone,
    /// so calling this after any level change leaves all prices current.
    /// </summary>
    private void ItemCalculatePrice()
    {
        for (int i = 0; i < itemPro_AD.Length; i++)
        {
            itemPro_AD[i].itemCurrentPrice = itemPro_AD[i].itemBasicPrice * ReplacePow(increasePriceWeight, DataManager.Instance.itemPossess_AD[i]);
        }

        for (int i = 0; i < itemPro_AP.Length; i++)
        {
            itemPro_AP[i].itemCurrentPrice = itemPro_AP[i].itemBasicPrice * ReplacePow(increasePriceWeight, DataManager.Instance.itemPossess_AP[i]);
        }

        for (int i = 0; i < itemPro_HP.Length; i++)
        {
            itemPro_HP[i].itemCurrentPrice = itemPro_HP[i].itemBasicPrice * ReplacePow(increasePriceWeight, DataManager.Instance.itemPossess_HP[i]);
        }
    }

    /// <summary>
    /// Enables a row's button when currentGold is at least that item's itemCurrentPrice and
    /// disables it otherwise; gold exactly equal to the price counts as enough. Purchases call it
    /// directly, besides the 0.2-second polling, so the buttons reflect the new gold and prices at
    /// once.
    /// </summary>
    private void ItemPurchaseButtonActivation()
    {
        for (int i = 0; i < itemPro_AD.Length; i++)
        {
            if (DataManager.Instance.currentGold >= itemPro_AD[i].itemCurrentPrice)
            {
                if (itemList_AD[i].button != null)
                    itemList_AD[i].button.interactable = true;
            }
            else
            {
                if (itemList_AD[i].button != null)
                    itemList_AD[i].button.interactable = false;
            }
        }
        for (int i = 0; i < itemPro_AP.Length; i++)
        {
            if (DataManager.Instance.currentGold >= itemPro_AP[i].itemCurrentPrice)
            {
                if (itemList_AP[i].button != null)
                    itemList_AP[i].button.interactable = true;
            }
            else
            {
                if (itemList_AP[i].button != null)
                    itemList_AP[i].button.interactable = false;
            }
        }
        for (int i = 0; i < itemPro_HP.Length; i++)
        {
            if (DataManager.Instance.currentGold >= itemPro_HP[i].itemCurrentPrice)
            {
                if (itemList_HP[i].button != null)
                    itemList_HP[i].button.interactable = true;
            }
            else
            {
                if (itemList_HP[i].button != null)
                    itemList_HP[i].button.interactable = false;
            }
        }
    }

    /// <summary>
    /// Rebuilds each item's contribution from its saved level as itemAbility * level *
    /// (itemAbility_bonus + 1). Example: itemAbility 5, level 12 and multiplier bonus 0.2 give 72.
    /// Each value is stored in itemCurrentAbility, and each group's sum is added once to
    /// GameManager.AD, AP or HP, which later purchases adjust in steps.
    /// </summary>
    private void InitItemCalculateAbility()
    {
        Lanvabex.Money tempAD = 0;
        Lanvabex.Money tempAP = 0;
        Lanvabex.Money tempHP = 0;

        for (int i = 0; i < itemPro_AD.Length; i++)
        {
            tempAD += itemPro_AD[i].itemAbility * DataManager.Instance.itemPossess_AD[i] * (itemPro_AD[i].itemAbility_bonus + 1);
            itemPro_AD[i].itemCurrentAbility = itemPro_AD[i].itemAbility * DataManager.Instance.itemPossess_AD[i] * (itemPro_AD[i].itemAbility_bonus + 1);
        }
        for (int i = 0; i < itemPro_AP.Length; i++)
        {
            tempAP += itemPro_AP[i].itemAbility * DataManager.Instance.itemPossess_AP[i] * (itemPro_AP[i].itemAbility_bonus + 1);
            itemPro_AP[i].itemCurrentAbility = itemPro_AP[i].itemAbility * DataManager.Instance.itemPossess_AP[i] * (itemPro_AP[i].itemAbility_bonus + 1);
        }
        for (int i = 0; i < itemPro_HP.Length; i++)
        {
            tempHP += itemPro_HP[i].itemAbility * DataManager.Instance.itemPossess_HP[i] * (itemPro_HP[i].itemAbility_bonus + 1);
            itemPro_HP[i].itemCurrentAbility = itemPro_HP[i].itemAbility * DataManager.Instance.itemPossess_HP[i] * (itemPro_HP[i].itemAbility_bonus + 1);
        }

        // Adds rather than assigns, so whatever the totals held before Start is kept and the
        // items' sums are laid on top.
        GameManager.AD += tempAD;
        GameManager.AP += tempAP;
        GameManager.HP += tempHP;
    }

    /// <summary>
    /// For levels above 1250, adds bonus[7] to all three multiples once per full hundred past 1200,
    /// whatever the item's group. The count is level / 100 - 12 with integer division: level 1299
    /// gives 0, level 1310 gives 1 and level 2450 gives 12. The purchase helpers below add one step
    /// per hundreds boundary crossed above 1250, which keeps live play and reloads in agreement.
    /// </summary>
    private void InitItemBonusAbove1200Level()
    {
        for (int i = 0; i < itemPro_AD.Length; i++)
        {
            if (DataManager.Instance.itemPossess_AD[i] > 1250)
            {
                GameManager.multipleAD += (DataManager.Instance.itemPossess_AD[i] / 100 - 12) * itemPro_AD[i].bonus[7];
                GameManager.multipleAP += (DataManager.Instance.itemPossess_AD[i] / 100 - 12) * itemPro_AD[i].bonus[7];
                GameManager.multipleHP += (DataManager.Instance.itemPossess_AD[i] / 100 - 12) * itemPro_AD[i].bonus[7];
            }
        }

        for (int i = 0; i < itemPro_AP.Length; i++)
        {
            if (DataManager.Instance.itemPossess_AP[i] > 1250)
            {
                GameManager.multipleAD += (DataManager.Instance.itemPossess_AP[i] / 100 - 12) * itemPro_AP[i].bonus[7];
                GameManager.multipleAP += (DataManager.Instance.itemPossess_AP[i] / 100 - 12) * itemPro_AP[i].bonus[7];
                GameManager.multipleHP += (DataManager.Instance.itemPossess_AP[i] / 100 - 12) * itemPro_AP[i].bonus[7];
            }
        }

        for (int i = 0; i < itemPro_HP.Length; i++)
        {
            if (DataManager.Instance.itemPossess_HP[i] > 1250)
            {
                GameManager.multipleAD += (DataManager.Instance.itemPossess_HP[i] / 100 - 12) * itemPro_HP[i].bonus[7];
                GameManager.multipleAP += (DataManager.Instance.itemPossess_HP[i] / 100 - 12) * itemPro_HP[i].bonus[7];
                GameManager.multipleHP += (DataManager.Instance.itemPossess_HP[i] / 100 - 12) * itemPro_HP[i].bonus[7];
            }
        }
    }

    /// <summary>
    /// Adds one bonus[7] step for an AD item to all three multiples. Callers use it after the
    /// level's hundreds value changed, and one purchase adds at most 10 levels, so at most one
    /// boundary is crossed. Example: 1295 to 1305 moves into hundred 13 and adds one step, the same
    /// as 1305 / 100 - 12 = 1 at load.
    /// </summary>
    private void AddItemBonusADAbove1200Level(int itemNum)
    {
        if (DataManager.Instance.itemPossess_AD[itemNum] > 1250)
        {
            GameManager.multipleAD += itemPro_AD[itemNum].bonus[7];
            GameManager.multipleAP += itemPro_AD[itemNum].bonus[7];
            GameManager.multipleHP += itemPro_AD[itemNum].bonus[7];
        }
    }

    /// <summary>
    /// One bonus[7] step for an AP item; like the AD version it raises all three multiples, not
    /// only AP.
    /// </summary>
    private void AddItemBonusAPAbove1200Level(int itemNum)
    {
        if (DataManager.Instance.itemPossess_AP[itemNum] > 1250)
        {
            GameManager.multipleAD += itemPro_AP[itemNum].bonus[7];
            GameManager.multipleAP += itemPro_AP[itemNum].bonus[7];
            GameManager.multipleHP += itemPro_AP[itemNum].bonus[7];
        }
    }

    /// <summary>
    /// One bonus[7] step for an HP item, also applied to all three multiples.
    /// </summary>
    private void AddItemBonusHPAbove1200Level(int itemNum)
    {
        if (DataManager.Instance.itemPossess_HP[itemNum] > 1250)
        {
            GameManager.multipleAD += itemPro_HP[itemNum].bonus[7];
            GameManager.multipleAP += itemPro_HP[itemNum].bonus[7];
            GameManager.multipleHP += itemPro_HP[itemNum].bonus[7];
        }
    }

    /// <summary>
    /// Recomputes itemRealCurrentAbility for every item in all groups from its current level and
    /// multiplier. Purchases read only the bought item afterwards. It must run after
    /// PlusStarAbility has raised itemAbility_bonus and after the level increase, or the correction
    /// would be based on the old multiplier or level.
    /// </summary>
    void TraceRealCurrentItemAbilitySum()
    {
        for (int i = 0; i < itemPro_AD.Length; i++)
        {
            itemPro_AD[i].itemRealCurrentAbility = itemPro_AD[i].itemAbility * DataManager.Instance.itemPossess_AD[i] * (itemPro_AD[i].itemAbility_bonus + 1);
        }
        for (int i = 0; i < itemPro_AP.Length; i++)
        {
            itemPro_AP[i].itemRealCurrentAbility = itemPro_AP[i].itemAbility * DataManager.Instance.itemPossess_AP[i] * (itemPro_AP[i].itemAbility_bonus + 1);
        }
        for (int i = 0; i < itemPro_HP.Length; i++)
        {
            itemPro_HP[i].itemRealCurrentAbility = itemPro_HP[i].itemAbility * DataManager.Instance.itemPossess_HP[i] * (itemPro_HP[i].itemAbility_bonus + 1);
        }
    }

    // 아이템의 텍스트 값 변경.
    private void SetTextItemAbility()
    {
        // Rewrites each row's labels from current state: language 1 selects Korean labels and any
        // other value English. The current-point label is recomputed from itemAbility * level *
        // (itemAbility_bonus + 1) rather than read from itemCurrentAbility. Rows without
        // itemLevelText are skipped entirely, including their star image.
        if(SaveAndLoad.languageNum == 1)
        {
            for (int i = 0; i < itemList_AD.Length; i++)
            {
                if (itemList_AD[i].itemLevelText != null)
                {
                    itemList_AD[i].itemLevelText.text = "Lv. " + DataManager.Instance.itemPossess_AD[i];
                    itemList_AD[i].currentPointText.text = "공격력: " + (itemPro_AD[i].itemAbility * DataManager.Instance.itemPossess_AD[i] * (itemPro_AD[i].itemAbility_bonus + 1)).ToString();
                    itemList_AD[i].purchasePriceText.text = "" + itemPro_AD[i].itemCurrentPrice.ToString();
                    // Gain from one more level at the current multiplier, the same amount a single
                    // purchase adds: itemAbility 10 with multiplier bonus 0.1 shows +11.
                    itemList_AD[i].increasePointText.text = "공격력\n+" + (itemPro_AD[i].itemAbility * (itemPro_AD[i].itemAbility_bonus + 1)).ToString();
                    // Eight stars fill the image: star count times 0.125. Level 60 has 3 stars and
                    // fills 0.375, and level 1200 or more fills 1.
                    itemList_AD[i].starImage.fillAmount = (int)SetStar(DataManager.Instance.itemPossess_AD[i]) * 0.125f;
                }
            }


            for (int i = 0; i < itemList_AP.Length; i++)
            {
                if (itemList_AP[i].itemLevelText != null)
                {
                    itemList_AP[i].itemLevelText.text = "Lv. " + DataManager.Instance.itemPossess_AP[i];
                    itemList_AP[i].currentPointText.text = "주문력: " + (itemPro_AP[i].itemAbility * DataManager.Instance.itemPossess_AP[i] * (itemPro_AP[i].itemAbility_bonus + 1)).ToString();
                    itemList_AP[i].purchasePriceText.text = "" + itemPro_AP[i].itemCurrentPrice.ToString();
                    itemList_AP[i].increasePointText.text = "주문력\n+" + (itemPro_AP[i].itemAbility * (itemPro_AP[i].itemAbility_bonus + 1)).ToString();
                    itemList_AP[i].starImage.fillAmount = (int)SetStar(DataManager.Instance.itemPossess_AP[i]) * 0.125f;
                }
            }

            for (int i = 0; i < itemList_HP.Length; i++)
            {
                if (itemList_HP[i].itemLevelText != null)
                {
                    itemList_HP[i].itemLevelText.text = "Lv. " + DataManager.Instance.itemPossess_HP[i];
                    itemList_HP[i].currentPointText.text = "체력: " + (itemPro_HP[i].itemAbility * DataManager.Instance.itemPossess_HP[i] * (itemPro_HP[i].itemAbility_bonus + 1)).ToString();
                    itemList_HP[i].purchasePriceText.text = "" + itemPro_HP[i].itemCurrentPrice.ToString();
                    itemList_HP[i].increasePointText.text = "체력\n+" + (itemPro_HP[i].itemAbility * (itemPro_HP[i].itemAbility_bonus + 1)).ToString();
                    itemList_HP[i].starImage.fillAmount = (int)SetStar(DataManager.Instance.itemPossess_HP[i]) * 0.125f;
                }
            }
        }
        else
        {
            // English branch. It matches the Korean branch label for label, so a change to one
            // branch needs the same change in the other.
            for (int i = 0; i < itemList_AD.Length; i++)
            {
                if (itemList_AD[i].itemLevelText != null)
                {
                    itemList_AD[i].itemLevelText.text = "Lv. " + DataManager.Instance.itemPossess_AD[i];
                    itemList_AD[i].currentPointText.text = "Attack Damage: " + (itemPro_AD[i].itemAbility * DataManager.Instance.itemPossess_AD[i] * (itemPro_AD[i].itemAbility_bonus + 1)).ToString();
                    itemList_AD[i].purchasePriceText.text = "" + itemPro_AD[i].itemCurrentPrice.ToString();
                    itemList_AD[i].increasePointText.text = "Attack Damage\n+" + (itemPro_AD[i].itemAbility * (itemPro_AD[i].itemAbility_bonus + 1)).ToString();
                    itemList_AD[i].starImage.fillAmount = (int)SetStar(DataManager.Instance.itemPossess_AD[i]) * 0.125f;
                }
            }


            for (int i = 0; i < itemList_AP.Length; i++)
            {
                if (itemList_AP[i].itemLevelText != null)
                {
                    itemList_AP[i].itemLevelText.text = "Lv. " + DataManager.Instance.itemPossess_AP[i];
                    itemList_AP[i].currentPointText.text = "Ability Power: " + (itemPro_AP[i].itemAbility * DataManager.Instance.itemPossess_AP[i] * (itemPro_AP[i].itemAbility_bonus + 1)).ToString();
                    itemList_AP[i].purchasePriceText.text = "" + itemPro_AP[i].itemCurrentPrice.ToString();
                    itemList_AP[i].increasePointText.text = "Ability Power\n+" + (itemPro_AP[i].itemAbility * (itemPro_AP[i].itemAbility_bonus + 1)).ToString();
                    itemList_AP[i].starImage.fillAmount = (int)SetStar(DataManager.Instance.itemPossess_AP[i]) * 0.125f;
                }
            }

            for (int i = 0; i < itemList_HP.Length; i++)
            {
                if (itemList_HP[i].itemLevelText != null)
                {
                    itemList_HP[i].itemLevelText.text = "Lv. " + DataManager.Instance.itemPossess_HP[i];
                    itemList_HP[i].currentPointText.text = "Health: " + (itemPro_HP[i].itemAbility * DataManager.Instance.itemPossess_HP[i] * (itemPro_HP[i].itemAbility_bonus + 1)).ToString();
                    itemList_HP[i].purchasePriceText.text = "" + itemPro_HP[i].itemCurrentPrice.ToString();
                    itemList_HP[i].increasePointText.text = "Health\n+" + (itemPro_HP[i].itemAbility * (itemPro_HP[i].itemAbility_bonus + 1)).ToString();
                    itemList_HP[i].starImage.fillAmount = (int)SetStar(DataManager.Instance.itemPossess_HP[i]) * 0.125f;
                }
            }
        }

    }

    // 버튼 클릭시 AD 아이템 구매
    public void Shop_Purchase_AD_Item(int itemNum)
    {
        // Buys one level of an AD item when currentGold covers itemCurrentPrice; otherwise it
        // plays the error sound and changes nothing. The hundreds value and star count are
        // captured before the level rises so both changes can be detected afterwards. The star
        // reward is applied before the per-level gain so that this gain already uses the new
        // multiplier.
        if (DataManager.Instance.currentGold >= itemPro_AD[itemNum].itemCurrentPrice)
        {
            SoundManager.Instance.BuySound();
            DataManager.Instance.currentGold -= itemPro_AD[itemNum].itemCurrentPrice;

            // Hundreds value of the level before the increase. Comparing it afterwards detects a
            // move into a new hundred for the bonus[7] step.
            int tempPossess = DataManager.Instance.itemPossess_AD[itemNum] / 100;

            // Cleared before PlusStarAbility so that only a multiplier change made by this
            // purchase triggers the correction below.
            haveDifference = false;
            tempStarNum = SetStar(DataManager.Instance.itemPossess_AD[itemNum]);
            DataManager.Instance.itemPossess_AD[itemNum]++;
            // The star count changes at levels 10, 25, 50, 100, 200, 400, 800 and 1200, and
            // PlusStarAbility then grants the reward of the star just reached.
            if (tempStarNum != SetStar(DataManager.Instance.itemPossess_AD[itemNum]))
            {
                PlusStarAbility(0, itemNum);

                // A new multiplier makes every owned level worth more than itemCurrentAbility
                // records. The correction adds real - (current + one level at the new rate), and
                // the step after this block adds that one level, so the total added is real -
                // current. Example: itemAbility 10, level 9 to 10, multiplier bonus 0 to 0.1:
                // current 90, real 110, per level 11, correction 9, then 11 more, 20 in all.
                if (haveDifference)
                {
                    TraceRealCurrentItemAbilitySum();
                    // GameManager.AD must change before itemCurrentAbility: both lines evaluate
                    // the same expression from itemCurrentAbility, so updating the total first
                    // would make the stat's increase come out as zero.
                    GameManager.AD += itemPro_AD[itemNum].itemRealCurrentAbility - (itemPro_AD[itemNum].itemCurrentAbility + itemPro_AD[itemNum].itemAbility * (itemPro_AD[itemNum].itemAbility_bonus + 1));
                    itemPro_AD[itemNum].itemCurrentAbility += itemPro_AD[itemNum].itemRealCurrentAbility - (itemPro_AD[itemNum].itemCurrentAbility + itemPro_AD[itemNum].itemAbility * (itemPro_AD[itemNum].itemAbility_bonus + 1));

                    haveDifference = false;
                }
            }

            // The level entered a new hundred, so one bonus[7] step may be due; the helper checks
            // again that the level is above 1250.
            if (tempPossess != DataManager.Instance.itemPossess_AD[itemNum] / 100)
            {
                if (DataManager.Instance.itemPossess_AD[itemNum] > 1250)
                {
                    AddItemBonusADAbove1200Level(itemNum);
                }
            }

            // Gain of the new level at the current multiplier, added to the shared stat and to the
            // item's running total by the same amount so the two stay in step.
            GameManager.AD += itemPro_AD[itemNum].itemAbility * (itemPro_AD[itemNum].itemAbility_bonus + 1);
            itemPro_AD[itemNum].itemCurrentAbility += itemPro_AD[itemNum].itemAbility * (itemPro_AD[itemNum].itemAbility_bonus + 1);

            // Prices are recomputed before the labels and button states, since both read
            // itemCurrentPrice.
            ItemCalculatePrice();
            SetTextItemAbility();
            ShowTextItemTopAbility();
            gameManager.SetText();
            masteryInfoManager.Mastery_ShowTextTopAbility();
            // After a single purchase, offers the next ten levels of the same item if currentGold
            // covers their combined price.
            Shop_Purchase_AD_25Item(itemNum);
            ItemPurchaseButtonActivation();
            SetUnlockImage();
        }
        else
        {
            SoundManager.Instance.ErrorSound();
        }
    }

    /// <summary>
    /// Prices the next ten levels of an AD item as the sum of basic price times ReplacePow at
    /// levels L to L + 9. Example: basic 100 at level 0 with weight 1.05 gives 100 * (1.05^10 - 1)
    /// / 0.05, about 1257.8. An affordable sum is shown on button_25, together with a click handler
    /// that charges exactly that sum.
    /// </summary>
    private void Shop_Purchase_AD_25Item(int num)
    {
        Lanvabex.Money sum = 0;
        for (int i = 0; i < 10; i++)
        {
            sum += itemPro_AD[num].itemBasicPrice * (Lanvabex.Money)ReplacePow(increasePriceWeight, DataManager.Instance.itemPossess_AD[num] + i);
        }

        // An unaffordable pack hides the button, so an offer made at a lower level can't be
        // bought at its old sum.
        if (DataManager.Instance.currentGold >= sum)
        {
            itemList_AD[num].purchasePrice25Text.text = "" + sum.ToString();
            itemList_AD[num].button_25.SetActive(true);
            // Old listeners are removed first so that a refreshed offer does not leave several
            // handlers that each charge on one click. The lambda captures num and this sum, so a
            // click charges the price computed when the offer was made.
            itemList_AD[num].button_25.GetComponent<Button>().onClick.RemoveAllListeners();
            itemList_AD[num].button_25.GetComponent<Button>().onClick.AddListener(() => SetAD25Price(num, sum));
            // Stops the earlier hide timer, so an offer refreshed within three seconds gets a full
            // three seconds and is not hidden by the older timer.
            if (button25ADCor[num] != null)
                StopCoroutine(button25ADCor[num]);
            button25ADCor[num] = StartCoroutine(Close25ADButton(itemList_AD[num].button_25));
        }
        else
        {
            itemList_AD[num].button_25.SetActive(false);
        }
    }
    /// <summary>
    /// Hides the given button after three seconds of scaled game time. WaitForSeconds follows
    /// Time.timeScale, so with a time scale of 0 the button stays visible.
    /// </summary>
    IEnumerator Close25ADButton(GameObject button)
    {
        yield return new WaitForSeconds(3f);
        button.SetActive(false);
    }
    /// <summary>
    /// Click handler for the AD ten-level offer. The gold check is repeated because currentGold can
    /// change during the three seconds the offer is visible. Otherwise it follows the single
    /// purchase step by step, with 10 levels in place of 1.
    /// </summary>
    private void SetAD25Price(int num, Lanvabex.Money sum)
    {
        if (DataManager.Instance.currentGold >= sum)
        {
            SoundManager.Instance.BuySound();
            DataManager.Instance.currentGold -= sum;

            int tempPossess = DataManager.Instance.itemPossess_AD[num] / 100;

            haveDifference = false;
            tempStarNum = SetStar(DataManager.Instance.itemPossess_AD[num]);
            // Adds ten levels at once. Consecutive star thresholds are at least 15 levels apart,
            // so ten levels cross at most one star, and PlusStarAbility's single tier is enough.
            DataManager.Instance.itemPossess_AD[num] += 10;
            if (tempStarNum != SetStar(DataManager.Instance.itemPossess_AD[num]))
            {
                PlusStarAbility(0, num);

                // Same correction as the single purchase, but ten levels at the new rate are
                // expected. Example: itemAbility 10, level 5 to 15, multiplier bonus 0 to 0.1:
                // current 50, real 165, ten levels 110, correction 5, then 110 more, 115 in all,
                // which is 165 - 50.
                if (haveDifference)
                {
                    TraceRealCurrentItemAbilitySum();
                    // The stat is updated before itemCurrentAbility because both lines read the
                    // same expression from itemCurrentAbility.
                    GameManager.AD += itemPro_AD[num].itemRealCurrentAbility - (itemPro_AD[num].itemCurrentAbility + 10 * (itemPro_AD[num].itemAbility * (itemPro_AD[num].itemAbility_bonus + 1)));
                    itemPro_AD[num].itemCurrentAbility += itemPro_AD[num].itemRealCurrentAbility - (itemPro_AD[num].itemCurrentAbility + 10 * (itemPro_AD[num].itemAbility * (itemPro_AD[num].itemAbility_bonus + 1)));

                    haveDifference = false;
                }
            }
            // Ten levels can cross at most one hundreds boundary, so one bonus[7] step covers it.
            if (tempPossess != DataManager.Instance.itemPossess_AD[num] / 100)
            {
                if (DataManager.Instance.itemPossess_AD[num] > 1250)
                {
                    AddItemBonusADAbove1200Level(num);
                }
            }
            // Ten levels' gain at the current multiplier, added to the stat and to the item's
            // running total alike.
            GameManager.AD += itemPro_AD[num].itemAbility * (itemPro_AD[num].itemAbility_bonus + 1) * 10;
            itemPro_AD[num].itemCurrentAbility += itemPro_AD[num].itemAbility * (itemPro_AD[num].itemAbility_bonus + 1) * 10;

            ItemCalculatePrice();
            SetTextItemAbility();
            ShowTextItemTopAbility();
            gameManager.SetText();
            masteryInfoManager.Mastery_ShowTextTopAbility();
            // Hidden first; the refresh below shows it again with the next ten levels' sum and a
            // new three-second timer if that sum is still affordable.
            itemList_AD[num].button_25.SetActive(false);
            Shop_Purchase_AD_25Item(num);
            ItemPurchaseButtonActivation();
            SetUnlockImage();
        }
        else
        {
            SoundManager.Instance.ErrorSound();
            // Removes an offer the player can no longer pay for, so a later click can't retry the
            // old sum.
            itemList_AD[num].button_25.SetActive(false);
        }
    }

    // 버튼 클릭시 AP 아이템 구매
    public void Shop_Purchase_AP_Item(int itemNum)
    {
        // AP version of the single purchase, with the same order of steps. Group index 1 selects
        // the AP switch in PlusStarAbility, and the gain goes to GameManager.AP.
        if (DataManager.Instance.currentGold >= itemPro_AP[itemNum].itemCurrentPrice)
        {
            SoundManager.Instance.BuySound();
            DataManager.Instance.currentGold -= itemPro_AP[itemNum].itemCurrentPrice;

            // Hundreds value before the increase, used to decide whether a bonus[7] step is due.
            int tempPossess = DataManager.Instance.itemPossess_AP[itemNum] / 100;

            // Cleared so only a multiplier change made by this purchase can trigger the
            // correction.
            haveDifference = false;
            tempStarNum = SetStar(DataManager.Instance.itemPossess_AP[itemNum]);
            DataManager.Instance.itemPossess_AP[itemNum]++;
            // Runs the star reward only when the level moved into a new star band.
            if (tempStarNum != SetStar(DataManager.Instance.itemPossess_AP[itemNum]))
            {
                PlusStarAbility(1, itemNum);

                // Correction for a multiplier change, with the same arithmetic as the AD path; the
                // AP stat is updated before itemCurrentAbility because both read the same
                // expression.
                if (haveDifference)
                {
                    TraceRealCurrentItemAbilitySum();
                    GameManager.AP += itemPro_AP[itemNum].itemRealCurrentAbility - (itemPro_AP[itemNum].itemCurrentAbility + itemPro_AP[itemNum].itemAbility * (itemPro_AP[itemNum].itemAbility_bonus + 1));
                    itemPro_AP[itemNum].itemCurrentAbility += itemPro_AP[itemNum].itemRealCurrentAbility - (itemPro_AP[itemNum].itemCurrentAbility + itemPro_AP[itemNum].itemAbility * (itemPro_AP[itemNum].itemAbility_bonus + 1));

                    haveDifference = false;
                }
            }

            // Entering a new hundred above level 1250 adds one bonus[7] step to all three
            // multiples.
            if (tempPossess != DataManager.Instance.itemPossess_AP[itemNum] / 100)
            {
                if (DataManager.Instance.itemPossess_AP[itemNum] > 1250)
                {
                    AddItemBonusAPAbove1200Level(itemNum);
                }
            }

            // Per-level gain at the current multiplier, added to the shared AP and to the item's
            // running total.
            GameManager.AP += itemPro_AP[itemNum].itemAbility * (itemPro_AP[itemNum].itemAbility_bonus + 1);
            itemPro_AP[itemNum].itemCurrentAbility += itemPro_AP[itemNum].itemAbility * (itemPro_AP[itemNum].itemAbility_bonus + 1);

            // Prices are refreshed before the labels and buttons that read them;
            // ShowTextItemTopAbility and the mastery summary then pick up the new AP.
            ItemCalculatePrice();
            SetTextItemAbility();
            ShowTextItemTopAbility();
            gameManager.SetText();
            masteryInfoManager.Mastery_ShowTextTopAbility();
            // Offers the next ten AP levels if their combined price is affordable.
            Shop_Purchase_AP_25Item(itemNum);
            ItemPurchaseButtonActivation();
            SetUnlockImage();
        }
        else
        {
            SoundManager.Instance.ErrorSound();
        }
    }


    /// <summary>
    /// AP ten-level offer, priced and wired like the AD one: the sum covers levels L to L + 9, the
    /// handler is SetAP25Price, and the hide timer is kept in button25APCor.
    /// </summary>
    private void Shop_Purchase_AP_25Item(int num)
    {
        Lanvabex.Money sum = 0;
        for (int i = 0; i < 10; i++)
        {
            sum += itemPro_AP[num].itemBasicPrice * (Lanvabex.Money)ReplacePow(increasePriceWeight, DataManager.Instance.itemPossess_AP[num] + i);
        }

        if (DataManager.Instance.currentGold >= sum)
        {
            itemList_AP[num].purchasePrice25Text.text = "" + sum.ToString();
            itemList_AP[num].button_25.SetActive(true);
            // Listeners are replaced rather than added, so one click triggers one pack purchase.
            itemList_AP[num].button_25.GetComponent<Button>().onClick.RemoveAllListeners();
            itemList_AP[num].button_25.GetComponent<Button>().onClick.AddListener(() => SetAP25Price(num, sum));
            // Stops the older timer so a refreshed offer stays visible for its own full three
            // seconds.
            if (button25APCor[num] != null)
                StopCoroutine(button25APCor[num]);
            button25APCor[num] = StartCoroutine(Close25APButton(itemList_AP[num].button_25));
        }
        else
        {
            itemList_AP[num].button_25.SetActive(false);
        }
    }
    /// <summary>
    /// Hides the AP offer after three seconds of scaled game time.
    /// </summary>
    IEnumerator Close25APButton(GameObject button)
    {
        yield return new WaitForSeconds(3f);
        button.SetActive(false);
    }
    /// <summary>
    /// Click handler for the AP ten-level pack. It checks gold again against the captured sum
    /// before charging, because gold may have changed since the offer appeared.
    /// </summary>
    private void SetAP25Price(int num, Lanvabex.Money sum)
    {
        if (DataManager.Instance.currentGold >= sum)
        {
            SoundManager.Instance.BuySound();
            DataManager.Instance.currentGold -= sum;

            int tempPossess = DataManager.Instance.itemPossess_AP[num] / 100;
            haveDifference = false;
            tempStarNum = SetStar(DataManager.Instance.itemPossess_AP[num]);
            // Ten levels at once; the star and hundreds checks below can each change by at most
            // one step.
            DataManager.Instance.itemPossess_AP[num] += 10;
            if (tempStarNum != SetStar(DataManager.Instance.itemPossess_AP[num]))
            {
                PlusStarAbility(1, num);

                // Correction with ten expected levels at the new rate, the same arithmetic as
                // SetAD25Price; the stat changes before itemCurrentAbility.
                if (haveDifference)
                {
                    TraceRealCurrentItemAbilitySum();
                    GameManager.AP += itemPro_AP[num].itemRealCurrentAbility - (itemPro_AP[num].itemCurrentAbility + 10 * (itemPro_AP[num].itemAbility * (itemPro_AP[num].itemAbility_bonus + 1)));
                    itemPro_AP[num].itemCurrentAbility += itemPro_AP[num].itemRealCurrentAbility - (itemPro_AP[num].itemCurrentAbility + 10 * (itemPro_AP[num].itemAbility * (itemPro_AP[num].itemAbility_bonus + 1)));

                    haveDifference = false;
                }
            }
            if (tempPossess != DataManager.Instance.itemPossess_AP[num] / 100)
            {
                if (DataManager.Instance.itemPossess_AP[num] > 1250)
                {
                    AddItemBonusAPAbove1200Level(num);
                }
            }

            // Ten levels' gain at the current multiplier, added to both the shared AP and the
            // item's total.
            GameManager.AP += itemPro_AP[num].itemAbility * (itemPro_AP[num].itemAbility_bonus + 1) * 10;
            itemPro_AP[num].itemCurrentAbility += itemPro_AP[num].itemAbility * (itemPro_AP[num].itemAbility_bonus + 1) * 10;
            ItemCalculatePrice();
            SetTextItemAbility();
            ShowTextItemTopAbility();
            gameManager.SetText();
            masteryInfoManager.Mastery_ShowTextTopAbility();
            // Hidden before the refresh, which shows it again only when the following ten levels
            // are affordable.
            itemList_AP[num].button_25.SetActive(false);
            Shop_Purchase_AP_25Item(num);
            ItemPurchaseButtonActivation();
            SetUnlockImage();
        }
        else
        {
            SoundManager.Instance.ErrorSound();
            // Removes the offer the player can no longer pay for.
            itemList_AP[num].button_25.SetActive(false);
        }
    }

    // 버튼 클릭시 HP 아이템 구매
    public void Shop_Purchase_HP_Item(int itemNum)
    {
        // HP version of the single purchase. It also adds the per-level gain to
        // DataManager.currentHp and calls gameManager.ResetHPBar, so current health rises along
        // with GameManager.HP when health is bought.
        if (DataManager.Instance.currentGold >= itemPro_HP[itemNum].itemCurrentPrice)
        {
            SoundManager.Instance.BuySound();
            DataManager.Instance.currentGold -= itemPro_HP[itemNum].itemCurrentPrice;

            // Hundreds value before the increase, for the bonus[7] check below.
            int tempPossess = DataManager.Instance.itemPossess_HP[itemNum] / 100;

            haveDifference = false;
            tempStarNum = SetStar(DataManager.Instance.itemPossess_HP[itemNum]);
            DataManager.Instance.itemPossess_HP[itemNum]++;
            // Runs the star reward only when the level moved into a new star band; group index 2
            // selects the HP switch.
            if (tempStarNum != SetStar(DataManager.Instance.itemPossess_HP[itemNum]))
            {
                PlusStarAbility(2, itemNum);

                // Same correction as the AD path, applied to GameManager.HP and to the item's
                // total, with the stat updated first.
                if (haveDifference)
                {
                    TraceRealCurrentItemAbilitySum();
                    GameManager.HP += itemPro_HP[itemNum].itemRealCurrentAbility - (itemPro_HP[itemNum].itemCurrentAbility + itemPro_HP[itemNum].itemAbility * (itemPro_HP[itemNum].itemAbility_bonus + 1));
                    itemPro_HP[itemNum].itemCurrentAbility += itemPro_HP[itemNum].itemRealCurrentAbility - (itemPro_HP[itemNum].itemCurrentAbility + itemPro_HP[itemNum].itemAbility * (itemPro_HP[itemNum].itemAbility_bonus + 1));

                    haveDifference = false;
                }
            }

            // Entering a new hundred above 1250 adds one bonus[7] step to all three multiples.
            if (tempPossess != DataManager.Instance.itemPossess_HP[itemNum] / 100)
            {
                if (DataManager.Instance.itemPossess_HP[itemNum] > 1250)
                {
                    AddItemBonusHPAbove1200Level(itemNum);
                }
            }

            // Gain of one level at the current multiplier, added to GameManager.HP and to the
            // item's total.
            GameManager.HP += itemPro_HP[itemNum].itemAbility * (itemPro_HP[itemNum].itemAbility_bonus + 1);
            itemPro_HP[itemNum].itemCurrentAbility += itemPro_HP[itemNum].itemAbility * (itemPro_HP[itemNum].itemAbility_bonus + 1);
            // Current health rises by the same per-level gain.
            DataManager.Instance.currentHp += itemPro_HP[itemNum].itemAbility * (itemPro_HP[itemNum].itemAbility_bonus + 1);

            ItemCalculatePrice();
            SetTextItemAbility();
            ShowTextItemTopAbility();
            gameManager.SetText();
            masteryInfoManager.Mastery_ShowTextTopAbility();
            // Called once GameManager.HP and currentHp already hold their new values.
            gameManager.ResetHPBar();
            Shop_Purchase_HP_25Item(itemNum);
            ItemPurchaseButtonActivation();
            SetUnlockImage();
        }
        else
        {
            SoundManager.Instance.ErrorSound();
        }
    }


    /// <summary>
    /// HP ten-level offer, priced and wired like the AD one, with SetHP25Price as handler and
    /// button25HPCor as timer slot. Example: basic 100 at level 20 with weight 1.05 sums 100 *
    /// 1.05^20 through 100 * 1.05^29.
    /// </summary>
    private void Shop_Purchase_HP_25Item(int num)
    {
        Lanvabex.Money sum = 0;
        for (int i = 0; i < 10; i++)
        {
            sum += itemPro_HP[num].itemBasicPrice * (Lanvabex.Money)ReplacePow(increasePriceWeight, DataManager.Instance.itemPossess_HP[num] + i);
        }

        if (DataManager.Instance.currentGold >= sum)
        {
            itemList_HP[num].purchasePrice25Text.text = "" + sum.ToString();
            itemList_HP[num].button_25.SetActive(true);
            // Replacing the listeners keeps one click to one pack purchase.
            itemList_HP[num].button_25.GetComponent<Button>().onClick.RemoveAllListeners();
            itemList_HP[num].button_25.GetComponent<Button>().onClick.AddListener(() => SetHP25Price(num, sum));
            // Stops the older timer so a refreshed offer stays up for its full three seconds.
            if (button25HPCor[num] != null)
                StopCoroutine(button25HPCor[num]);
            button25HPCor[num] = StartCoroutine(Close25HPButton(itemList_HP[num].button_25));
        }
        else
        {
            itemList_HP[num].button_25.SetActive(false);
        }
    }
    /// <summary>
    /// Hides the HP offer after three seconds of scaled game time.
    /// </summary>
    IEnumerator Close25HPButton(GameObject button)
    {
        yield return new WaitForSeconds(3f);
        button.SetActive(false);
    }

    /// <summary>
    /// Click handler for the HP ten-level pack. It checks gold again against the captured sum, then
    /// follows the single HP purchase with 10 levels, including the currentHp increase and the
    /// health bar call.
    /// </summary>
    private void SetHP25Price(int num, Lanvabex.Money sum)
    {
        if (DataManager.Instance.currentGold >= sum)
        {
            SoundManager.Instance.BuySound();
            DataManager.Instance.currentGold -= sum;

            int tempPossess = DataManager.Instance.itemPossess_HP[num] / 100;

            haveDifference = false;
            tempStarNum = SetStar(DataManager.Instance.itemPossess_HP[num]);
            // Ten levels at once; at most one star and one hundreds boundary can be crossed.
            DataManager.Instance.itemPossess_HP[num] += 10;
            if (tempStarNum != SetStar(DataManager.Instance.itemPossess_HP[num]))
            {
                PlusStarAbility(2, num);

                // Correction with ten expected levels at the new rate, applied to GameManager.HP
                // before itemCurrentAbility.
                if (haveDifference)
                {
                    TraceRealCurrentItemAbilitySum();
                    GameManager.HP += itemPro_HP[num].itemRealCurrentAbility - (itemPro_HP[num].itemCurrentAbility + 10 * (itemPro_HP[num].itemAbility * (itemPro_HP[num].itemAbility_bonus + 1)));
                    itemPro_HP[num].itemCurrentAbility += itemPro_HP[num].itemRealCurrentAbility - (itemPro_HP[num].itemCurrentAbility + 10 * (itemPro_HP[num].itemAbility * (itemPro_HP[num].itemAbility_bonus + 1)));

                    haveDifference = false;
                }
            }

            if (tempPossess != DataManager.Instance.itemPossess_HP[num] / 100)
            {
                if (DataManager.Instance.itemPossess_HP[num] > 1250)
                {
                    AddItemBonusHPAbove1200Level(num);
                }
            }

            // Ten levels' gain at the current multiplier, added to GameManager.HP and to the
            // item's total.
            GameManager.HP += itemPro_HP[num].itemAbility * (itemPro_HP[num].itemAbility_bonus + 1) * 10;
            itemPro_HP[num].itemCurrentAbility += itemPro_HP[num].itemAbility * (itemPro_HP[num].itemAbility_bonus + 1) * 10;
            // Current health rises by the same ten-level gain.
            DataManager.Instance.currentHp += itemPro_HP[num].itemAbility * (itemPro_HP[num].itemAbility_bonus + 1) * 10;

            ItemCalculatePrice();
            SetTextItemAbility();
            ShowTextItemTopAbility();
            gameManager.SetText();
            masteryInfoManager.Mastery_ShowTextTopAbility();
            // Called after HP and currentHp hold their new values.
            gameManager.ResetHPBar();
            // Hidden before the refresh, which shows it again only if the next ten levels are
            // affordable.
            itemList_HP[num].button_25.SetActive(false);
            Shop_Purchase_HP_25Item(num);
            ItemPurchaseButtonActivation();
            SetUnlockImage();
        }
        else
        {
            SoundManager.Instance.ErrorSound();
            // Removes the offer the player can no longer pay for.
            itemList_HP[num].button_25.SetActive(false);
        }
    }

    /// <summary>
    /// Maps a level to 0 to 8 stars: below 10 gives 0, and 10, 25, 50, 100, 200, 400, 800 and 1200
    /// each add one. Example: level 150 gives 4 and level 1199 gives 7. Negative levels fall into
    /// the first branch and give 0. The thresholds drive both the star rewards and the star image
    /// fill, so changing one shifts both.
    /// </summary>
    public int SetStar(int level)
    {
        if (level < 10)
        {
            return 0;
        }
        else if (level >= 10 && level < 25)
        {
            return 1;
        }
        else if (level >= 25 && level < 50)
        {
            return 2;
        }
        else if (level >= 50 && level < 100)
        {
            return 3;
        }
        else if (level >= 100 && level < 200)
        {
            return 4;
        }
        else if (level >= 200 && level < 400)
        {
            return 5;
        }
        else if (level >= 400 && level < 800)
        {
            return 6;
        }
        else if (level >= 800 && level < 1200)
        {
            return 7;
        }
        else if (level >= 1200)
        {
            return 8;
        }
        else
        {
            return 0;
        }
    }

    // 별에 따른 능력치 보정.
    private void InitSetStarAbility()
    {
        // Applies every star reward already earned when the game loads: star > k grants tier k, so
        // an item at star s gets tiers 0 to s - 1, and star 8 adds 15 to skipStageByReborn. The
        // result must equal PlusStarAbility applied one star at a time. Example: AD item 0 at
        // level 120 has 4 stars and gets bonus[0] and bonus[3] on its multiplier, bonus[1] on
        // critical chance and bonus[2] on multipleAD.
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[0]) > 0)
        {
            itemPro_AD[0].itemAbility_bonus += itemPro_AD[0].bonus[0];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[0]) > 1)
        {
            GameManager.criticalProbability += itemPro_AD[0].bonus[1];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[0]) > 2)
        {
            GameManager.multipleAD += itemPro_AD[0].bonus[2];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[0]) > 3)
        {
            itemPro_AD[0].itemAbility_bonus += itemPro_AD[0].bonus[3];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[0]) > 4)
        {
            GameManager.multipleAD += itemPro_AD[0].bonus[4];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[0]) > 5)
        {
            GameManager.criticalAdditionalDamage += itemPro_AD[0].bonus[5];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[0]) > 6)
        {
            GameManager.multipleAD += itemPro_AD[0].bonus[6];
            GameManager.multipleAP += itemPro_AD[0].bonus[6];
            GameManager.multipleHP += itemPro_AD[0].bonus[6];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[0]) > 7)
        {
            GameManager.skipStageByReborn += 15;
        }

        // AD item 1: the multiplier tiers are bonus[3] and bonus[4], reached at levels 100 and
        // 200. Levels 10 and 25 raise multipleAD, and its gold tiers come at levels 50 and 800.
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[1]) > 0)
        {
            GameManager.multipleAD += itemPro_AD[1].bonus[0];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[1]) > 1)
        {
            GameManager.multipleAD += itemPro_AD[1].bonus[1];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[1]) > 2)
        {
            GameManager.achieveGoldIncrease += itemPro_AD[1].bonus[2];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[1]) > 3)
        {
            itemPro_AD[1].itemAbility_bonus += itemPro_AD[1].bonus[3];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[1]) > 4)
        {
            itemPro_AD[1].itemAbility_bonus += itemPro_AD[1].bonus[4];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[1]) > 5)
        {
            GameManager.criticalProbability += itemPro_AD[1].bonus[5];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[1]) > 6)
        {
            GameManager.achieveGoldIncrease += itemPro_AD[1].bonus[6];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[1]) > 7)
        {
            GameManager.skipStageByReborn += 15;
        }

        // AD item 2: the multiplier tiers are bonus[1] at level 25 and bonus[6] at level 800.
        // bonus[0], bonus[4] and bonus[5] go to multipleAD and are reached at levels 10, 200 and
        // 400.
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[2]) > 0)
        {
            GameManager.multipleAD += itemPro_AD[2].bonus[0];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[2]) > 1)
        {
            itemPro_AD[2].itemAbility_bonus += itemPro_AD[2].bonus[1];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[2]) > 2)
        {
            GameManager.criticalProbability += itemPro_AD[2].bonus[2];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[2]) > 3)
        {
            GameManager.achieveGoldIncrease += itemPro_AD[2].bonus[3];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[2]) > 4)
        {
            GameManager.multipleAD += itemPro_AD[2].bonus[4];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[2]) > 5)
        {
            GameManager.multipleAD += itemPro_AD[2].bonus[5];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[2]) > 6)
        {
            itemPro_AD[2].itemAbility_bonus += itemPro_AD[2].bonus[6];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[2]) > 7)
        {
            GameManager.skipStageByReborn += 15;
        }

        // AD item 3: the multiplier tiers are at levels 10 and 800. bonus[1], from level 25,
        // raises all three multiples at once; later tiers add gold, critical chance and critical
        // damage.
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[3]) > 0)
        {
            itemPro_AD[3].itemAbility_bonus += itemPro_AD[3].bonus[0];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[3]) > 1)
        {
            GameManager.multipleAD += itemPro_AD[3].bonus[1];
            GameManager.multipleAP += itemPro_AD[3].bonus[1];
            GameManager.multipleHP += itemPro_AD[3].bonus[1];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[3]) > 2)
        {
            GameManager.achieveGoldIncrease += itemPro_AD[3].bonus[2];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[3]) > 3)
        {
            GameManager.criticalProbability += itemPro_AD[3].bonus[3];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[3]) > 4)
        {
            GameManager.criticalAdditionalDamage += itemPro_AD[3].bonus[4];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[3]) > 5)
        {
            GameManager.multipleAD += itemPro_AD[3].bonus[5];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[3]) > 6)
        {
            itemPro_AD[3].itemAbility_bonus += itemPro_AD[3].bonus[6];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[3]) > 7)
        {
            GameManager.skipStageByReborn += 15;
        }

        // AD item 4: its first two tiers, at levels 10 and 25, both raise the multiplier; the rest
        // go to multipleAD and the critical stats.
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[4]) > 0)
        {
            itemPro_AD[4].itemAbility_bonus += itemPro_AD[4].bonus[0];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[4]) > 1)
        {
            itemPro_AD[4].itemAbility_bonus += itemPro_AD[4].bonus[1];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[4]) > 2)
        {
            GameManager.multipleAD += itemPro_AD[4].bonus[2];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[4]) > 3)
        {
            GameManager.multipleAD += itemPro_AD[4].bonus[3];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[4]) > 4)
        {
            GameManager.criticalProbability += itemPro_AD[4].bonus[4];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[4]) > 5)
        {
            GameManager.criticalAdditionalDamage += itemPro_AD[4].bonus[5];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[4]) > 6)
        {
            GameManager.multipleAD += itemPro_AD[4].bonus[6];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[4]) > 7)
        {
            GameManager.skipStageByReborn += 15;
        }

        // AD item 5: a single multiplier tier, bonus[1] at level 25. It is the one AD item with a
        // defence tier, bonus[3] at level 100.
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[5]) > 0)
        {
            GameManager.multipleAD += itemPro_AD[5].bonus[0];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[5]) > 1)
        {
            itemPro_AD[5].itemAbility_bonus += itemPro_AD[5].bonus[1];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[5]) > 2)
        {
            GameManager.criticalProbability += itemPro_AD[5].bonus[2];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[5]) > 3)
        {
            GameManager.defencePoint += itemPro_AD[5].bonus[3];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[5]) > 4)
        {
            GameManager.multipleAD += itemPro_AD[5].bonus[4];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[5]) > 5)
        {
            GameManager.achieveGoldIncrease += itemPro_AD[5].bonus[5];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[5]) > 6)
        {
            GameManager.multipleAD += itemPro_AD[5].bonus[6];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[5]) > 7)
        {
            GameManager.skipStageByReborn += 15;
        }

        // AD item 6: the multiplier rises once, at level 10; the other tiers go to critical
        // damage, gold, critical chance and multipleAD. Example: level 450 has 6 stars and grants
        // bonus[0] through bonus[5].
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[6]) > 0)
        {
            itemPro_AD[6].itemAbility_bonus += itemPro_AD[6].bonus[0];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[6]) > 1)
        {
            GameManager.criticalAdditionalDamage += itemPro_AD[6].bonus[1];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[6]) > 2)
        {
            GameManager.achieveGoldIncrease += itemPro_AD[6].bonus[2];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[6]) > 3)
        {
            GameManager.criticalProbability += itemPro_AD[6].bonus[3];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[6]) > 4)
        {
            GameManager.criticalProbability += itemPro_AD[6].bonus[4];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[6]) > 5)
        {
            GameManager.multipleAD += itemPro_AD[6].bonus[5];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[6]) > 6)
        {
            GameManager.criticalAdditionalDamage += itemPro_AD[6].bonus[6];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[6]) > 7)
        {
            GameManager.skipStageByReborn += 15;
        }

        // AD item 7: one multiplier tier, at level 10. bonus[3] at level 100 and bonus[6] at level
        // 800 raise all three multiples.
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[7]) > 0)
        {
            itemPro_AD[7].itemAbility_bonus += itemPro_AD[7].bonus[0];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[7]) > 1)
        {
            GameManager.multipleAD += itemPro_AD[7].bonus[1];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[7]) > 2)
        {
            GameManager.multipleAD += itemPro_AD[7].bonus[2];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[7]) > 3)
        {
            GameManager.multipleAD += itemPro_AD[7].bonus[3];
            GameManager.multipleAP += itemPro_AD[7].bonus[3];
            GameManager.multipleHP += itemPro_AD[7].bonus[3];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[7]) > 4)
        {
            GameManager.multipleAD += itemPro_AD[7].bonus[4];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[7]) > 5)
        {
            GameManager.achieveGoldIncrease += itemPro_AD[7].bonus[5];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[7]) > 6)
        {
            GameManager.multipleAD += itemPro_AD[7].bonus[6];
            GameManager.multipleAP += itemPro_AD[7].bonus[6];
            GameManager.multipleHP += itemPro_AD[7].bonus[6];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[7]) > 7)
        {
            GameManager.skipStageByReborn += 15;
        }

        // AD item 8: three multiplier tiers, bonus[1], bonus[5] and bonus[6], at levels 25, 400
        // and 800. Its first tier, at level 10, adds critical chance.
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[8]) > 0)
        {
            GameManager.criticalProbability += itemPro_AD[8].bonus[0];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[8]) > 1)
        {
            itemPro_AD[8].itemAbility_bonus += itemPro_AD[8].bonus[1];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[8]) > 2)
        {
            GameManager.criticalAdditionalDamage += itemPro_AD[8].bonus[2];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[8]) > 3)
        {
            GameManager.achieveGoldIncrease += itemPro_AD[8].bonus[3];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[8]) > 4)
        {
            GameManager.multipleAD += itemPro_AD[8].bonus[4];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[8]) > 5)
        {
            itemPro_AD[8].itemAbility_bonus += itemPro_AD[8].bonus[5];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[8]) > 6)
        {
            itemPro_AD[8].itemAbility_bonus += itemPro_AD[8].bonus[6];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[8]) > 7)
        {
            GameManager.skipStageByReborn += 15;
        }

        // AD item 9: one multiplier tier, bonus[4] at level 200. bonus[2] at level 50 raises all
        // three multiples.
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[9]) > 0)
        {
            GameManager.multipleAD += itemPro_AD[9].bonus[0];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[9]) > 1)
        {
            GameManager.multipleAD += itemPro_AD[9].bonus[1];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[9]) > 2)
        {
            GameManager.multipleAD += itemPro_AD[9].bonus[2];
            GameManager.multipleAP += itemPro_AD[9].bonus[2];
            GameManager.multipleHP += itemPro_AD[9].bonus[2];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[9]) > 3)
        {
            GameManager.criticalAdditionalDamage += itemPro_AD[9].bonus[3];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[9]) > 4)
        {
            itemPro_AD[9].itemAbility_bonus += itemPro_AD[9].bonus[4];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[9]) > 5)
        {
            GameManager.criticalProbability += itemPro_AD[9].bonus[5];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[9]) > 6)
        {
            GameManager.multipleAD += itemPro_AD[9].bonus[6];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AD[9]) > 7)
        {
            GameManager.skipStageByReborn += 15;
        }

        ////////AP/////////////

        if ((int)SetStar(DataManager.Instance.itemPossess_AP[0]) > 0)
        {
            // AP item 0: the multiplier tiers are bonus[0], bonus[1] and bonus[3], at levels 10,
            // 25 and 100. bonus[6] at level 800 raises all three multiples.
            itemPro_AP[0].itemAbility_bonus += itemPro_AP[0].bonus[0];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[0]) > 1)
        {
            itemPro_AP[0].itemAbility_bonus += itemPro_AP[0].bonus[1];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[0]) > 2)
        {
            GameManager.multipleAP += itemPro_AP[0].bonus[2];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[0]) > 3)
        {
            itemPro_AP[0].itemAbility_bonus += itemPro_AP[0].bonus[3];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[0]) > 4)
        {
            GameManager.multipleAP += itemPro_AP[0].bonus[4];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[0]) > 5)
        {
            GameManager.criticalAdditionalDamage += itemPro_AP[0].bonus[5];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[0]) > 6)
        {
            GameManager.multipleAD += itemPro_AP[0].bonus[6];
            GameManager.multipleAP += itemPro_AP[0].bonus[6];
            GameManager.multipleHP += itemPro_AP[0].bonus[6];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[0]) > 7)
        {
            GameManager.skipStageByReborn += 15;
        }

        // AP item 1: the multiplier tiers are at levels 100 and 200. Three of its tiers, at levels
        // 25, 400 and 800, raise achieveGoldIncrease.
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[1]) > 0)
        {
            GameManager.multipleAP += itemPro_AP[1].bonus[0];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[1]) > 1)
        {
            GameManager.achieveGoldIncrease += itemPro_AP[1].bonus[1];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[1]) > 2)
        {
            GameManager.multipleAP += itemPro_AP[1].bonus[2];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[1]) > 3)
        {
            itemPro_AP[1].itemAbility_bonus += itemPro_AP[1].bonus[3];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[1]) > 4)
        {
            itemPro_AP[1].itemAbility_bonus += itemPro_AP[1].bonus[4];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[1]) > 5)
        {
            GameManager.achieveGoldIncrease += itemPro_AP[1].bonus[5];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[1]) > 6)
        {
            GameManager.achieveGoldIncrease += itemPro_AP[1].bonus[6];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[1]) > 7)
        {
            GameManager.skipStageByReborn += 15;
        }

        // AP item 2: the multiplier tiers are bonus[1] at level 25 and bonus[6] at level 800; the
        // rest go to multipleAP, critical damage and gold.
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[2]) > 0)
        {
            GameManager.multipleAP += itemPro_AP[2].bonus[0];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[2]) > 1)
        {
            itemPro_AP[2].itemAbility_bonus += itemPro_AP[2].bonus[1];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[2]) > 2)
        {
            GameManager.criticalAdditionalDamage += itemPro_AP[2].bonus[2];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[2]) > 3)
        {
            GameManager.achieveGoldIncrease += itemPro_AP[2].bonus[3];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[2]) > 4)
        {
            GameManager.multipleAP += itemPro_AP[2].bonus[4];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[2]) > 5)
        {
            GameManager.multipleAP += itemPro_AP[2].bonus[5];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[2]) > 6)
        {
            itemPro_AP[2].itemAbility_bonus += itemPro_AP[2].bonus[6];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[2]) > 7)
        {
            GameManager.skipStageByReborn += 15;
        }

        // AP item 3: the multiplier tiers are at levels 10 and 800. bonus[2] at level 50 raises
        // all three multiples, and two tiers, at levels 100 and 200, add critical damage.
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[3]) > 0)
        {
            itemPro_AP[3].itemAbility_bonus += itemPro_AP[3].bonus[0];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[3]) > 1)
        {
            GameManager.achieveGoldIncrease += itemPro_AP[3].bonus[1];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[3]) > 2)
        {
            GameManager.multipleAD += itemPro_AP[3].bonus[2];
            GameManager.multipleAP += itemPro_AP[3].bonus[2];
            GameManager.multipleHP += itemPro_AP[3].bonus[2];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[3]) > 3)
        {
            GameManager.criticalAdditionalDamage += itemPro_AP[3].bonus[3];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[3]) > 4)
        {
            GameManager.criticalAdditionalDamage += itemPro_AP[3].bonus[4];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[3]) > 5)
        {
            GameManager.multipleAP += itemPro_AP[3].bonus[5];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[3]) > 6)
        {
            itemPro_AP[3].itemAbility_bonus += itemPro_AP[3].bonus[6];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[3]) > 7)
        {
            GameManager.skipStageByReborn += 15;
        }

        // AP item 4: the multiplier tiers are at levels 10 and 25, followed by multipleAP at
        // levels 50 and 100. bonus[5] at level 400 adds critical chance.
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[4]) > 0)
        {
            itemPro_AP[4].itemAbility_bonus += itemPro_AP[4].bonus[0];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[4]) > 1)
        {
            itemPro_AP[4].itemAbility_bonus += itemPro_AP[4].bonus[1];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[4]) > 2)
        {
            GameManager.multipleAP += itemPro_AP[4].bonus[2];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[4]) > 3)
        {
            GameManager.multipleAP += itemPro_AP[4].bonus[3];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[4]) > 4)
        {
            GameManager.criticalAdditionalDamage += itemPro_AP[4].bonus[4];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[4]) > 5)
        {
            GameManager.criticalProbability += itemPro_AP[4].bonus[5];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[4]) > 6)
        {
            GameManager.multipleAP += itemPro_AP[4].bonus[6];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[4]) > 7)
        {
            GameManager.skipStageByReborn += 15;
        }

        // AP item 5 has no multiplier tier, so its purchases leave haveDifference false. Three of
        // its tiers, at levels 25, 50 and 400, raise all three multiples.
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[5]) > 0)
        {
            GameManager.multipleAP += itemPro_AP[5].bonus[0];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[5]) > 1)
        {
            GameManager.multipleAD += itemPro_AP[5].bonus[1];
            GameManager.multipleAP += itemPro_AP[5].bonus[1];
            GameManager.multipleHP += itemPro_AP[5].bonus[1];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[5]) > 2)
        {
            GameManager.multipleAD += itemPro_AP[5].bonus[2];
            GameManager.multipleAP += itemPro_AP[5].bonus[2];
            GameManager.multipleHP += itemPro_AP[5].bonus[2];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[5]) > 3)
        {
            GameManager.multipleAP += itemPro_AP[5].bonus[3];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[5]) > 4)
        {
            GameManager.achieveGoldIncrease += itemPro_AP[5].bonus[4];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[5]) > 5)
        {

            GameManager.multipleAD += itemPro_AP[5].bonus[5];
            GameManager.multipleAP += itemPro_AP[5].bonus[5];
            GameManager.multipleHP += itemPro_AP[5].bonus[5];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[5]) > 6)
        {
            GameManager.multipleAP += itemPro_AP[5].bonus[6];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[5]) > 7)
        {
            GameManager.skipStageByReborn += 15;
        }

        // AP item 6: the multiplier tiers are at levels 10 and 25. bonus[4] at level 200 adds
        // defence.
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[6]) > 0)
        {
            itemPro_AP[6].itemAbility_bonus += itemPro_AP[6].bonus[0];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[6]) > 1)
        {
            itemPro_AP[6].itemAbility_bonus += itemPro_AP[6].bonus[1];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[6]) > 2)
        {
            GameManager.criticalProbability += itemPro_AP[6].bonus[2];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[6]) > 3)
        {
            GameManager.achieveGoldIncrease += itemPro_AP[6].bonus[3];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[6]) > 4)
        {
            GameManager.defencePoint += itemPro_AP[6].bonus[4];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[6]) > 5)
        {
            GameManager.multipleAP += itemPro_AP[6].bonus[5];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[6]) > 6)
        {
            GameManager.criticalAdditionalDamage += itemPro_AP[6].bonus[6];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[6]) > 7)
        {
            GameManager.skipStageByReborn += 15;
        }

        // AP item 7: one multiplier tier, bonus[1] at level 25. bonus[5] and bonus[6], at levels
        // 400 and 800, raise all three multiples.
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[7]) > 0)
        {
            GameManager.multipleAP += itemPro_AP[7].bonus[0];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[7]) > 1)
        {
            itemPro_AP[7].itemAbility_bonus += itemPro_AP[7].bonus[1];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[7]) > 2)
        {
            GameManager.multipleAP += itemPro_AP[7].bonus[2];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[7]) > 3)
        {
            GameManager.achieveGoldIncrease += itemPro_AP[7].bonus[3];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[7]) > 4)
        {
            GameManager.multipleAP += itemPro_AP[7].bonus[4];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[7]) > 5)
        {
            GameManager.multipleAD += itemPro_AP[7].bonus[5];
            GameManager.multipleAP += itemPro_AP[7].bonus[5];
            GameManager.multipleHP += itemPro_AP[7].bonus[5];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[7]) > 6)
        {
            GameManager.multipleAD += itemPro_AP[7].bonus[6];
            GameManager.multipleAP += itemPro_AP[7].bonus[6];
            GameManager.multipleHP += itemPro_AP[7].bonus[6];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[7]) > 7)
        {
            GameManager.skipStageByReborn += 15;
        }

        // AP item 8: the multiplier tiers are at levels 10, 400 and 800. The tiers between them
        // add multipleAP, critical chance, critical damage and gold, in that order.
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[8]) > 0)
        {
            itemPro_AP[8].itemAbility_bonus += itemPro_AP[8].bonus[0];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[8]) > 1)
        {
            GameManager.multipleAP += itemPro_AP[8].bonus[1];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[8]) > 2)
        {
            GameManager.criticalProbability += itemPro_AP[8].bonus[2];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[8]) > 3)
        {
            GameManager.criticalAdditionalDamage += itemPro_AP[8].bonus[3];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[8]) > 4)
        {
            GameManager.achieveGoldIncrease += itemPro_AP[8].bonus[4];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[8]) > 5)
        {
            itemPro_AP[8].itemAbility_bonus += itemPro_AP[8].bonus[5];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[8]) > 6)
        {
            itemPro_AP[8].itemAbility_bonus += itemPro_AP[8].bonus[6];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[8]) > 7)
        {
            GameManager.skipStageByReborn += 15;
        }

        // AP item 9: one multiplier tier, bonus[5] at level 400. bonus[3] at level 100 raises all
        // three multiples.
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[9]) > 0)
        {
            GameManager.multipleAP += itemPro_AP[9].bonus[0];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[9]) > 1)
        {
            GameManager.multipleAP += itemPro_AP[9].bonus[1];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[9]) > 2)
        {
            GameManager.achieveGoldIncrease += itemPro_AP[9].bonus[2];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[9]) > 3)
        {
            GameManager.multipleAD += itemPro_AP[9].bonus[3];
            GameManager.multipleAP += itemPro_AP[9].bonus[3];
            GameManager.multipleHP += itemPro_AP[9].bonus[3];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[9]) > 4)
        {
            GameManager.multipleAP += itemPro_AP[9].bonus[4];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[9]) > 5)
        {
            itemPro_AP[9].itemAbility_bonus += itemPro_AP[9].bonus[5];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[9]) > 6)
        {
            GameManager.multipleAP += itemPro_AP[9].bonus[6];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_AP[9]) > 7)
        {
            GameManager.skipStageByReborn += 15;
        }

        ///////HP/////////

        if ((int)SetStar(DataManager.Instance.itemPossess_HP[0]) > 0)
        {
            // HP item 0: the multiplier tiers are bonus[0] and bonus[3], at levels 10 and 100.
            // bonus[1] at level 25 adds defence, and bonus[6] at level 800 raises all three
            // multiples.
            itemPro_HP[0].itemAbility_bonus += itemPro_HP[0].bonus[0];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[0]) > 1)
        {
            GameManager.defencePoint += itemPro_HP[0].bonus[1];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[0]) > 2)
        {
            GameManager.multipleHP += itemPro_HP[0].bonus[2];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[0]) > 3)
        {
            itemPro_HP[0].itemAbility_bonus += itemPro_HP[0].bonus[3];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[0]) > 4)
        {
            GameManager.multipleHP += itemPro_HP[0].bonus[4];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[0]) > 5)
        {
            GameManager.criticalAdditionalDamage += itemPro_HP[0].bonus[5];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[0]) > 6)
        {
            GameManager.multipleAD += itemPro_HP[0].bonus[6];
            GameManager.multipleAP += itemPro_HP[0].bonus[6];
            GameManager.multipleHP += itemPro_HP[0].bonus[6];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[0]) > 7)
        {
            GameManager.skipStageByReborn += 15;
        }

        // HP item 1: the multiplier tiers are at levels 100 and 200. Its first tier, at level 10,
        // adds gold, and so do those at 400 and 800.
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[1]) > 0)
        {
            GameManager.achieveGoldIncrease += itemPro_HP[1].bonus[0];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[1]) > 1)
        {
            GameManager.multipleHP += itemPro_HP[1].bonus[1];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[1]) > 2)
        {
            GameManager.multipleHP += itemPro_HP[1].bonus[2];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[1]) > 3)
        {
            itemPro_HP[1].itemAbility_bonus += itemPro_HP[1].bonus[3];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[1]) > 4)
        {
            itemPro_HP[1].itemAbility_bonus += itemPro_HP[1].bonus[4];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[1]) > 5)
        {
            GameManager.achieveGoldIncrease += itemPro_HP[1].bonus[5];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[1]) > 6)
        {
            GameManager.achieveGoldIncrease += itemPro_HP[1].bonus[6];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[1]) > 7)
        {
            GameManager.skipStageByReborn += 15;
        }

        // HP item 2: the multiplier tiers are bonus[1] at level 25 and bonus[6] at level 800.
        // bonus[2] at level 50 adds defence.
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[2]) > 0)
        {
            GameManager.multipleHP += itemPro_HP[2].bonus[0];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[2]) > 1)
        {
            itemPro_HP[2].itemAbility_bonus += itemPro_HP[2].bonus[1];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[2]) > 2)
        {
            GameManager.defencePoint += itemPro_HP[2].bonus[2];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[2]) > 3)
        {
            GameManager.achieveGoldIncrease += itemPro_HP[2].bonus[3];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[2]) > 4)
        {
            GameManager.multipleHP += itemPro_HP[2].bonus[4];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[2]) > 5)
        {
            GameManager.multipleHP += itemPro_HP[2].bonus[5];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[2]) > 6)
        {
            itemPro_HP[2].itemAbility_bonus += itemPro_HP[2].bonus[6];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[2]) > 7)
        {
            GameManager.skipStageByReborn += 15;
        }

        // HP item 3: the multiplier tiers are at levels 10 and 800. bonus[1] at level 25 raises
        // all three multiples, and bonus[4] at level 200 adds defence.
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[3]) > 0)
        {
            itemPro_HP[3].itemAbility_bonus += itemPro_HP[3].bonus[0];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[3]) > 1)
        {
            GameManager.multipleAD += itemPro_HP[3].bonus[1];
            GameManager.multipleAP += itemPro_HP[3].bonus[1];
            GameManager.multipleHP += itemPro_HP[3].bonus[1];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[3]) > 2)
        {
            GameManager.achieveGoldIncrease += itemPro_HP[3].bonus[2];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[3]) > 3)
        {
            GameManager.criticalAdditionalDamage += itemPro_HP[3].bonus[3];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[3]) > 4)
        {
            GameManager.defencePoint += itemPro_HP[3].bonus[4];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[3]) > 5)
        {
            GameManager.multipleHP += itemPro_HP[3].bonus[5];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[3]) > 6)
        {
            itemPro_HP[3].itemAbility_bonus += itemPro_HP[3].bonus[6];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[3]) > 7)
        {
            GameManager.skipStageByReborn += 15;
        }

        // HP item 4: the multiplier tiers are at levels 10 and 25. bonus[4] and bonus[5], at
        // levels 200 and 400, add critical chance and critical damage.
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[4]) > 0)
        {
            itemPro_HP[4].itemAbility_bonus += itemPro_HP[4].bonus[0];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[4]) > 1)
        {
            itemPro_HP[4].itemAbility_bonus += itemPro_HP[4].bonus[1];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[4]) > 2)
        {
            GameManager.multipleHP += itemPro_HP[4].bonus[2];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[4]) > 3)
        {
            GameManager.multipleHP += itemPro_HP[4].bonus[3];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[4]) > 4)
        {
            GameManager.criticalProbability += itemPro_HP[4].bonus[4];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[4]) > 5)
        {
            GameManager.criticalAdditionalDamage += itemPro_HP[4].bonus[5];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[4]) > 6)
        {
            GameManager.multipleHP += itemPro_HP[4].bonus[6];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[4]) > 7)
        {
            GameManager.skipStageByReborn += 15;
        }

        // HP item 5: one multiplier tier, bonus[1] at level 25. bonus[5] at level 400 raises all
        // three multiples.
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[5]) > 0)
        {
            GameManager.multipleHP += itemPro_HP[5].bonus[0];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[5]) > 1)
        {
            itemPro_HP[5].itemAbility_bonus += itemPro_HP[5].bonus[1];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[5]) > 2)
        {
            GameManager.defencePoint += itemPro_HP[5].bonus[2];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[5]) > 3)
        {
            GameManager.multipleHP += itemPro_HP[5].bonus[3];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[5]) > 4)
        {
            GameManager.achieveGoldIncrease += itemPro_HP[5].bonus[4];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[5]) > 5)
        {

            GameManager.multipleAD += itemPro_HP[5].bonus[5];
            GameManager.multipleAP += itemPro_HP[5].bonus[5];
            GameManager.multipleHP += itemPro_HP[5].bonus[5];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[5]) > 6)
        {
            GameManager.multipleHP += itemPro_HP[5].bonus[6];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[5]) > 7)
        {
            GameManager.skipStageByReborn += 15;
        }

        // HP item 6: the multiplier tiers are at levels 10 and 25, and it has two defence tiers,
        // bonus[2] at level 50 and bonus[4] at level 200.
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[6]) > 0)
        {
            itemPro_HP[6].itemAbility_bonus += itemPro_HP[6].bonus[0];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[6]) > 1)
        {
            itemPro_HP[6].itemAbility_bonus += itemPro_HP[6].bonus[1];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[6]) > 2)
        {
            GameManager.defencePoint += itemPro_HP[6].bonus[2];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[6]) > 3)
        {
            GameManager.achieveGoldIncrease += itemPro_HP[6].bonus[3];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[6]) > 4)
        {
            GameManager.defencePoint += itemPro_HP[6].bonus[4];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[6]) > 5)
        {
            GameManager.multipleHP += itemPro_HP[6].bonus[5];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[6]) > 6)
        {
            GameManager.criticalAdditionalDamage += itemPro_HP[6].bonus[6];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[6]) > 7)
        {
            GameManager.skipStageByReborn += 15;
        }

        // HP item 7: one multiplier tier, bonus[1] at level 25. bonus[6] at level 800 raises all
        // three multiples.
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[7]) > 0)
        {
            GameManager.multipleHP += itemPro_HP[7].bonus[0];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[7]) > 1)
        {
            itemPro_HP[7].itemAbility_bonus += itemPro_HP[7].bonus[1];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[7]) > 2)
        {
            GameManager.multipleHP += itemPro_HP[7].bonus[2];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[7]) > 3)
        {
            GameManager.defencePoint += itemPro_HP[7].bonus[3];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[7]) > 4)
        {
            GameManager.multipleHP += itemPro_HP[7].bonus[4];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[7]) > 5)
        {
            GameManager.achieveGoldIncrease += itemPro_HP[7].bonus[5];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[7]) > 6)
        {
            GameManager.multipleAD += itemPro_HP[7].bonus[6];
            GameManager.multipleAP += itemPro_HP[7].bonus[6];
            GameManager.multipleHP += itemPro_HP[7].bonus[6];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[7]) > 7)
        {
            GameManager.skipStageByReborn += 15;
        }

        // HP item 8: the multiplier tiers are at levels 10, 400 and 800.
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[8]) > 0)
        {
            itemPro_HP[8].itemAbility_bonus += itemPro_HP[8].bonus[0];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[8]) > 1)
        {
            GameManager.multipleHP += itemPro_HP[8].bonus[1];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[8]) > 2)
        {
            GameManager.defencePoint += itemPro_HP[8].bonus[2];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[8]) > 3)
        {
            GameManager.achieveGoldIncrease += itemPro_HP[8].bonus[3];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[8]) > 4)
        {
            GameManager.criticalAdditionalDamage += itemPro_HP[8].bonus[4];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[8]) > 5)
        {
            itemPro_HP[8].itemAbility_bonus += itemPro_HP[8].bonus[5];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[8]) > 6)
        {
            itemPro_HP[8].itemAbility_bonus += itemPro_HP[8].bonus[6];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[8]) > 7)
        {
            GameManager.skipStageByReborn += 15;
        }

        // HP item 9: one multiplier tier, bonus[4] at level 200; bonus[3] at level 100 raises all
        // three multiples. Each of the thirty blocks adds 15 to skipStageByReborn at star 8, so
        // thirty items at level 1200 or more add 450 at load.
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[9]) > 0)
        {
            GameManager.multipleHP += itemPro_HP[9].bonus[0];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[9]) > 1)
        {
            GameManager.achieveGoldIncrease += itemPro_HP[9].bonus[1];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[9]) > 2)
        {
            GameManager.multipleHP += itemPro_HP[9].bonus[2];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[9]) > 3)
        {
            GameManager.multipleAD += itemPro_HP[9].bonus[3];
            GameManager.multipleAP += itemPro_HP[9].bonus[3];
            GameManager.multipleHP += itemPro_HP[9].bonus[3];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[9]) > 4)
        {
            itemPro_HP[9].itemAbility_bonus += itemPro_HP[9].bonus[4];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[9]) > 5)
        {
            GameManager.multipleHP += itemPro_HP[9].bonus[5];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[9]) > 6)
        {
            GameManager.multipleHP += itemPro_HP[9].bonus[6];
        }
        if ((int)SetStar(DataManager.Instance.itemPossess_HP[9]) > 7)
        {
            GameManager.skipStageByReborn += 15;
        }
    }

    // 레벨을 체크하고 별을 기준으로, 그 별에 따른 능력치를 적응.
    private void PlusStarAbility(int abilityNum, int itemNum)
    {
        // Grants the reward of the star the item has now. abilityNum picks the group (0 AD, 1 AP,
        // 2 HP) and itemNum picks the item; values outside 0 to 9 match no case and change
        // nothing. Callers run it only after a star change, since on an unchanged star it would
        // grant that star's reward again. Star N here must grant what the star > N - 1 test grants
        // in InitSetStarAbility.
        if (abilityNum == 0)
        {
            switch (itemNum)
            {
                // AD item 0: stars 1 and 4 change the multiplier and set haveDifference. Star 8
                // adds 15 to skipStageByReborn, as in every case of this method.
                case 0:
                    if ((int)SetStar(DataManager.Instance.itemPossess_AD[0]) == 1)
                    {
                        itemPro_AD[0].itemAbility_bonus += itemPro_AD[0].bonus[0];
                        // Setting the flag is what makes the buyer recompute this item's total
                        // with the raised multiplier. A multiplier branch without it would leave
                        // the owned levels counted at the old rate.
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[0]) == 2)
                    {
                        GameManager.criticalProbability += itemPro_AD[0].bonus[1];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[0]) == 3)
                    {
                        GameManager.multipleAD += itemPro_AD[0].bonus[2];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[0]) == 4)
                    {
                        itemPro_AD[0].itemAbility_bonus += itemPro_AD[0].bonus[3];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[0]) == 5)
                    {
                        GameManager.multipleAD += itemPro_AD[0].bonus[4];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[0]) == 6)
                    {
                        GameManager.criticalAdditionalDamage += itemPro_AD[0].bonus[5];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[0]) == 7)
                    {
                        GameManager.multipleAD += itemPro_AD[0].bonus[6];
                        GameManager.multipleAP += itemPro_AD[0].bonus[6];
                        GameManager.multipleHP += itemPro_AD[0].bonus[6];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[0]) == 8)
                    {
                        GameManager.skipStageByReborn += 15;
                    }
                    break;
                // AD item 1: stars 4 and 5 set haveDifference; stars 1 and 2 both go to
                // multipleAD.
                case 1:
                    if ((int)SetStar(DataManager.Instance.itemPossess_AD[1]) == 1)
                    {
                        GameManager.multipleAD += itemPro_AD[1].bonus[0];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[1]) == 2)
                    {
                        GameManager.multipleAD += itemPro_AD[1].bonus[1];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[1]) == 3)
                    {
                        GameManager.achieveGoldIncrease += itemPro_AD[1].bonus[2];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[1]) == 4)
                    {
                        itemPro_AD[1].itemAbility_bonus += itemPro_AD[1].bonus[3];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[1]) == 5)
                    {
                        itemPro_AD[1].itemAbility_bonus += itemPro_AD[1].bonus[4];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[1]) == 6)
                    {
                        GameManager.criticalProbability += itemPro_AD[1].bonus[5];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[1]) == 7)
                    {
                        GameManager.achieveGoldIncrease += itemPro_AD[1].bonus[6];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[1]) == 8)
                    {
                        GameManager.skipStageByReborn += 15;
                    }
                    break;
                // AD item 2: stars 2 and 7 set haveDifference.
                case 2:
                    if ((int)SetStar(DataManager.Instance.itemPossess_AD[2]) == 1)
                    {
                        GameManager.multipleAD += itemPro_AD[2].bonus[0];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[2]) == 2)
                    {
                        itemPro_AD[2].itemAbility_bonus += itemPro_AD[2].bonus[1];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[2]) == 3)
                    {
                        GameManager.criticalProbability += itemPro_AD[2].bonus[2];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[2]) == 4)
                    {
                        GameManager.achieveGoldIncrease += itemPro_AD[2].bonus[3];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[2]) == 5)
                    {
                        GameManager.multipleAD += itemPro_AD[2].bonus[4];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[2]) == 6)
                    {
                        GameManager.multipleAD += itemPro_AD[2].bonus[5];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[2]) == 7)
                    {
                        itemPro_AD[2].itemAbility_bonus += itemPro_AD[2].bonus[6];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[2]) == 8)
                    {
                        GameManager.skipStageByReborn += 15;
                    }
                    break;
                // AD item 3: stars 1 and 7 set haveDifference; star 2 raises all three multiples.
                case 3:
                    if ((int)SetStar(DataManager.Instance.itemPossess_AD[3]) == 1)
                    {
                        itemPro_AD[3].itemAbility_bonus += itemPro_AD[3].bonus[0];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[3]) == 2)
                    {
                        GameManager.multipleAD += itemPro_AD[3].bonus[1];
                        GameManager.multipleAP += itemPro_AD[3].bonus[1];
                        GameManager.multipleHP += itemPro_AD[3].bonus[1];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[3]) == 3)
                    {
                        GameManager.achieveGoldIncrease += itemPro_AD[3].bonus[2];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[3]) == 4)
                    {
                        GameManager.criticalProbability += itemPro_AD[3].bonus[3];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[3]) == 5)
                    {
                        GameManager.criticalAdditionalDamage += itemPro_AD[3].bonus[4];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[3]) == 6)
                    {
                        GameManager.multipleAD += itemPro_AD[3].bonus[5];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[3]) == 7)
                    {
                        itemPro_AD[3].itemAbility_bonus += itemPro_AD[3].bonus[6];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[3]) == 8)
                    {
                        GameManager.skipStageByReborn += 15;
                    }
                    break;
                // AD item 4: stars 1 and 2 set haveDifference, so its first two star crossings, at
                // levels 10 and 25, trigger the correction.
                case 4:
                    if ((int)SetStar(DataManager.Instance.itemPossess_AD[4]) == 1)
                    {
                        itemPro_AD[4].itemAbility_bonus += itemPro_AD[4].bonus[0];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[4]) == 2)
                    {
                        itemPro_AD[4].itemAbility_bonus += itemPro_AD[4].bonus[1];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[4]) == 3)
                    {
                        GameManager.multipleAD += itemPro_AD[4].bonus[2];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[4]) == 4)
                    {
                        GameManager.multipleAD += itemPro_AD[4].bonus[3];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[4]) == 5)
                    {
                        GameManager.criticalProbability += itemPro_AD[4].bonus[4];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[4]) == 6)
                    {
                        GameManager.criticalAdditionalDamage += itemPro_AD[4].bonus[5];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[4]) == 7)
                    {
                        GameManager.multipleAD += itemPro_AD[4].bonus[6];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[4]) == 8)
                    {
                        GameManager.skipStageByReborn += 15;
                    }
                    break;
                // AD item 5: only star 2 sets haveDifference; star 4 is its defence tier.
                case 5:
                    if ((int)SetStar(DataManager.Instance.itemPossess_AD[5]) == 1)
                    {
                        GameManager.multipleAD += itemPro_AD[5].bonus[0];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[5]) == 2)
                    {
                        itemPro_AD[5].itemAbility_bonus += itemPro_AD[5].bonus[1];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[5]) == 3)
                    {
                        GameManager.criticalProbability += itemPro_AD[5].bonus[2];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[5]) == 4)
                    {
                        GameManager.defencePoint += itemPro_AD[5].bonus[3];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[5]) == 5)
                    {
                        GameManager.multipleAD += itemPro_AD[5].bonus[4];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[5]) == 6)
                    {
                        GameManager.achieveGoldIncrease += itemPro_AD[5].bonus[5];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[5]) == 7)
                    {
                        GameManager.multipleAD += itemPro_AD[5].bonus[6];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[5]) == 8)
                    {
                        GameManager.skipStageByReborn += 15;
                    }
                    break;
                // AD item 6: only star 1 sets haveDifference; stars 4 and 5 both add critical
                // chance.
                case 6:
                    if ((int)SetStar(DataManager.Instance.itemPossess_AD[6]) == 1)
                    {
                        itemPro_AD[6].itemAbility_bonus += itemPro_AD[6].bonus[0];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[6]) == 2)
                    {
                        GameManager.criticalAdditionalDamage += itemPro_AD[6].bonus[1];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[6]) == 3)
                    {
                        GameManager.achieveGoldIncrease += itemPro_AD[6].bonus[2];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[6]) == 4)
                    {
                        GameManager.criticalProbability += itemPro_AD[6].bonus[3];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[6]) == 5)
                    {
                        GameManager.criticalProbability += itemPro_AD[6].bonus[4];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[6]) == 6)
                    {
                        GameManager.multipleAD += itemPro_AD[6].bonus[5];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[6]) == 7)
                    {
                        GameManager.criticalAdditionalDamage += itemPro_AD[6].bonus[6];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[6]) == 8)
                    {
                        GameManager.skipStageByReborn += 15;
                    }
                    break;
                // AD item 7: only star 1 sets haveDifference; stars 4 and 7 raise all three
                // multiples.
                case 7:
                    if ((int)SetStar(DataManager.Instance.itemPossess_AD[7]) == 1)
                    {
                        itemPro_AD[7].itemAbility_bonus += itemPro_AD[7].bonus[0];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[7]) == 2)
                    {
                        GameManager.multipleAD += itemPro_AD[7].bonus[1];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[7]) == 3)
                    {
                        GameManager.multipleAD += itemPro_AD[7].bonus[2];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[7]) == 4)
                    {
                        GameManager.multipleAD += itemPro_AD[7].bonus[3];
                        GameManager.multipleAP += itemPro_AD[7].bonus[3];
                        GameManager.multipleHP += itemPro_AD[7].bonus[3];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[7]) == 5)
                    {
                        GameManager.multipleAD += itemPro_AD[7].bonus[4];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[7]) == 6)
                    {
                        GameManager.achieveGoldIncrease += itemPro_AD[7].bonus[5];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[7]) == 7)
                    {
                        GameManager.multipleAD += itemPro_AD[7].bonus[6];
                        GameManager.multipleAP += itemPro_AD[7].bonus[6];
                        GameManager.multipleHP += itemPro_AD[7].bonus[6];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[7]) == 8)
                    {
                        GameManager.skipStageByReborn += 15;
                    }
                    break;
                // AD item 8: stars 2, 6 and 7 set haveDifference, so crossing level 25, then 400,
                // then 800 each trigger the correction.
                case 8:
                    if ((int)SetStar(DataManager.Instance.itemPossess_AD[8]) == 1)
                    {
                        GameManager.criticalProbability += itemPro_AD[8].bonus[0];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[8]) == 2)
                    {
                        itemPro_AD[8].itemAbility_bonus += itemPro_AD[8].bonus[1];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[8]) == 3)
                    {
                        GameManager.criticalAdditionalDamage += itemPro_AD[8].bonus[2];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[8]) == 4)
                    {
                        GameManager.achieveGoldIncrease += itemPro_AD[8].bonus[3];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[8]) == 5)
                    {
                        GameManager.multipleAD += itemPro_AD[8].bonus[4];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[8]) == 6)
                    {
                        itemPro_AD[8].itemAbility_bonus += itemPro_AD[8].bonus[5];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[8]) == 7)
                    {
                        itemPro_AD[8].itemAbility_bonus += itemPro_AD[8].bonus[6];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[8]) == 8)
                    {
                        GameManager.skipStageByReborn += 15;
                    }
                    break;
                // AD item 9: only star 5 sets haveDifference; star 3 raises all three multiples.
                case 9:
                    if ((int)SetStar(DataManager.Instance.itemPossess_AD[9]) == 1)
                    {
                        GameManager.multipleAD += itemPro_AD[9].bonus[0];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[9]) == 2)
                    {
                        GameManager.multipleAD += itemPro_AD[9].bonus[1];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[9]) == 3)
                    {
                        GameManager.multipleAD += itemPro_AD[9].bonus[2];
                        GameManager.multipleAP += itemPro_AD[9].bonus[2];
                        GameManager.multipleHP += itemPro_AD[9].bonus[2];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[9]) == 4)
                    {
                        GameManager.criticalAdditionalDamage += itemPro_AD[9].bonus[3];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[9]) == 5)
                    {
                        itemPro_AD[9].itemAbility_bonus += itemPro_AD[9].bonus[4];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[9]) == 6)
                    {
                        GameManager.criticalProbability += itemPro_AD[9].bonus[5];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[9]) == 7)
                    {
                        GameManager.multipleAD += itemPro_AD[9].bonus[6];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AD[9]) == 8)
                    {
                        GameManager.skipStageByReborn += 15;
                    }
                    break;
            }
        }
        else if (abilityNum == 1)
        {
            // Group 1 reads itemPossess_AP and updates itemPro_AP, with the same star-to-tier
            // mapping as the AD switch.
            switch (itemNum)
            {
                // AP item 0: stars 1, 2 and 4 set haveDifference; star 7 raises all three
                // multiples.
                case 0:
                    if ((int)SetStar(DataManager.Instance.itemPossess_AP[0]) == 1)
                    {
                        itemPro_AP[0].itemAbility_bonus += itemPro_AP[0].bonus[0];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[0]) == 2)
                    {
                        itemPro_AP[0].itemAbility_bonus += itemPro_AP[0].bonus[1];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[0]) == 3)
                    {
                        GameManager.multipleAP += itemPro_AP[0].bonus[2];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[0]) == 4)
                    {
                        itemPro_AP[0].itemAbility_bonus += itemPro_AP[0].bonus[3];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[0]) == 5)
                    {
                        GameManager.multipleAP += itemPro_AP[0].bonus[4];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[0]) == 6)
                    {
                        GameManager.criticalAdditionalDamage += itemPro_AP[0].bonus[5];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[0]) == 7)
                    {
                        GameManager.multipleAD += itemPro_AP[0].bonus[6];
                        GameManager.multipleAP += itemPro_AP[0].bonus[6];
                        GameManager.multipleHP += itemPro_AP[0].bonus[6];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[0]) == 8)
                    {
                        GameManager.skipStageByReborn += 15;
                    }
                    break;
                // AP item 1: stars 4 and 5 set haveDifference; stars 2, 6 and 7 go to
                // achieveGoldIncrease.
                case 1:
                    if ((int)SetStar(DataManager.Instance.itemPossess_AP[1]) == 1)
                    {
                        GameManager.multipleAP += itemPro_AP[1].bonus[0];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[1]) == 2)
                    {
                        GameManager.achieveGoldIncrease += itemPro_AP[1].bonus[1];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[1]) == 3)
                    {
                        GameManager.multipleAP += itemPro_AP[1].bonus[2];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[1]) == 4)
                    {
                        itemPro_AP[1].itemAbility_bonus += itemPro_AP[1].bonus[3];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[1]) == 5)
                    {
                        itemPro_AP[1].itemAbility_bonus += itemPro_AP[1].bonus[4];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[1]) == 6)
                    {
                        GameManager.achieveGoldIncrease += itemPro_AP[1].bonus[5];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[1]) == 7)
                    {
                        GameManager.achieveGoldIncrease += itemPro_AP[1].bonus[6];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[1]) == 8)
                    {
                        GameManager.skipStageByReborn += 15;
                    }
                    break;
                // AP item 2: stars 2 and 7 set haveDifference.
                case 2:
                    if ((int)SetStar(DataManager.Instance.itemPossess_AP[2]) == 1)
                    {
                        GameManager.multipleAP += itemPro_AP[2].bonus[0];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[2]) == 2)
                    {
                        itemPro_AP[2].itemAbility_bonus += itemPro_AP[2].bonus[1];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[2]) == 3)
                    {
                        GameManager.criticalAdditionalDamage += itemPro_AP[2].bonus[2];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[2]) == 4)
                    {
                        GameManager.achieveGoldIncrease += itemPro_AP[2].bonus[3];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[2]) == 5)
                    {
                        GameManager.multipleAP += itemPro_AP[2].bonus[4];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[2]) == 6)
                    {
                        GameManager.multipleAP += itemPro_AP[2].bonus[5];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[2]) == 7)
                    {
                        itemPro_AP[2].itemAbility_bonus += itemPro_AP[2].bonus[6];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[2]) == 8)
                    {
                        GameManager.skipStageByReborn += 15;
                    }
                    break;
                // AP item 3: stars 1 and 7 set haveDifference; star 3 raises all three multiples.
                case 3:
                    if ((int)SetStar(DataManager.Instance.itemPossess_AP[3]) == 1)
                    {
                        itemPro_AP[3].itemAbility_bonus += itemPro_AP[3].bonus[0];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[3]) == 2)
                    {
                        GameManager.achieveGoldIncrease += itemPro_AP[3].bonus[1];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[3]) == 3)
                    {
                        GameManager.multipleAD += itemPro_AP[3].bonus[2];
                        GameManager.multipleAP += itemPro_AP[3].bonus[2];
                        GameManager.multipleHP += itemPro_AP[3].bonus[2];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[3]) == 4)
                    {
                        GameManager.criticalAdditionalDamage += itemPro_AP[3].bonus[3];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[3]) == 5)
                    {
                        GameManager.criticalAdditionalDamage += itemPro_AP[3].bonus[4];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[3]) == 6)
                    {
                        GameManager.multipleAP += itemPro_AP[3].bonus[5];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[3]) == 7)
                    {
                        itemPro_AP[3].itemAbility_bonus += itemPro_AP[3].bonus[6];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[3]) == 8)
                    {
                        GameManager.skipStageByReborn += 15;
                    }
                    break;
                // AP item 4: stars 1 and 2 set haveDifference.
                case 4:
                    if ((int)SetStar(DataManager.Instance.itemPossess_AP[4]) == 1)
                    {
                        itemPro_AP[4].itemAbility_bonus += itemPro_AP[4].bonus[0];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[4]) == 2)
                    {
                        itemPro_AP[4].itemAbility_bonus += itemPro_AP[4].bonus[1];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[4]) == 3)
                    {
                        GameManager.multipleAP += itemPro_AP[4].bonus[2];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[4]) == 4)
                    {
                        GameManager.multipleAP += itemPro_AP[4].bonus[3];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[4]) == 5)
                    {
                        GameManager.criticalAdditionalDamage += itemPro_AP[4].bonus[4];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[4]) == 6)
                    {
                        GameManager.criticalProbability += itemPro_AP[4].bonus[5];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[4]) == 7)
                    {
                        GameManager.multipleAP += itemPro_AP[4].bonus[6];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[4]) == 8)
                    {
                        GameManager.skipStageByReborn += 15;
                    }
                    break;
                // AP item 5: no star changes its multiplier, so haveDifference stays false and the
                // buyer skips the correction.
                case 5:
                    if ((int)SetStar(DataManager.Instance.itemPossess_AP[5]) == 1)
                    {
                        GameManager.multipleAP += itemPro_AP[5].bonus[0];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[5]) == 2)
                    {
                        GameManager.multipleAD += itemPro_AP[5].bonus[1];
                        GameManager.multipleAP += itemPro_AP[5].bonus[1];
                        GameManager.multipleHP += itemPro_AP[5].bonus[1];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[5]) == 3)
                    {
                        GameManager.multipleAD += itemPro_AP[5].bonus[2];
                        GameManager.multipleAP += itemPro_AP[5].bonus[2];
                        GameManager.multipleHP += itemPro_AP[5].bonus[2];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[5]) == 4)
                    {
                        GameManager.multipleAP += itemPro_AP[5].bonus[3];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[5]) == 5)
                    {
                        GameManager.achieveGoldIncrease += itemPro_AP[5].bonus[4];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[5]) == 6)
                    {
                        GameManager.multipleAD += itemPro_AP[5].bonus[5];
                        GameManager.multipleAP += itemPro_AP[5].bonus[5];
                        GameManager.multipleHP += itemPro_AP[5].bonus[5];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[5]) == 7)
                    {
                        GameManager.multipleAP += itemPro_AP[5].bonus[6];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[5]) == 8)
                    {
                        GameManager.skipStageByReborn += 15;
                    }
                    break;
                // AP item 6: stars 1 and 2 set haveDifference; star 5 adds defence.
                case 6:
                    if ((int)SetStar(DataManager.Instance.itemPossess_AP[6]) == 1)
                    {
                        itemPro_AP[6].itemAbility_bonus += itemPro_AP[6].bonus[0];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[6]) == 2)
                    {
                        itemPro_AP[6].itemAbility_bonus += itemPro_AP[6].bonus[1];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[6]) == 3)
                    {
                        GameManager.criticalProbability += itemPro_AP[6].bonus[2];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[6]) == 4)
                    {
                        GameManager.achieveGoldIncrease += itemPro_AP[6].bonus[3];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[6]) == 5)
                    {
                        GameManager.defencePoint += itemPro_AP[6].bonus[4];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[6]) == 6)
                    {
                        GameManager.multipleAP += itemPro_AP[6].bonus[5];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[6]) == 7)
                    {
                        GameManager.criticalAdditionalDamage += itemPro_AP[6].bonus[6];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[6]) == 8)
                    {
                        GameManager.skipStageByReborn += 15;
                    }
                    break;
                // AP item 7: only star 2 sets haveDifference; stars 6 and 7 raise all three
                // multiples.
                case 7:
                    if ((int)SetStar(DataManager.Instance.itemPossess_AP[7]) == 1)
                    {
                        GameManager.multipleAP += itemPro_AP[7].bonus[0];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[7]) == 2)
                    {
                        itemPro_AP[7].itemAbility_bonus += itemPro_AP[7].bonus[1];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[7]) == 3)
                    {
                        GameManager.multipleAP += itemPro_AP[7].bonus[2];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[7]) == 4)
                    {
                        GameManager.achieveGoldIncrease += itemPro_AP[7].bonus[3];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[7]) == 5)
                    {
                        GameManager.multipleAP += itemPro_AP[7].bonus[4];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[7]) == 6)
                    {
                        GameManager.multipleAD += itemPro_AP[7].bonus[5];
                        GameManager.multipleAP += itemPro_AP[7].bonus[5];
                        GameManager.multipleHP += itemPro_AP[7].bonus[5];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[7]) == 7)
                    {
                        GameManager.multipleAD += itemPro_AP[7].bonus[6];
                        GameManager.multipleAP += itemPro_AP[7].bonus[6];
                        GameManager.multipleHP += itemPro_AP[7].bonus[6];
                    }

                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[7]) == 8)
                    {
                        GameManager.skipStageByReborn += 15;
                    }
                    break;
                // AP item 8: stars 1, 6 and 7 set haveDifference.
                case 8:
                    if ((int)SetStar(DataManager.Instance.itemPossess_AP[8]) == 1)
                    {
                        itemPro_AP[8].itemAbility_bonus += itemPro_AP[8].bonus[0];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[8]) == 2)
                    {
                        GameManager.multipleAP += itemPro_AP[8].bonus[1];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[8]) == 3)
                    {
                        GameManager.criticalProbability += itemPro_AP[8].bonus[2];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[8]) == 4)
                    {
                        GameManager.criticalAdditionalDamage += itemPro_AP[8].bonus[3];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[8]) == 5)
                    {
                        GameManager.achieveGoldIncrease += itemPro_AP[8].bonus[4];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[8]) == 6)
                    {
                        itemPro_AP[8].itemAbility_bonus += itemPro_AP[8].bonus[5];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[8]) == 7)
                    {
                        itemPro_AP[8].itemAbility_bonus += itemPro_AP[8].bonus[6];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[8]) == 8)
                    {
                        GameManager.skipStageByReborn += 15;
                    }
                    break;
                // AP item 9: only star 6 sets haveDifference; star 4 raises all three multiples.
                case 9:
                    if ((int)SetStar(DataManager.Instance.itemPossess_AP[9]) == 1)
                    {
                        GameManager.multipleAP += itemPro_AP[9].bonus[0];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[9]) == 2)
                    {
                        GameManager.multipleAP += itemPro_AP[9].bonus[1];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[9]) == 3)
                    {
                        GameManager.achieveGoldIncrease += itemPro_AP[9].bonus[2];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[9]) == 4)
                    {
                        GameManager.multipleAD += itemPro_AP[9].bonus[3];
                        GameManager.multipleAP += itemPro_AP[9].bonus[3];
                        GameManager.multipleHP += itemPro_AP[9].bonus[3];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[9]) == 5)
                    {
                        GameManager.multipleAP += itemPro_AP[9].bonus[4];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[9]) == 6)
                    {
                        itemPro_AP[9].itemAbility_bonus += itemPro_AP[9].bonus[5];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[9]) == 7)
                    {
                        GameManager.multipleAP += itemPro_AP[9].bonus[6];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_AP[9]) == 8)
                    {
                        GameManager.skipStageByReborn += 15;
                    }
                    break;
            }
        }
        else if (abilityNum == 2)
        {
            // Group 2 reads itemPossess_HP and updates itemPro_HP, with the same star-to-tier
            // mapping as the other groups.
            switch (itemNum)
            {
                // HP item 0: stars 1 and 4 set haveDifference; star 2 adds defence.
                case 0:
                    if ((int)SetStar(DataManager.Instance.itemPossess_HP[0]) == 1)
                    {
                        itemPro_HP[0].itemAbility_bonus += itemPro_HP[0].bonus[0];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[0]) == 2)
                    {
                        GameManager.defencePoint += itemPro_HP[0].bonus[1];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[0]) == 3)
                    {
                        GameManager.multipleHP += itemPro_HP[0].bonus[2];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[0]) == 4)
                    {
                        itemPro_HP[0].itemAbility_bonus += itemPro_HP[0].bonus[3];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[0]) == 5)
                    {
                        GameManager.multipleHP += itemPro_HP[0].bonus[4];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[0]) == 6)
                    {
                        GameManager.criticalAdditionalDamage += itemPro_HP[0].bonus[5];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[0]) == 7)
                    {
                        GameManager.multipleAD += itemPro_HP[0].bonus[6];
                        GameManager.multipleAP += itemPro_HP[0].bonus[6];
                        GameManager.multipleHP += itemPro_HP[0].bonus[6];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[0]) == 8)
                    {
                        GameManager.skipStageByReborn += 15;
                    }
                    break;
                // HP item 1: stars 4 and 5 set haveDifference.
                case 1:
                    if ((int)SetStar(DataManager.Instance.itemPossess_HP[1]) == 1)
                    {
                        GameManager.achieveGoldIncrease += itemPro_HP[1].bonus[0];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[1]) == 2)
                    {
                        GameManager.multipleHP += itemPro_HP[1].bonus[1];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[1]) == 3)
                    {
                        GameManager.multipleHP += itemPro_HP[1].bonus[2];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[1]) == 4)
                    {
                        itemPro_HP[1].itemAbility_bonus += itemPro_HP[1].bonus[3];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[1]) == 5)
                    {
                        itemPro_HP[1].itemAbility_bonus += itemPro_HP[1].bonus[4];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[1]) == 6)
                    {
                        GameManager.achieveGoldIncrease += itemPro_HP[1].bonus[5];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[1]) == 7)
                    {
                        GameManager.achieveGoldIncrease += itemPro_HP[1].bonus[6];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[1]) == 8)
                    {
                        GameManager.skipStageByReborn += 15;
                    }
                    break;
                // HP item 2: stars 2 and 7 set haveDifference.
                case 2:
                    if ((int)SetStar(DataManager.Instance.itemPossess_HP[2]) == 1)
                    {
                        GameManager.multipleHP += itemPro_HP[2].bonus[0];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[2]) == 2)
                    {
                        itemPro_HP[2].itemAbility_bonus += itemPro_HP[2].bonus[1];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[2]) == 3)
                    {
                        GameManager.defencePoint += itemPro_HP[2].bonus[2];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[2]) == 4)
                    {
                        GameManager.achieveGoldIncrease += itemPro_HP[2].bonus[3];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[2]) == 5)
                    {
                        GameManager.multipleHP += itemPro_HP[2].bonus[4];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[2]) == 6)
                    {
                        GameManager.multipleHP += itemPro_HP[2].bonus[5];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[2]) == 7)
                    {
                        itemPro_HP[2].itemAbility_bonus += itemPro_HP[2].bonus[6];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[2]) == 8)
                    {
                        GameManager.skipStageByReborn += 15;
                    }
                    break;
                // HP item 3: stars 1 and 7 set haveDifference; star 2 raises all three multiples.
                case 3:
                    if ((int)SetStar(DataManager.Instance.itemPossess_HP[3]) == 1)
                    {
                        itemPro_HP[3].itemAbility_bonus += itemPro_HP[3].bonus[0];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[3]) == 2)
                    {
                        GameManager.multipleAD += itemPro_HP[3].bonus[1];
                        GameManager.multipleAP += itemPro_HP[3].bonus[1];
                        GameManager.multipleHP += itemPro_HP[3].bonus[1];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[3]) == 3)
                    {
                        GameManager.achieveGoldIncrease += itemPro_HP[3].bonus[2];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[3]) == 4)
                    {
                        GameManager.criticalAdditionalDamage += itemPro_HP[3].bonus[3];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[3]) == 5)
                    {
                        GameManager.defencePoint += itemPro_HP[3].bonus[4];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[3]) == 6)
                    {
                        GameManager.multipleHP += itemPro_HP[3].bonus[5];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[3]) == 7)
                    {
                        itemPro_HP[3].itemAbility_bonus += itemPro_HP[3].bonus[6];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[3]) == 8)
                    {
                        GameManager.skipStageByReborn += 15;
                    }
                    break;
                // HP item 4: stars 1 and 2 set haveDifference.
                case 4:
                    if ((int)SetStar(DataManager.Instance.itemPossess_HP[4]) == 1)
                    {
                        itemPro_HP[4].itemAbility_bonus += itemPro_HP[4].bonus[0];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[4]) == 2)
                    {
                        itemPro_HP[4].itemAbility_bonus += itemPro_HP[4].bonus[1];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[4]) == 3)
                    {
                        GameManager.multipleHP += itemPro_HP[4].bonus[2];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[4]) == 4)
                    {
                        GameManager.multipleHP += itemPro_HP[4].bonus[3];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[4]) == 5)
                    {
                        GameManager.criticalProbability += itemPro_HP[4].bonus[4];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[4]) == 6)
                    {
                        GameManager.criticalAdditionalDamage += itemPro_HP[4].bonus[5];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[4]) == 7)
                    {
                        GameManager.multipleHP += itemPro_HP[4].bonus[6];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[4]) == 8)
                    {
                        GameManager.skipStageByReborn += 15;
                    }
                    break;
                // HP item 5: only star 2 sets haveDifference; star 6 raises all three multiples.
                case 5:
                    if ((int)SetStar(DataManager.Instance.itemPossess_HP[5]) == 1)
                    {
                        GameManager.multipleHP += itemPro_HP[5].bonus[0];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[5]) == 2)
                    {
                        itemPro_HP[5].itemAbility_bonus += itemPro_HP[5].bonus[1];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[5]) == 3)
                    {
                        GameManager.defencePoint += itemPro_HP[5].bonus[2];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[5]) == 4)
                    {
                        GameManager.multipleHP += itemPro_HP[5].bonus[3];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[5]) == 5)
                    {
                        GameManager.achieveGoldIncrease += itemPro_HP[5].bonus[4];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[5]) == 6)
                    {
                        GameManager.multipleAD += itemPro_HP[5].bonus[5];
                        GameManager.multipleAP += itemPro_HP[5].bonus[5];
                        GameManager.multipleHP += itemPro_HP[5].bonus[5];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[5]) == 7)
                    {
                        GameManager.multipleHP += itemPro_HP[5].bonus[6];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[5]) == 8)
                    {
                        GameManager.skipStageByReborn += 15;
                    }
                    break;
                // HP item 6: stars 1 and 2 set haveDifference; stars 3 and 5 add defence.
                case 6:
                    if ((int)SetStar(DataManager.Instance.itemPossess_HP[6]) == 1)
                    {
                        itemPro_HP[6].itemAbility_bonus += itemPro_HP[6].bonus[0];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[6]) == 2)
                    {
                        itemPro_HP[6].itemAbility_bonus += itemPro_HP[6].bonus[1];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[6]) == 3)
                    {
                        GameManager.defencePoint += itemPro_HP[6].bonus[2];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[6]) == 4)
                    {
                        GameManager.achieveGoldIncrease += itemPro_HP[6].bonus[3];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[6]) == 5)
                    {
                        GameManager.defencePoint += itemPro_HP[6].bonus[4];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[6]) == 6)
                    {
                        GameManager.multipleHP += itemPro_HP[6].bonus[5];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[6]) == 7)
                    {
                        GameManager.criticalAdditionalDamage += itemPro_HP[6].bonus[6];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[6]) == 8)
                    {
                        GameManager.skipStageByReborn += 15;
                    }
                    break;
                // HP item 7: only star 2 sets haveDifference.
                case 7:
                    if ((int)SetStar(DataManager.Instance.itemPossess_HP[7]) == 1)
                    {
                        GameManager.multipleHP += itemPro_HP[7].bonus[0];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[7]) == 2)
                    {
                        itemPro_HP[7].itemAbility_bonus += itemPro_HP[7].bonus[1];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[7]) == 3)
                    {
                        GameManager.multipleHP += itemPro_HP[7].bonus[2];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[7]) == 4)
                    {
                        GameManager.defencePoint += itemPro_HP[7].bonus[3];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[7]) == 5)
                    {
                        GameManager.multipleHP += itemPro_HP[7].bonus[4];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[7]) == 6)
                    {
                        GameManager.achieveGoldIncrease += itemPro_HP[7].bonus[5];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[7]) == 7)
                    {
                        GameManager.multipleAD += itemPro_HP[7].bonus[6];
                        GameManager.multipleAP += itemPro_HP[7].bonus[6];
                        GameManager.multipleHP += itemPro_HP[7].bonus[6];
                    }

                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[7]) == 8)
                    {
                        GameManager.skipStageByReborn += 15;
                    }
                    break;
                // HP item 8: stars 1, 6 and 7 set haveDifference.
                case 8:
                    if ((int)SetStar(DataManager.Instance.itemPossess_HP[8]) == 1)
                    {
                        itemPro_HP[8].itemAbility_bonus += itemPro_HP[8].bonus[0];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[8]) == 2)
                    {
                        GameManager.multipleHP += itemPro_HP[8].bonus[1];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[8]) == 3)
                    {
                        GameManager.defencePoint += itemPro_HP[8].bonus[2];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[8]) == 4)
                    {
                        GameManager.achieveGoldIncrease += itemPro_HP[8].bonus[3];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[8]) == 5)
                    {
                        GameManager.criticalAdditionalDamage += itemPro_HP[8].bonus[4];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[8]) == 6)
                    {
                        itemPro_HP[8].itemAbility_bonus += itemPro_HP[8].bonus[5];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[8]) == 7)
                    {
                        itemPro_HP[8].itemAbility_bonus += itemPro_HP[8].bonus[6];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[8]) == 8)
                    {
                        GameManager.skipStageByReborn += 15;
                    }
                    break;
                // HP item 9: only star 5 sets haveDifference; star 4 raises all three multiples.
                case 9:
                    if ((int)SetStar(DataManager.Instance.itemPossess_HP[9]) == 1)
                    {
                        GameManager.multipleHP += itemPro_HP[9].bonus[0];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[9]) == 2)
                    {
                        GameManager.achieveGoldIncrease += itemPro_HP[9].bonus[1];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[9]) == 3)
                    {
                        GameManager.multipleHP += itemPro_HP[9].bonus[2];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[9]) == 4)
                    {
                        GameManager.multipleAD += itemPro_HP[9].bonus[3];
                        GameManager.multipleAP += itemPro_HP[9].bonus[3];
                        GameManager.multipleHP += itemPro_HP[9].bonus[3];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[9]) == 5)
                    {
                        itemPro_HP[9].itemAbility_bonus += itemPro_HP[9].bonus[4];
                        haveDifference = true;
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[9]) == 6)
                    {
                        GameManager.multipleHP += itemPro_HP[9].bonus[5];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[9]) == 7)
                    {
                        GameManager.multipleHP += itemPro_HP[9].bonus[6];
                    }
                    else if ((int)SetStar(DataManager.Instance.itemPossess_HP[9]) == 8)
                    {
                        GameManager.skipStageByReborn += 15;
                    }
                    break;
            }
        }
    }
}
