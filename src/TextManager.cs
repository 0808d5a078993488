/*
 * Fills in the UI text for two languages and shows item details when an item is picked.
 * SaveAndLoad.languageNum decides the language: 1 gives Korean and any other value gives English.
 * Awake finds the GameManager and ItemInfoManager objects. Start then runs every text setter once,
 * so a language change only shows up when a setter runs again. The three ClickXItemInfo handlers
 * share one detail panel. Each rebuilds the panel's sprite, name, stat total, star icons and star
 * bonus lines, taking the label for each star from the matching Select...BonusText table.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The component is meant to sit in a scene that also holds GameObjects named exactly "GameManager"
/// and "ItemInfoManager". Awake looks them up by those names, and the setters that Start calls read
/// from both.
/// </summary>
public class TextManager : MonoBehaviour
{
    /// <summary>
    /// The title and explanation pairs for the basic attack and the four Q, W, E and R skills.
    /// DefaultSkillTextSet rewrites all ten, and it builds the explanations from the current stat
    /// values.
    /// </summary>
    [Header("Default Skill Text")]
    public Text basicAttackTitleText;
    public Text basicAttackExplanationText;
    public Text QTitleText;
    public Text QExplanationText;
    public Text WTitleText;
    public Text WExplanationText;
    public Text ETitleText;
    public Text EExplanationText;
    public Text RTitleText;
    public Text RExplanationText;

    /// <summary>
    /// Set in Awake. It is read for the per-skill damage and heal rates; the AD, AP and multiplier
    /// values are read through static GameManager members instead.
    /// </summary>
    private GameManager gameManager;
    /// <summary>
    /// Set in Awake. It supplies the item UI rows (itemList_*), the item data (itemPro_*) and
    /// SetStar, which turns an owned count into a number of lit stars.
    /// </summary>
    private ItemInfoManager itemInfoManager;

    [Header("ItemInfo")]
    public Sprite[] ADItemSprites;
    public Sprite[] APItemSprites;
    public Sprite[] HPItemSprites;
    /// <summary>
    /// Indexed by star position, not by item, so each star slot has its own lit and unlit sprite.
    /// Both arrays must be at least as long as starImage.
    /// </summary>
    public Sprite[] starActiveSprites;
    public Sprite[] starInactiveSprites;
    /// <summary>
    /// One shared panel serves all three item categories. Every Click handler overwrites each field
    /// in it, so nothing from a previously viewed item is left over.
    /// </summary>
    public GameObject itemMiniStatsPanel;
    public Image itemImage;
    public Text itemName;
    public Text abilityNumberText;
    /// <summary>
    /// The star loop walks starImage.Length entries. Index 7 gets the fixed stage-skip text, and
    /// every other index gets a looked-up stat label, so starSpecialAbilityText needs at least as
    /// many entries.
    /// </summary>
    public Image[] starImage;
    public Text[] starSpecialAbilityText;
    string tempString;

    /// <summary>
    /// Index meanings are shared with engText: 0 to 2 are the per-category item stats (attack,
    /// ability power, health), 3 to 5 the matching "all" stats, and 6 to 10 the shared bonuses
    /// (critical rate, critical damage, armor, gold drop, all stats). The Select...BonusText tables
    /// return entries by these indices.
    /// </summary>
    private string[] korText = { "아이템 공격력", "아이템 주문력", "아이템 체력", "전체 공격력", "전체 주문력", "전체 체력", "크리티컬 확률", "크리티컬 데미지", "방어력", "골드 수급", "전체 능력치" };
    /// <summary>
    /// Must stay in the same order as korText. The bonus tables use one set of index numbers for
    /// both arrays, so inserting or reordering an entry here silently changes every English star
    /// label.
    /// </summary>
    private string[] engText = { "Item Attack Damage", "Item Ability Power", "Item Health", "All Attack Damage", "All Ability Power", "All Health", "Critical Rate", "Critical Damage", "Armor", "Gold Drop", "All Stats" };

    /// <summary>
    /// Labels for the exit dialog, set once by SetExitText.
    /// </summary>
    public Text exitTitleText;
    public Text exitMiniTitleText;
    public Text exitMiniExplanationText;
    public Text exitButtonText;

    public Text helpText;

    /// <summary>
    /// Shown and time-paused by SetTutorialText only when DataManager.Instance.firstTutorial is
    /// true; EndTutorial hides it again.
    /// </summary>
    public GameObject tutorialPanel;

    /// <summary>
    /// These labels are only written while the first-run tutorial is pending. On later runs they
    /// keep whatever text the scene gives them.
    /// </summary>
    public Text resourceText;
    public Text stageText;
    public Text rebornText;
    public Text menuText;
    public Text touchText;
    public Text hpText;
    public Text mpText;
    public Text skillText;
    public Text shopText;

    /// <summary>
    /// Labels for the review prompt, set once by SetReviewPanelText.
    /// </summary>
    public Text reviewTitleText;
    public Text reviewMiniTitleText;
    public Text reviewMiniExplanationText;
    public Text reviewButtonText;

    /// <summary>
    /// Labels for the orb-reward panel. The explanation uses a Unity rich-text color tag around the
    /// reward amount.
    /// </summary>
    public Text eventOrbTitleText;
    public Text eventOrbMiniTitleText;
    public Text eventOrbExplanationText;

    /// <summary>
    /// Labels for the new-game promotion panel, set once by SetAhriLiteText.
    /// </summary>
    public Text ahriLiteTitleText;
    public Text ahriLiteExplanationText;

    /// <summary>
    /// Caches the two manager references. Awake runs before Start, so they are ready when Start
    /// calls SetItemText and DefaultSkillTextSet.
    /// </summary>
    private void Awake()
    {
        // GameObject.Find returns null when no object has that name, and the chained GetComponent
        // call then throws. Renaming either scene object breaks startup here.
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        itemInfoManager = GameObject.Find("ItemInfoManager").GetComponent<ItemInfoManager>();

    }

    // Start is called before the first frame update
    void Start()
    {
        // Each setter writes a separate group of fields, so their order does not matter, except
        // that SetTutorialText may pause time by setting timeScale to 0. All of them read
        // languageNum at this moment only.
        DefaultSkillTextSet();
        SetItemText();
        SetExitText();
        SetHelpText();
        SetTutorialText();
        SetReviewPanelText();
        SetEventOrbPanelText();
        SetAhriLiteText();


    }

    /// <summary>
    /// Writes the four review prompt labels in the chosen language.
    /// </summary>
    private void SetReviewPanelText()
    {
        // This equality test is the language switch used by every setter in the class: exactly 1
        // picks Korean, and every other value, including 0 or an unknown number, falls through to
        // English.
        if(SaveAndLoad.languageNum == 1)
        {
            reviewTitleText.text = "평점?";
            reviewMiniTitleText.text = "리뷰 던져주기";
            reviewMiniExplanationText.text = "아무거나 적어주세요!";
            reviewButtonText.text = "평점주기";
        }
        else
        {
            reviewTitleText.text = "Review?";
            reviewMiniTitleText.text = "Write Review";
            reviewMiniExplanationText.text = "Write anything";
            reviewButtonText.text = "Rate Us";
        }
    }

    /// <summary>
    /// Writes the orb-reward panel text. Both languages state the same reward count of 125 inside
    /// the colored span, so changing the amount means editing both strings.
    /// </summary>
    private void SetEventOrbPanelText()
    {
        if(SaveAndLoad.languageNum == 1)
        {
            eventOrbTitleText.text = "피드백 고마워요!";
            eventOrbMiniTitleText.text = "덕분에 많이 수정했어요";
            // The color tag wraps only part of the line, so the Text component needs rich text
            // turned on for the tag to be hidden.
            eventOrbExplanationText.text = "<color=#E5AD00FF>오브 125개</color> 받기";
        }
        else
        {
            eventOrbTitleText.text = "Thanks for Feedbacks!";
            eventOrbMiniTitleText.text = "Feedback helped us a lot";
            eventOrbExplanationText.text = "Get <color=#E5AD00FF>125 Orbs!</color>";
        }
    }

    /// <summary>
    /// Writes the promotion panel text. The explanation's second line uses nested color and size
    /// tags to show a white, size-22 subline.
    /// </summary>
    private void SetAhriLiteText()
    {
        if(SaveAndLoad.languageNum == 1)
        {
            ahriLiteTitleText.text = "새 게임!";
            // The "\n" splits the message into a headline and the smaller tagged subline; both the
            // size and color tags must be closed in reverse order for rich text to parse.
            ahriLiteExplanationText.text = "신작이 출시되었어요!\n<color=#ffffffff><size=22>다운 받고 오브 가져가세요!</size></color>";
        }
        else
        {
            ahriLiteTitleText.text = "New Game!";
            ahriLiteExplanationText.text = "Try out new game!\n<color=#ffffffff><size=22>download and collect orb!</size></color>";
        }
    }

    /// <summary>
    /// Shows the first-run tutorial only when DataManager.Instance.firstTutorial is true. It fills
    /// the tutorial labels in the chosen language, then freezes game time and opens the panel. When
    /// the flag is false, nothing here runs and time is left as it is.
    /// </summary>
    private void SetTutorialText()
    {
        // The flag is cleared only by EndFirstTutorial, which runs 10 seconds after EndTutorial.
        // If this component starts again before that, the tutorial opens again.
        if(DataManager.Instance.firstTutorial == true)
        {
            if(SaveAndLoad.languageNum == 1)
            {
                resourceText.text = "자원";
                stageText.text = "스테이지";
                rebornText.text = "환생";
                menuText.text = "메뉴";
                touchText.text = "아무곳이나 터치하여 게임을 시작하세요!";
                // Color tags highlight the resource names inside longer sentences. Each tag's hex
                // value is RGBA, and the trailing "ff" makes it fully opaque.
                hpText.text = "<color=#ff0000ff>체력</color>이 전부 소진되면\n세이브 지점으로 돌아갑니다.";
                mpText.text = "<color=#0000ffff>마나</color>를 소모하여\n스킬을 사용할 수 있습니다.";
                skillText.text = "스킬을 활용하여 적들로부터 오래 살아남으세요!";
                // One Text holds all six shop sections, separated by "\n". The last two entries
                // are labelled as not yet available and have no matching fields in this class.
                shopText.text = "<color=#ffff00ff>상점:</color> 골드로 아이템을 구매할 수 있습니다. \n<color=#ffa500ff>스탯:</color> 스탯으로 능력치를 강화할 수 있습니다.\n<color=#00ff00ff>마스터리:</color> 환생으로 얻은 루비로 마스터리를 획득할 수 있습니다.\n<color=#ff0000ff>스킨:</color> 오브로 스킨을 구매할 수 있습니다.\n<color=#00ffffff>크리쳐(준비중)</color>\n<color=#008080ff>맵(준비중)</color>";
            }
            else
            {
                resourceText.text = "Resource";
                stageText.text = "Stage";
                rebornText.text = "Reborn";
                menuText.text = "Menu";
                touchText.text = "Touch to Start!";
                hpText.text = "When <color=#ff0000ff>Hp</color> is 0,\nAhri goes back to the save point.";
                mpText.text = "Cast Spells by spending <color=#0000ffff>mana</color>\nto outsmart enemies.";
                skillText.text = "Survive from enemies by casting spells!";
                shopText.text = "<color=#ffff00ff>Store:</color> Spend gold to buy items.\n<color=#ffa500ff>Stats:</color> Improve your stats by spending point.\n<color=#00ff00ff>Mastery:</color> Spend Ruby to learn mastery.\n<color=#ff0000ff>Skin:</color> Spend orbs to collect Skins.\n<color=#00ffffff>Creature(coming soon)</color>\n<color=#008080ff>Map(coming soon)</color>";
            }

            // A timeScale of 0 stops time-scaled movement, physics steps and Invoke timers until
            // EndTutorial sets it back to 1. The unscaled UI still takes clicks.
            Time.timeScale = 0;
            // The panel is activated only after its labels are written, so it never shows stale or
            // empty text.
            tutorialPanel.SetActive(true);
        }
    }

    /// <summary>
    /// Closes the tutorial. Plays the click sound, restores normal time, hides the panel and
    /// schedules the saved flag to be cleared later.
    /// </summary>
    public void EndTutorial()
    {
        SoundManager.Instance.ClickSound();
        // Time must be running before Invoke's countdown can advance: Invoke counts scaled time,
        // so with timeScale still 0 EndFirstTutorial would never fire.
        Time.timeScale = 1;
        tutorialPanel.SetActive(false);
        // Invoke looks the method up by its string name. Renaming EndFirstTutorial without
        // changing this string stops the flag from ever being cleared, and the tutorial then shows
        // on every start.
        Invoke("EndFirstTutorial", 10);
        
    }
    /// <summary>
    /// Marks the tutorial as seen on the shared DataManager instance; from then on SetTutorialText
    /// skips the tutorial.
    /// </summary>
    private void EndFirstTutorial()
    {
        DataManager.Instance.firstTutorial = false;
    }

    /// <summary>
    /// Writes the whole help screen as one rich-text string per language. Section headings share
    /// the same gold color tag and sections are separated by blank lines.
    /// </summary>
    private void SetHelpText()
    {
        if(SaveAndLoad.languageNum == 1)
        {
            // The Korean and English versions are not line-for-line translations; for example, the
            // mastery section wording differs. Edit each string on its own.
            helpText.text = "<color=#E9CF91FF>목표</color>\n아리를 소환사의 협곡에서 탈출할 수 있도록 도와주세요.\n\n<color=#E9CF91FF>스킬 활용</color>\n마나를 소모하고 스킬들을 활용해서 다수의 적을 제거하세요.\n\n<color=#E9CF91FF>아이템</color>\n골드로 3종류의 아이템을 구매할 수 있습니다.\nAD : 물리 피해량을 높여줍니다.\nAP : 마법 피해량을 높여줍니다.\nHP : 체력을 높여줍니다.\n\n<color=#E9CF91FF>스탯</color>\n보스를 처치하여 스탯 포인트를 획득할 수 있습니다.\n포인트를 투자하여 원하는 스탯을 강화하세요.\n\n<color=#E9CF91FF>마스터리</color>\n루비를 소모하여 마스터리를 배울 수 있습니다. 마스터리는 \n영구적으로 스탯을 상승시켜줍니다.\n\n<color=#E9CF91FF>스킨</color>\n스킨을 구매하여 커스터마이즈하세요. 스킨은 보유만 해도\n성능이 누적됩니다.\n\n<color=#E9CF91FF>크리쳐 (예정)</color>\n크리쳐를 수집하고 동행하세요.\n\n<color=#E9CF91FF>맵 (예정)</color>\n소환사의 협곡을 탐험하세요.\n\n<color=#E9CF91FF>유닛</color>\n미니언 : 가장 약하고 보잘 것 없는 걸어다니는 동전들입니다.\n강화된 미니언 : 미니언이 물약범벅이 되고 더욱 강해졌습니다.\n감염된 미니언 (예정) \n챔피언 : 넥서스를 가로막는 하급 수문장입니다.\n바론 : 협곡에서 가장 강력한 생물체입니다.\n바위 게 : 단단한 갑피 내부에 많은 골드를 싣고 있습니다.\n드래곤 (예정) \n즈롯 차원문 (예정) ";
        }
        else
        {
            helpText.text = "<color=#E9CF91FF>Objective</color>\nHelp Ahri escape the Summoner’s Rift.\n\n<color=#E9CF91FF>Skill</color>\nYou can spend mana and use skills to outsmart enemies.\n\n<color=#E9CF91FF>Item</color>\nYou have 3 different types of items.\nAD Item: Increase Melee Damage\nAP Item: Increase Skill Damage\nHP Item: Increase Health Point\n\n<color=#E9CF91FF>Stat</color>\nGain stat point by killing Boss. Spend points to increase stats of your choice.\n\n<color=#E9CF91FF>Mastery</color>\nYou can learn 3 different types of masteries.\nUse Rubies to learn special abilities.\nMasteries will increase your stats forever.\n\n<color=#E9CF91FF>Skin</color>\nChange skins for better looks. Whenever you own skins, each skin will give you \nspecial abilities even you are not wearing it.\n\n<color=#E9CF91FF>Creature (comming soon)</color>\nCollect Creatures and fight against enemies.\n\n<color=#E9CF91FF>Map (comming soon)</color>\nAdventure the world of Summoner’s Rift.\n\n<color=#E9CF91FF>Unit</color>\nMinion : Useless, mediocre, walking gold coins.\nEnchanted Minion : Washed by elixers. Now they are stronger.\nInfested Minion  (comming soon)\nChampion : They are gatekeeper of Nexus.\nBaron : Strongest boss in the Summoner's Rift\nRift Scuttler : Carries tons of coins inside the carapace\nDragon (comming soon)\nZz'Rot Portal (comming soon)";
        }
    }

    /// <summary>
    /// Writes the four exit dialog labels in the chosen language.
    /// </summary>
    private void SetExitText()
    {
        if(SaveAndLoad.languageNum == 1)
        {
            exitTitleText.text = "나갈꺼야?";
            exitMiniTitleText.text = "종료할꺼야?";
            exitMiniExplanationText.text = "게임 종료하기";
            exitButtonText.text = "종료하기";
        }
        else
        {
            exitTitleText.text = "Exit game?";
            exitMiniTitleText.text = "You wanna exit?";
            exitMiniExplanationText.text = "Exit game";
            exitButtonText.text = "Exit";
        }

    }

    /// <summary>
    /// Builds each skill's description from live values: the damage or heal rate shown as a
    /// percent, followed in brackets by the absolute amount the current stats give. It is public,
    /// so calling it again after stats change refreshes the numbers. Start calls it once.
    /// </summary>
    public void DefaultSkillTextSet()
    {
        // Both branches build the same numbers in the same way; only the wording around them
        // differs, so any formula change must be made twice.
        if(SaveAndLoad.languageNum == 1)
        {
            basicAttackTitleText.text = "할퀴기";
            // The basic attack always shows 100%; the bracket value is AD × (1 + multipleAD), with
            // the sum cast to Lanvabex.Money before multiplying. For example, AD 200 and
            // multipleAD 0.5 show 300.
            basicAttackExplanationText.text = "적과 부딪칠 때마다 <color=#ffff00ff>100% (" + (GameManager.AD * (Lanvabex.Money)(1 + GameManager.multipleAD)).ToString() + ") </color>" + " 의 물리 피해를 입힙니다.";
            QTitleText.text = "현혹의 구슬";
            // Two rates appear, for the forward throw and the return. Each percent is rate × 100
            // formatted with "0.##", so 0.4 shows "40" and 0.125 shows "12.5". Each bracket value
            // is AP × rate × (1 + multipleAP).
            QExplanationText.text = "구슬을 던져 <color=#ffff00ff>" + (gameManager.Q_forwardDamageRate*100).ToString("0.##") + "% (" + (GameManager.AP * (Lanvabex.Money)gameManager.Q_forwardDamageRate * (Lanvabex.Money)(1 + GameManager.multipleAP)).ToString() + ")</color>" + " 의 마법 피해를 입힙니다.\n구슬을 당겨올 때는 " + "<color=#ffff00ff>"+ (gameManager.Q_backwardDamageRate * 100).ToString("0.##") + "% (" + (GameManager.AP * (Lanvabex.Money)gameManager.Q_backwardDamageRate * (Lanvabex.Money)(1 + GameManager.multipleAP)).ToString() + ")</color>" + " 의 마법 피해를 입힙니다.";
            WTitleText.text = "여우불";
            // The projectile count is 3 + 2 × DataManager.Instance.skinLevel[8], so skin level 0
            // gives 3 and level 2 gives 7. skinLevel must have at least nine entries.
            WExplanationText.text = "가까운 적을 추적하는 여우불 <color=#ffff00ff>" + (3 + 2 * DataManager.Instance.skinLevel[8]) + "개</color>" + "를 발사합니다\n여우불 하나 당 <color=#ffff00ff>" + (gameManager.W_DamageRate * 100).ToString("0.##") + "% (" + (GameManager.AP * (Lanvabex.Money)gameManager.W_DamageRate * (Lanvabex.Money)(1+GameManager.multipleAP)).ToString() + ")</color>" + " 마법 피해를 입힙니다.";
            ETitleText.text = "매혹";
            // E shows a heal by max-health percent with no bracket amount, plus a second heal
            // scaled by AP. Only the AP part gets an absolute value: AP × E_healRateByAP × (1 +
            // multipleAP).
            EExplanationText.text = "최대 체력의 <color=#ffff00ff>" + (gameManager.E_healRateByHP * 100).ToString("0.##") + "%</color>" + " 를 회복합니다.\n주문력의 <color=#ffff00ff>" + (gameManager.E_healRateByAP * 100).ToString("0.##") + "% (" + (GameManager.AP * (Lanvabex.Money)gameManager.E_healRateByAP * (Lanvabex.Money)(1+GameManager.multipleAP)).ToString() + ")</color>" + " 만큼 추가로 체력을 회복합니다.";
            RTitleText.text = "혼령 질주";
            // The factors are multiplied in a different order from the other skills, but the
            // product is the same: AP × (1 + multipleAP) × R_DamageRate.
            RExplanationText.text = "전방으로 질주하며 <color=#ffff00ff>" + (gameManager.R_DamageRate * 100).ToString("0.##") + "% (" + (GameManager.AP * (Lanvabex.Money)(1 + GameManager.multipleAP) * (Lanvabex.Money)gameManager.R_DamageRate).ToString() + ")</color>" + " 마법 피해를 입힙니다.";
        }
        else
        {
            basicAttackTitleText.text = "Melee";
            // English counterpart of the basic attack line, built with the same AD × (1 +
            // multipleAD) bracket value.
            basicAttackExplanationText.text = "Ahri hits an enemy, dealing <color=#ffff00ff>100% (" + (GameManager.AD * (Lanvabex.Money)(1 + GameManager.multipleAD)).ToString() + ") </color>" + " Melee Damage.";
            QTitleText.text = "Orb of Deception";
            QExplanationText.text = "Send orbs dealing <color=#ffff00ff>" + (gameManager.Q_forwardDamageRate * 100).ToString("0.##") + "% (" + (GameManager.AP * (Lanvabex.Money)gameManager.Q_forwardDamageRate * (Lanvabex.Money)(1 + GameManager.multipleAP)).ToString() + ")</color>" + " Magic Damage.\n Pull orbs dealing " + "<color=#ffff00ff>" + (gameManager.Q_backwardDamageRate * 100).ToString("0.##") + "% (" + (GameManager.AP * (Lanvabex.Money)gameManager.Q_backwardDamageRate * (Lanvabex.Money)(1 + GameManager.multipleAP)).ToString() + ")</color>" + " Magic Damage.";
            WTitleText.text = "Fox-Fire";
            // Same projectile count formula as the Korean branch: 3 + 2 × skinLevel[8].
            WExplanationText.text = "Fire <color=#ffff00ff>" + (3 + 2 * DataManager.Instance.skinLevel[8]) + "</color>" + " Foxfires to nearest enemy.\nEach Foxfire deals <color=#ffff00ff>" + (gameManager.W_DamageRate * 100).ToString("0.##") + "% (" + (GameManager.AP * (Lanvabex.Money)gameManager.W_DamageRate * (Lanvabex.Money)(1 + GameManager.multipleAP)).ToString() + ")</color>" + " Magic Damage.";
            ETitleText.text = "Charm";
            // The two heal sentences are joined with no space between " of Total Health." and
            // "Heal", so both land on one line with no gap.
            EExplanationText.text = "Heal <color=#ffff00ff>" + (gameManager.E_healRateByHP * 100).ToString("0.##") + "%</color>" + " of Total Health." + "Heal additional Health equal to <color=#ffff00ff>" + (gameManager.E_healRateByAP * 100).ToString("0.##") + "% (" + (GameManager.AP * (Lanvabex.Money)gameManager.E_healRateByAP * (Lanvabex.Money)(1+GameManager.multipleAP)).ToString() + ")</color>" + " Abillity Point.";
            RTitleText.text = "Spirit Rush";
            RExplanationText.text = "Ahri dashes infront, dealing <color=#ffff00ff>" + (gameManager.R_DamageRate * 100).ToString("0.##") + "% (" + (GameManager.AP * (Lanvabex.Money)(1 + GameManager.multipleAP) * (Lanvabex.Money)gameManager.R_DamageRate).ToString() + ")</color>" + " Magic Damage.";
        }
        
    }

    /// <summary>
    /// Gives every item row in the three categories its name and sprite. Names come from
    /// itemPro_*.korName or .engName and are wrapped in a per-category color: red for AD, blue for
    /// AP, green for HP. Each loop runs over the itemList array's length and uses the same index in
    /// itemPro and the sprite array.
    /// </summary>
    private void SetItemText()
    {
        if(SaveAndLoad.languageNum == 1)
        {
            // If itemPro_AD or ADItemSprites is shorter than itemList_AD, this loop throws
            // IndexOutOfRangeException partway through, and later categories are left unset.
            for (int i = 0; i < itemInfoManager.itemList_AD.Length; i++)
            {

                itemInfoManager.itemList_AD[i].itemTitleText.text = "<color=#F14545FF>" + itemInfoManager.itemPro_AD[i].korName + "</color>";
                // The sprite does not depend on language, so the English branch sets the same
                // sprites again.
                itemInfoManager.itemList_AD[i].itemImage.sprite = ADItemSprites[i];

            }

            for (int i = 0; i < itemInfoManager.itemList_AP.Length; i++)
            {

                itemInfoManager.itemList_AP[i].itemTitleText.text = "<color=#4D7CF3FF>" + itemInfoManager.itemPro_AP[i].korName + "</color>";
                itemInfoManager.itemList_AP[i].itemImage.sprite = APItemSprites[i];

            }

            for (int i = 0; i < itemInfoManager.itemList_HP.Length; i++)
            {

                itemInfoManager.itemList_HP[i].itemTitleText.text = "<color=#39DF31FF>" + itemInfoManager.itemPro_HP[i].korName + "</color>";
                itemInfoManager.itemList_HP[i].itemImage.sprite = HPItemSprites[i];

            }
        }
        else
        {
            // Same three loops as the Korean branch, reading engName instead of korName; colors
            // and sprites are identical.
            for (int i = 0; i < itemInfoManager.itemList_AD.Length; i++)
            {

                itemInfoManager.itemList_AD[i].itemTitleText.text = "<color=#F14545FF>" + itemInfoManager.itemPro_AD[i].engName + "</color>";
                itemInfoManager.itemList_AD[i].itemImage.sprite = ADItemSprites[i];

            }

            for (int i = 0; i < itemInfoManager.itemList_AP.Length; i++)
            {

                itemInfoManager.itemList_AP[i].itemTitleText.text = "<color=#4D7CF3FF>" + itemInfoManager.itemPro_AP[i].engName + "</color>";
                itemInfoManager.itemList_AP[i].itemImage.sprite = APItemSprites[i];

            }

            for (int i = 0; i < itemInfoManager.itemList_HP.Length; i++)
            {

                itemInfoManager.itemList_HP[i].itemTitleText.text = "<color=#39DF31FF>" + itemInfoManager.itemPro_HP[i].engName + "</color>";
                itemInfoManager.itemList_HP[i].itemImage.sprite = HPItemSprites[i];

            }
        }
    }
    /// <summary>
    /// Opens the shared detail panel for one AD item. It shows the item's sprite, its name, its
    /// total stat from owned copies, the lit stars, and a bonus line for each star. itemNum indexes
    /// ADItemSprites, itemPro_AD and DataManager.Instance.itemPossess_AD, so it must be in range
    /// for all three.
    /// </summary>
    public void ClickADItemInfo(int itemNum)
    {
        SoundManager.Instance.ClickSound();
        // The panel is activated before its fields are written, but all writes happen in this same
        // call, so no stale content is drawn.
        itemMiniStatsPanel.SetActive(true);
        itemImage.sprite = ADItemSprites[itemNum];

        if(SaveAndLoad.languageNum == 1)
        {
            // Prefixing "" turns the concatenation into a string, and a null name becomes an empty
            // string rather than an exception.
            itemName.text = "" + itemInfoManager.itemPro_AD[itemNum].korName;
            // Total = itemAbility × owned count × (1 + itemAbility_bonus), computed with
            // Lanvabex.Money casts. For example, ability 10, 3 owned and bonus 0.2 give 10 × 3 ×
            // 1.2 = 36. Owning none gives 0.
            abilityNumberText.text = "공격력: "  + ((itemInfoManager.itemPro_AD[itemNum].itemAbility *
            (Lanvabex.Money)DataManager.Instance.itemPossess_AD[itemNum]) * (Lanvabex.Money)(1 + itemInfoManager.itemPro_AD[itemNum].itemAbility_bonus)).ToString();
        }
        else
        {
            itemName.text = "" + itemInfoManager.itemPro_AD[itemNum].engName;
            abilityNumberText.text = "Attack Damage: " + ((itemInfoManager.itemPro_AD[itemNum].itemAbility *
            (Lanvabex.Money)DataManager.Instance.itemPossess_AD[itemNum]) * (Lanvabex.Money)(1 + itemInfoManager.itemPro_AD[itemNum].itemAbility_bonus)).ToString();
        }


        // Each pass first resets the star to its unlit sprite, because the panel is reused and
        // could still show stars lit for a previously viewed item.
        for (int i = 0; i < starImage.Length; i++)
        {
            starImage[i].sprite = starInactiveSprites[i];

            // SetStar's result acts as a lit-star count: a result of 3 lights stars 0, 1 and 2,
            // and 0 lights none. The call is repeated on every pass with the same argument.
            if (itemInfoManager.SetStar(DataManager.Instance.itemPossess_AD[itemNum]) > i)
            {
                starImage[i].sprite = starActiveSprites[i];
            }

            // Star 7 is the one special tier: its line is fixed text about skipping stages on
            // rebirth. Every other star gets a percent plus a stat label.
            if (i != 7)
            {
                // The percent is bonus[i] × 100 with "0.#", so 0.05 shows "+5%" and 0.125 shows
                // "+12.5%". For item 0 star 1 the label is "Critical Rate", giving "+5% Critical
                // Rate".
                starSpecialAbilityText[i].text = "+" + (itemInfoManager.itemPro_AD[itemNum].bonus[i] * 100).ToString("0.#") + "% " + SelectADItemBonusText(itemNum, i);
            }
            else
            {
                if(SaveAndLoad.languageNum == 1)
                {
                    // The star-7 text pulls bonus[7] for the all-stats percent; the 15-stage skip
                    // and the 100-stage interval are fixed in the string.
                    starSpecialAbilityText[i].text = "환생 시, 15 스테이지 스킵\n이후 100스테이지마다 +" + (itemInfoManager.itemPro_AD[itemNum].bonus[7] * 100).ToString("0.#") + "% 전체 능력치";
                }
                else
                {
                    starSpecialAbilityText[i].text = "Skip 15 stages when reborn\n +" + (itemInfoManager.itemPro_AD[itemNum].bonus[7] * 100).ToString("0.#") + "% all stats increase on every 100 stages";
                }
                
            }
            
        }
    }

    /// <summary>
    /// AP version of the detail panel. It uses APItemSprites, itemPro_AP, itemPossess_AP and
    /// SelectAPItemBonusText, and otherwise follows the AD handler step by step.
    /// </summary>
    public void ClickAPItemInfo(int itemNum)
    {
        SoundManager.Instance.ClickSound();
        itemMiniStatsPanel.SetActive(true);
        itemImage.sprite = APItemSprites[itemNum];
        if(SaveAndLoad.languageNum == 1)
        {
            itemName.text = "" + itemInfoManager.itemPro_AP[itemNum].korName;
            // Same total formula as the AD panel: itemAbility × owned count × (1 +
            // itemAbility_bonus), labelled as ability power.
            abilityNumberText.text = "주문력: " + ((itemInfoManager.itemPro_AP[itemNum].itemAbility *
            (Lanvabex.Money)DataManager.Instance.itemPossess_AP[itemNum]) * (Lanvabex.Money)(1 + itemInfoManager.itemPro_AP[itemNum].itemAbility_bonus)).ToString();
        }
        else
        {
            itemName.text = "" + itemInfoManager.itemPro_AP[itemNum].engName;
            abilityNumberText.text = "Ability Power: " + ((itemInfoManager.itemPro_AP[itemNum].itemAbility *
            (Lanvabex.Money)DataManager.Instance.itemPossess_AP[itemNum]) * (Lanvabex.Money)(1 + itemInfoManager.itemPro_AP[itemNum].itemAbility_bonus)).ToString();
        }

        for (int i = 0; i < starImage.Length; i++)
        {
            // Resetting to the unlit sprite first matters here too: the shared panel might still
            // be showing stars from an item viewed earlier.
            starImage[i].sprite = starInactiveSprites[i];

            // Uses the AP owned count, so lit stars follow how many copies of this AP item are
            // held.
            if (itemInfoManager.SetStar(DataManager.Instance.itemPossess_AP[itemNum]) > i)
            {
                starImage[i].sprite = starActiveSprites[i];
            }

            if (i != 7)
            {
                // Non-special stars take their label from the AP table, which uses the
                // ability-power entries (1 and 4) plus the shared bonus entries.
                starSpecialAbilityText[i].text = "+" + (itemInfoManager.itemPro_AP[itemNum].bonus[i] * 100).ToString("0.#") + "% " + SelectAPItemBonusText(itemNum, i);
            }
            else
            {
                if(SaveAndLoad.languageNum == 1)
                {
                    // Same stage-skip line as the AD panel, filled from the AP item's bonus[7].
                    starSpecialAbilityText[i].text = "환생 시, 15 스테이지 스킵\n이후 100스테이지마다 +" + (itemInfoManager.itemPro_AP[itemNum].bonus[7] * 100).ToString("0.#") + "% 전체 능력치";
                }
                else
                {
                    starSpecialAbilityText[i].text = "Skip 15 stages when reborn\n +" + (itemInfoManager.itemPro_AP[itemNum].bonus[7] * 100).ToString("0.#") + "% all stats increase on every 100 stages";
                }
                
            }
            
        }
    }

    /// <summary>
    /// HP version of the detail panel. It uses HPItemSprites, itemPro_HP, itemPossess_HP and
    /// SelectHPItemBonusText, and otherwise follows the same order as the AD handler.
    /// </summary>
    public void ClickHPItemInfo(int itemNum)
    {
        SoundManager.Instance.ClickSound();
        itemMiniStatsPanel.SetActive(true);
        itemImage.sprite = HPItemSprites[itemNum];

        if (SaveAndLoad.languageNum == 1)
        {
            itemName.text = "" + itemInfoManager.itemPro_HP[itemNum].korName;
            // Same total formula: itemAbility × owned count × (1 + itemAbility_bonus), shown as
            // health.
            abilityNumberText.text = "체력: " + ((itemInfoManager.itemPro_HP[itemNum].itemAbility *
            (Lanvabex.Money)DataManager.Instance.itemPossess_HP[itemNum]) * (Lanvabex.Money)(1 + itemInfoManager.itemPro_HP[itemNum].itemAbility_bonus)).ToString();
        }
        else
        {
            itemName.text = "" + itemInfoManager.itemPro_HP[itemNum].engName;
            abilityNumberText.text = "Health: " + ((itemInfoManager.itemPro_HP[itemNum].itemAbility *
            (Lanvabex.Money)DataManager.Instance.itemPossess_HP[itemNum]) * (Lanvabex.Money)(1 + itemInfoManager.itemPro_HP[itemNum].itemAbility_bonus)).ToString();
        }

        for (int i = 0; i < starImage.Length; i++)
        {
            // Each star is reset to unlit first, then lit only if SetStar reports more stars than
            // this index.
            starImage[i].sprite = starInactiveSprites[i];

            if (itemInfoManager.SetStar(DataManager.Instance.itemPossess_HP[itemNum]) > i)
            {
                starImage[i].sprite = starActiveSprites[i];
            }

            if (i != 7)
            {
                // Non-special stars take their label from the HP table, which uses the health
                // entries (2 and 5) plus the shared bonus entries.
                starSpecialAbilityText[i].text = "+" + (itemInfoManager.itemPro_HP[itemNum].bonus[i] * 100).ToString("0.#") + "% " + SelectHPItemBonusText(itemNum, i);
            }
            else
            {
                if(SaveAndLoad.languageNum == 1)
                {
                    // Same stage-skip line, filled from the HP item's bonus[7].
                    starSpecialAbilityText[i].text = "환생 시, 15 스테이지 스킵\n이후 100스테이지마다 +" + (itemInfoManager.itemPro_HP[itemNum].bonus[7] * 100).ToString("0.#") + "% 전체 능력치";
                }
                else
                {
                    starSpecialAbilityText[i].text = "Skip 15 stages when reborn\n +" + (itemInfoManager.itemPro_HP[itemNum].bonus[7] * 100).ToString("0.#") + "% all stats increase on every 100 stages";
                }
                
            }
            
        }
    }

    /// <summary>
    /// Returns the stat label for one star of one AD item, as a lookup table written as nested
    /// switches. The table covers items 0 to 9 and stars 0 to 6, and every entry is korText or
    /// engText at indices 0, 3 or 6 to 10. Any other itemNum or starNum falls through to
    /// string.Empty, so the caller's line ends at "% " with no label.
    /// </summary>
    private string SelectADItemBonusText(int itemNum, int starNum)
    {

        // The language test picks the array, but both branches return the same index for each item
        // and star; a table change must be made in both.
        if(SaveAndLoad.languageNum == 1)
        {
            // The outer switch picks the item and the inner switch picks the star. Each inner
            // default breaks out to the outer break, which reaches the empty-string return.
            switch (itemNum)
            {
                // Item 0, stars 0 to 6: item attack, critical rate, all attack, item attack, all
                // attack, critical damage, all stats.
                case 0:

                    switch (starNum)
                    {
                        case 0:
                            return korText[0];

                        case 1:
                            return korText[6];

                        case 2:
                            return korText[3];

                        case 3:
                            return korText[0];

                        case 4:
                            return korText[3];

                        case 5:
                            return korText[7];
                        case 6:
                            return korText[10];

                        default:
                            break;
                    }

                    break;

                // Item 1: all attack twice, gold drop, item attack twice, critical rate, gold
                // drop.
                case 1:

                    switch (starNum)
                    {
                        case 0:
                            return korText[3];

                        case 1:
                            return korText[3];

                        case 2:
                            return korText[9];


                        case 3:
                            return korText[0];


                        case 4:
                            return korText[0];

                        case 5:
                            return korText[6];

                        case 6:
                            return korText[9];

                        default:
                            break;
                    }

                    break;

                // Item 2: all attack, item attack, critical rate, gold drop, then all attack twice
                // and item attack.
                case 2:

                    switch (starNum)
                    {
                        case 0:
                            return korText[3];

                        case 1:
                            return korText[0];

                        case 2:
                            return korText[6];

                        case 3:
                            return korText[9];

                        case 4:
                            return korText[3];

                        case 5:
                            return korText[3];

                        case 6:
                            return korText[0];

                        default:
                            break;
                    }

                    break;

                // Item 3: item attack, all stats, gold drop, critical rate, critical damage, all
                // attack, item attack.
                case 3:

                    switch (starNum)
                    {
                        case 0:
                            return korText[0];

                        case 1:
                            return korText[10];


                        case 2:
                            return korText[9];

                        case 3:
                            return korText[6];

                        case 4:
                            return korText[7];

                        case 5:
                            return korText[3];


                        case 6:
                            return korText[0];

                        default:
                            break;
                    }

                    break;

                // Item 4: item attack twice, all attack twice, critical rate, critical damage, all
                // attack.
                case 4:

                    switch (starNum)
                    {
                        case 0:
                            return korText[0];

                        case 1:
                            return korText[0];

                        case 2:
                            return korText[3];

                        case 3:
                            return korText[3];

                        case 4:
                            return korText[6];

                        case 5:
                            return korText[7];

                        case 6:
                            return korText[3];

                        default:
                            break;
                    }

                    break;

                // Item 5 is the only AD entry that uses armor (index 8), at star 3.
                case 5:

                    switch (starNum)
                    {
                        case 0:
                            return korText[3];

                        case 1:
                            return korText[0];

                        case 2:
                            return korText[6];

                        case 3:
                            return korText[8];

                        case 4:
                            return korText[3];


                        case 5:
                            return korText[9];


                        case 6:
                            return korText[3];

                        default:
                            break;
                    }

                    break;

                // Item 6: item attack, critical damage, gold drop, critical rate twice, all
                // attack, critical damage.
                case 6:

                    switch (starNum)
                    {
                        case 0:
                            return korText[0];

                        case 1:
                            return korText[7];

                        case 2:
                            return korText[9];

                        case 3:
                            return korText[6];


                        case 4:
                            return korText[6];

                        case 5:
                            return korText[3];

                        case 6:
                            return korText[7];

                        default:
                            break;
                    }

                    break;

                // Item 7 returns the all-stats label twice, at stars 3 and 6.
                case 7:

                    switch (starNum)
                    {
                        case 0:
                            return korText[0];

                        case 1:
                            return korText[3];

                        case 2:
                            return korText[3];

                        case 3:
                            return korText[10];

                        case 4:
                            return korText[3];

                        case 5:
                            return korText[9];


                        case 6:
                            return korText[10];

                        default:
                            break;
                    }

                    break;

                // Item 8: critical rate, item attack, critical damage, gold drop, all attack, then
                // item attack twice.
                case 8:

                    switch (starNum)
                    {
                        case 0:
                            return korText[6];

                        case 1:
                            return korText[0];

                        case 2:
                            return korText[7];

                        case 3:
                            return korText[9];

                        case 4:
                            return korText[3];

                        case 5:
                            return korText[0];


                        case 6:
                            return korText[0];

                        default:
                            break;
                    }
                    break;

                // Item 9: all attack twice, all stats, critical damage, item attack, critical
                // rate, all attack.
                case 9:

                    switch (starNum)
                    {
                        case 0:
                            return korText[3];

                        case 1:
                            return korText[3];

                        case 2:
                            return korText[10];

                        case 3:
                            return korText[7];

                        case 4:
                            return korText[0];

                        case 5:
                            return korText[6];


                        case 6:
                            return korText[3];

                        default:
                            break;
                    }
                    break;


            }

            // Reached when itemNum is outside 0 to 9 or starNum is outside 0 to 6. The caller
            // still builds its "+N% " prefix and appends this empty label.
            return string.Empty;
        }
        else
        {
            // English branch: for every item and star it returns the same index as the Korean
            // branch above, so only the array differs.
            switch (itemNum)
            {
                case 0:

                    switch (starNum)
                    {
                        case 0:
                            return engText[0];

                        case 1:
                            return engText[6];

                        case 2:
                            return engText[3];

                        case 3:
                            return engText[0];

                        case 4:
                            return engText[3];

                        case 5:
                            return engText[7];
                        case 6:
                            return engText[10];

                        default:
                            break;
                    }

                    break;

                case 1:

                    switch (starNum)
                    {
                        case 0:
                            return engText[3];

                        case 1:
                            return engText[3];

                        case 2:
                            return engText[9];


                        case 3:
                            return engText[0];


                        case 4:
                            return engText[0];

                        case 5:
                            return engText[6];

                        case 6:
                            return engText[9];

                        default:
                            break;
                    }

                    break;

                case 2:

                    switch (starNum)
                    {
                        case 0:
                            return engText[3];

                        case 1:
                            return engText[0];

                        case 2:
                            return engText[6];

                        case 3:
                            return engText[9];

                        case 4:
                            return engText[3];

                        case 5:
                            return engText[3];

                        case 6:
                            return engText[0];

                        default:
                            break;
                    }

                    break;

                case 3:

                    switch (starNum)
                    {
                        case 0:
                            return engText[0];

                        case 1:
                            return engText[10];


                        case 2:
                            return engText[9];

                        case 3:
                            return engText[6];

                        case 4:
                            return engText[7];

                        case 5:
                            return engText[3];


                        case 6:
                            return engText[0];

                        default:
                            break;
                    }

                    break;

                case 4:

                    switch (starNum)
                    {
                        case 0:
                            return engText[0];

                        case 1:
                            return engText[0];

                        case 2:
                            return engText[3];

                        case 3:
                            return engText[3];

                        case 4:
                            return engText[6];

                        case 5:
                            return engText[7];

                        case 6:
                            return engText[3];

                        default:
                            break;
                    }

                    break;

                case 5:

                    switch (starNum)
                    {
                        case 0:
                            return engText[3];

                        case 1:
                            return engText[0];

                        case 2:
                            return engText[6];

                        case 3:
                            return engText[8];

                        case 4:
                            return engText[3];


                        case 5:
                            return engText[9];


                        case 6:
                            return engText[3];

                        default:
                            break;
                    }

                    break;

                case 6:

                    switch (starNum)
                    {
                        case 0:
                            return engText[0];

                        case 1:
                            return engText[7];

                        case 2:
                            return engText[9];

                        case 3:
                            return engText[6];


                        case 4:
                            return engText[6];

                        case 5:
                            return engText[3];

                        case 6:
                            return engText[7];

                        default:
                            break;
                    }

                    break;

                case 7:

                    switch (starNum)
                    {
                        case 0:
                            return engText[0];

                        case 1:
                            return engText[3];

                        case 2:
                            return engText[3];

                        case 3:
                            return engText[10];

                        case 4:
                            return engText[3];

                        case 5:
                            return engText[9];


                        case 6:
                            return engText[10];

                        default:
                            break;
                    }

                    break;

                case 8:

                    switch (starNum)
                    {
                        case 0:
                            return engText[6];

                        case 1:
                            return engText[0];

                        case 2:
                            return engText[7];

                        case 3:
                            return engText[9];

                        case 4:
                            return engText[3];

                        case 5:
                            return engText[0];


                        case 6:
                            return engText[0];

                        default:
                            break;
                    }
                    break;

                case 9:

                    switch (starNum)
                    {
                        case 0:
                            return engText[3];

                        case 1:
                            return engText[3];

                        case 2:
                            return engText[10];

                        case 3:
                            return engText[7];

                        case 4:
                            return engText[0];

                        case 5:
                            return engText[6];


                        case 6:
                            return engText[3];

                        default:
                            break;
                    }
                    break;


            }

            // English fallback for out-of-range item or star numbers, matching the Korean
            // fallback.
            return string.Empty;
        }
    }

    /// <summary>
    /// AP counterpart of the AD table, with the same shape, range and empty-string fallback. Every
    /// entry is at index 1, 4 or 6 to 10, so an AP star never shows an attack or health label.
    /// </summary>
    private string SelectAPItemBonusText(int itemNum, int starNum)
    {
        // Both language branches of this table return the same index for each item and star.
        if(SaveAndLoad.languageNum == 1)
        {
            switch (itemNum)
            {
                // Item 0, stars 0 to 6: item ability power twice, all ability power, item ability
                // power, all ability power, critical damage, all stats.
                case 0:

                    switch (starNum)
                    {
                        case 0:
                            return korText[1];

                        case 1:
                            return korText[1];

                        case 2:
                            return korText[4];

                        case 3:
                            return korText[1];

                        case 4:
                            return korText[4];

                        case 5:
                            return korText[7];
                        case 6:
                            return korText[10];

                        default:
                            break;
                    }

                    break;

                // Item 1 leans on gold drop, which appears at stars 1, 5 and 6.
                case 1:

                    switch (starNum)
                    {
                        case 0:
                            return korText[4];

                        case 1:
                            return korText[9];


                        case 2:
                            return korText[4];

                        case 3:
                            return korText[1];

                        case 4:
                            return korText[1];

                        case 5:
                            return korText[9];

                        case 6:
                            return korText[9];

                        default:
                            break;
                    }

                    break;

                // Item 2: all AP, item AP, critical damage, gold drop, all AP twice, item AP.
                case 2:

                    switch (starNum)
                    {
                        case 0:
                            return korText[4];

                        case 1:
                            return korText[1];

                        case 2:
                            return korText[7];

                        case 3:
                            return korText[9];

                        case 4:
                            return korText[4];

                        case 5:
                            return korText[4];

                        case 6:
                            return korText[1];

                        default:
                            break;
                    }
                    break;

                // Item 3: item AP, gold drop, all stats, critical damage twice, all AP, item AP.
                case 3:

                    switch (starNum)
                    {
                        case 0:
                            return korText[1];

                        case 1:
                            return korText[9];


                        case 2:
                            return korText[10];

                        case 3:
                            return korText[7];

                        case 4:
                            return korText[7];

                        case 5:
                            return korText[4];


                        case 6:
                            return korText[1];

                        default:
                            break;
                    }

                    break;

                case 4:

                    switch (starNum)
                    {
                        case 0:
                            return korText[1];

                        case 1:
                            return korText[1];

                        case 2:
                            return korText[4];

                        case 3:
                            return korText[4];

                        case 4:
                            return korText[7];

                        case 5:
                            return korText[6];

                        case 6:
                            return korText[4];

                        default:
                            break;
                    }
                    break;

                // Item 5 returns all stats three times, at stars 1, 2 and 5.
                case 5:

                    switch (starNum)
                    {
                        case 0:
                            return korText[4];

                        case 1:
                            return korText[10];

                        case 2:
                            return korText[10];

                        case 3:
                            return korText[4];

                        case 4:
                            return korText[9];

                        case 5:
                            return korText[10];

                        case 6:
                            return korText[4];

                        default:
                            break;
                    }

                    break;

                // Item 6 is the only AP entry with armor, at star 4.
                case 6:

                    switch (starNum)
                    {
                        case 0:
                            return korText[1];

                        case 1:
                            return korText[1];

                        case 2:
                            return korText[6];

                        case 3:
                            return korText[9];

                        case 4:
                            return korText[8];

                        case 5:
                            return korText[4];

                        case 6:
                            return korText[7];

                        default:
                            break;
                    }

                    break;

                case 7:

                    switch (starNum)
                    {
                        case 0:
                            return korText[4];

                        case 1:
                            return korText[1];

                        case 2:
                            return korText[4];

                        case 3:
                            return korText[9];

                        case 4:
                            return korText[4];

                        case 5:
                            return korText[10];

                        case 6:
                            return korText[10];

                        default:
                            break;
                    }

                    break;

                // Item 8: item AP, all AP, critical rate, critical damage, gold drop, then item AP
                // twice.
                case 8:

                    switch (starNum)
                    {
                        case 0:
                            return korText[1];

                        case 1:
                            return korText[4];

                        case 2:
                            return korText[6];

                        case 3:
                            return korText[7];

                        case 4:
                            return korText[9];

                        case 5:
                            return korText[1];

                        case 6:
                            return korText[1];

                        default:
                            break;
                    }
                    break;

                case 9:

                    switch (starNum)
                    {
                        case 0:
                            return korText[4];

                        case 1:
                            return korText[4];

                        case 2:
                            return korText[9];

                        case 3:
                            return korText[10];

                        case 4:
                            return korText[4];

                        case 5:
                            return korText[1];

                        case 6:
                            return korText[4];

                        default:
                            break;
                    }
                    break;

            }

            // Korean fallback for out-of-range input, which leaves the caller's "+N% " prefix with
            // no label.
            return string.Empty;
        }
        else
        {
            // English AP branch, mirroring the Korean table index for index.
            switch (itemNum)
            {
                case 0:

                    switch (starNum)
                    {
                        case 0:
                            return engText[1];

                        case 1:
                            return engText[1];

                        case 2:
                            return engText[4];

                        case 3:
                            return engText[1];

                        case 4:
                            return engText[4];

                        case 5:
                            return engText[7];
                        case 6:
                            return engText[10];

                        default:
                            break;
                    }

                    break;

                case 1:

                    switch (starNum)
                    {
                        case 0:
                            return engText[4];

                        case 1:
                            return engText[9];


                        case 2:
                            return engText[4];

                        case 3:
                            return engText[1];

                        case 4:
                            return engText[1];

                        case 5:
                            return engText[9];

                        case 6:
                            return engText[9];

                        default:
                            break;
                    }

                    break;

                case 2:

                    switch (starNum)
                    {
                        case 0:
                            return engText[4];

                        case 1:
                            return engText[1];

                        case 2:
                            return engText[7];

                        case 3:
                            return engText[9];

                        case 4:
                            return engText[4];

                        case 5:
                            return engText[4];

                        case 6:
                            return engText[1];

                        default:
                            break;
                    }
                    break;

                case 3:

                    switch (starNum)
                    {
                        case 0:
                            return engText[1];

                        case 1:
                            return engText[9];


                        case 2:
                            return engText[10];

                        case 3:
                            return engText[7];

                        case 4:
                            return engText[7];

                        case 5:
                            return engText[4];


                        case 6:
                            return engText[1];

                        default:
                            break;
                    }

                    break;

                case 4:

                    switch (starNum)
                    {
                        case 0:
                            return engText[1];

                        case 1:
                            return engText[1];

                        case 2:
                            return engText[4];

                        case 3:
                            return engText[4];

                        case 4:
                            return engText[7];

                        case 5:
                            return engText[6];

                        case 6:
                            return engText[4];

                        default:
                            break;
                    }
                    break;

                case 5:

                    switch (starNum)
                    {
                        case 0:
                            return engText[4];

                        case 1:
                            return engText[10];

                        case 2:
                            return engText[10];

                        case 3:
                            return engText[4];

                        case 4:
                            return engText[9];

                        case 5:
                            return engText[10];

                        case 6:
                            return engText[4];

                        default:
                            break;
                    }

                    break;

                case 6:

                    switch (starNum)
                    {
                        case 0:
                            return engText[1];

                        case 1:
                            return engText[1];

                        case 2:
                            return engText[6];

                        case 3:
                            return engText[9];

                        case 4:
                            return engText[8];

                        case 5:
                            return engText[4];

                        case 6:
                            return engText[7];

                        default:
                            break;
                    }

                    break;

                case 7:

                    switch (starNum)
                    {
                        case 0:
                            return engText[4];

                        case 1:
                            return engText[1];

                        case 2:
                            return engText[4];

                        case 3:
                            return engText[9];

                        case 4:
                            return engText[4];

                        case 5:
                            return engText[10];

                        case 6:
                            return engText[10];

                        default:
                            break;
                    }

                    break;

                case 8:

                    switch (starNum)
                    {
                        case 0:
                            return engText[1];

                        case 1:
                            return engText[4];

                        case 2:
                            return engText[6];

                        case 3:
                            return engText[7];

                        case 4:
                            return engText[9];

                        case 5:
                            return engText[1];

                        case 6:
                            return engText[1];

                        default:
                            break;
                    }
                    break;

                case 9:

                    switch (starNum)
                    {
                        case 0:
                            return engText[4];

                        case 1:
                            return engText[4];

                        case 2:
                            return engText[9];

                        case 3:
                            return engText[10];

                        case 4:
                            return engText[4];

                        case 5:
                            return engText[1];

                        case 6:
                            return engText[4];

                        default:
                            break;
                    }
                    break;

            }

            // English AP fallback, used the same way as the Korean one.
            return string.Empty;
        }
    }

    /// <summary>
    /// HP counterpart of the AD and AP tables, with the same shape and empty-string fallback. Every
    /// entry is at index 2, 5 or 6 to 10, so HP stars show health, armor and the shared bonuses.
    /// </summary>
    private string SelectHPItemBonusText(int itemNum, int starNum)
    {
        // Both language branches of this table return the same index for each item and star.
        if(SaveAndLoad.languageNum == 1)
        {
            switch (itemNum)
            {
                // Item 0, stars 0 to 6: item health, armor, all health, item health, all health,
                // critical damage, all stats.
                case 0:

                    switch (starNum)
                    {
                        case 0:
                            return korText[2];

                        case 1:
                            return korText[8];

                        case 2:
                            return korText[5];

                        case 3:
                            return korText[2];

                        case 4:
                            return korText[5];

                        case 5:
                            return korText[7];
                        case 6:
                            return korText[10];

                        default:
                            break;
                    }

                    break;

                // Item 1: gold drop, all health twice, item health twice, gold drop twice.
                case 1:

                    switch (starNum)
                    {
                        case 0:
                            return korText[9];

                        case 1:
                            return korText[5];


                        case 2:
                            return korText[5];

                        case 3:
                            return korText[2];

                        case 4:
                            return korText[2];

                        case 5:
                            return korText[9];

                        case 6:
                            return korText[9];

                        default:
                            break;
                    }

                    break;

                // Item 2: all health, item health, armor, gold drop, all health twice, item
                // health.
                case 2:

                    switch (starNum)
                    {
                        case 0:
                            return korText[5];

                        case 1:
                            return korText[2];

                        case 2:
                            return korText[8];

                        case 3:
                            return korText[9];

                        case 4:
                            return korText[5];


                        case 5:
                            return korText[5];

                        case 6:
                            return korText[2];

                        default:
                            break;
                    }
                    break;

                case 3:

                    switch (starNum)
                    {
                        case 0:
                            return korText[2];

                        case 1:
                            return korText[10];

                        case 2:
                            return korText[9];

                        case 3:
                            return korText[7];

                        case 4:
                            return korText[8];

                        case 5:
                            return korText[5];


                        case 6:
                            return korText[2];

                        default:
                            break;
                    }

                    break;

                // Item 4 is the only HP entry with critical rate (index 6), at star 4.
                case 4:

                    switch (starNum)
                    {
                        case 0:
                            return korText[2];

                        case 1:
                            return korText[2];

                        case 2:
                            return korText[5];

                        case 3:
                            return korText[5];

                        case 4:
                            return korText[6];

                        case 5:
                            return korText[7];

                        case 6:
                            return korText[5];

                        default:
                            break;
                    }

                    break;

                case 5:

                    switch (starNum)
                    {
                        case 0:
                            return korText[5];

                        case 1:
                            return korText[2];

                        case 2:
                            return korText[8];

                        case 3:
                            return korText[5];

                        case 4:
                            return korText[9];


                        case 5:
                            return korText[10];

                        case 6:
                            return korText[5];

                        default:
                            break;
                    }
                    break;

                // Item 6 returns armor twice, at stars 2 and 4.
                case 6:

                    switch (starNum)
                    {
                        case 0:
                            return korText[2];

                        case 1:
                            return korText[2];

                        case 2:
                            return korText[8];

                        case 3:
                            return korText[9];

                        case 4:
                            return korText[8];


                        case 5:
                            return korText[5];

                        case 6:
                            return korText[7];

                        default:
                            break;
                    }

                    break;

                case 7:

                    switch (starNum)
                    {
                        case 0:
                            return korText[5];

                        case 1:
                            return korText[2];

                        case 2:
                            return korText[5];

                        case 3:
                            return korText[8];

                        case 4:
                            return korText[5];


                        case 5:
                            return korText[9];

                        case 6:
                            return korText[10];

                        default:
                            break;
                    }

                    break;

                case 8:

                    switch (starNum)
                    {
                        case 0:
                            return korText[2];

                        case 1:
                            return korText[5];

                        case 2:
                            return korText[8];

                        case 3:
                            return korText[9];


                        case 4:
                            return korText[7];

                        case 5:
                            return korText[2];


                        case 6:
                            return korText[2];

                        default:
                            break;
                    }
                    break;

                // Item 9: all health, gold drop, all health, all stats, item health, all health
                // twice.
                case 9:

                    switch (starNum)
                    {
                        case 0:
                            return korText[5];

                        case 1:
                            return korText[9];

                        case 2:
                            return korText[5];

                        case 3:
                            return korText[10];

                        case 4:
                            return korText[2];

                        case 5:
                            return korText[5];


                        case 6:
                            return korText[5];

                        default:
                            break;
                    }
                    break;


            }

            // Korean fallback for item or star numbers outside the table.
            return string.Empty;
        }
        else
        {
            // English HP branch, mirroring the Korean table index for index.
            switch (itemNum)
            {
                case 0:

                    switch (starNum)
                    {
                        case 0:
                            return engText[2];

                        case 1:
                            return engText[8];

                        case 2:
                            return engText[5];

                        case 3:
                            return engText[2];

                        case 4:
                            return engText[5];

                        case 5:
                            return engText[7];
                        case 6:
                            return engText[10];

                        default:
                            break;
                    }

                    break;

                case 1:

                    switch (starNum)
                    {
                        case 0:
                            return engText[9];

                        case 1:
                            return engText[5];


                        case 2:
                            return engText[5];

                        case 3:
                            return engText[2];

                        case 4:
                            return engText[2];

                        case 5:
                            return engText[9];

                        case 6:
                            return engText[9];

                        default:
                            break;
                    }

                    break;

                case 2:

                    switch (starNum)
                    {
                        case 0:
                            return engText[5];

                        case 1:
                            return engText[2];

                        case 2:
                            return engText[8];

                        case 3:
                            return engText[9];

                        case 4:
                            return engText[5];


                        case 5:
                            return engText[5];

                        case 6:
                            return engText[2];

                        default:
                            break;
                    }
                    break;

                case 3:

                    switch (starNum)
                    {
                        case 0:
                            return engText[2];

                        case 1:
                            return engText[10];

                        case 2:
                            return engText[9];

                        case 3:
                            return engText[7];

                        case 4:
                            return engText[8];

                        case 5:
                            return engText[5];


                        case 6:
                            return engText[2];

                        default:
                            break;
                    }

                    break;

                case 4:

                    switch (starNum)
                    {
                        case 0:
                            return engText[2];

                        case 1:
                            return engText[2];

                        case 2:
                            return engText[5];

                        case 3:
                            return engText[5];

                        case 4:
                            return engText[6];

                        case 5:
                            return engText[7];

                        case 6:
                            return engText[5];

                        default:
                            break;
                    }

                    break;

                case 5:

                    switch (starNum)
                    {
                        case 0:
                            return engText[5];

                        case 1:
                            return engText[2];

                        case 2:
                            return engText[8];

                        case 3:
                            return engText[5];

                        case 4:
                            return engText[9];


                        case 5:
                            return engText[10];

                        case 6:
                            return engText[5];

                        default:
                            break;
                    }
                    break;

                case 6:

                    switch (starNum)
                    {
                        case 0:
                            return engText[2];

                        case 1:
                            return engText[2];

                        case 2:
                            return engText[8];

                        case 3:
                            return engText[9];

                        case 4:
                            return engText[8];


                        case 5:
                            return engText[5];

                        case 6:
                            return engText[7];

                        default:
                            break;
                    }

                    break;

                case 7:

                    switch (starNum)
                    {
                        case 0:
                            return engText[5];

                        case 1:
                            return engText[2];

                        case 2:
                            return engText[5];

                        case 3:
                            return engText[8];

                        case 4:
                            return engText[5];


                        case 5:
                            return engText[9];

                        case 6:
                            return engText[10];

                        default:
                            break;
                    }

                    break;

                case 8:

                    switch (starNum)
                    {
                        case 0:
                            return engText[2];

                        case 1:
                            return engText[5];

                        case 2:
                            return engText[8];

                        case 3:
                            return engText[9];


                        case 4:
                            return engText[7];

                        case 5:
                            return engText[2];


                        case 6:
                            return engText[2];

                        default:
                            break;
                    }
                    break;

                case 9:

                    switch (starNum)
                    {
                        case 0:
                            return engText[5];

                        case 1:
                            return engText[9];

                        case 2:
                            return engText[5];

                        case 3:
                            return engText[10];

                        case 4:
                            return engText[2];

                        case 5:
                            return engText[5];


                        case 6:
                            return engText[5];

                        default:
                            break;
                    }
                    break;


            }

            // English HP fallback, reached for the same out-of-range inputs as the Korean one.
            return string.Empty;
        }

    }

}
