/*
 * Switches between six mutually exclusive menu panels (shop, lantern, stats, mastery, skin, map)
 * and keeps their tab button tints in step. Each public Open method plays the click sound and then
 * acts as a toggle. If its panel is hidden, it shows that panel with the shared upShadow overlay,
 * tints its button with clickedColor, and hides and untints the other five. If its panel is
 * already showing, it hides every panel and the overlay and asks TextManager to restore the
 * default skill text. The helper managers are looked up by scene object name in Awake, so those
 * objects must exist before any Open method runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ShopManager : MonoBehaviour
{
    /// <summary>
    /// Panel roots. Each Open method reads its own panel's activeSelf to choose between the open
    /// path and the close path.
    /// </summary>
    public GameObject shop;
    public GameObject lantern;
    public GameObject stats;
    public GameObject mastery;
    public GameObject skin;
    public GameObject map;
    /// <summary>
    /// Overlay turned on by every open path and off by every close path. Nothing reads its state,
    /// so it simply follows the last call.
    /// </summary>
    public GameObject upShadow;

    /// <summary>
    /// Found in Awake rather than assigned in the inspector. They are used only for the text
    /// refreshes done when a panel opens or closes.
    /// </summary>
    TextManager textManager;
    ItemInfoManager itemInfoManager;
    MasteryInfoManager masteryInfoManager;
    StatsInfoManager statsInfoManager;

    /// <summary>
    /// Tab button images whose colour marks the selected tab. Every Open method writes all six, so
    /// exactly one is clickedColor after opening and none after closing.
    /// </summary>
    public Image shopButtonImage, lanternButtonImage, statsButtonImage, masteryButtonImage, skinButtonImage,
        mapButtonImage;

    /// <summary>
    /// Both colours come from the inspector.
    /// </summary>
    public Color unclickedColor;
    public Color clickedColor;

    void Awake()
    {
        // GameObject.Find only returns active objects with this exact name. If it finds none,
        // GetComponent is called on null and Awake throws, leaving later fields unset. Doing the
        // lookups in Awake makes them ready before Start and before any button click.
        textManager = GameObject.Find("TextManager").GetComponent<TextManager>();
        itemInfoManager = GameObject.Find("ItemInfoManager").GetComponent<ItemInfoManager>();
        masteryInfoManager = GameObject.Find("MasteryInfoManager").GetComponent<MasteryInfoManager>();
        statsInfoManager = GameObject.Find("StatsInfoManager").GetComponent<StatsInfoManager>();
    }
    /// <summary>
    /// Only button tints are set here, marking shop as the selected tab. Which panels are active is
    /// left as the scene sets them.
    /// </summary>
    void Start()
    {
        shopButtonImage.color = clickedColor;
        lanternButtonImage.color = unclickedColor;
        statsButtonImage.color = unclickedColor;
        masteryButtonImage.color = unclickedColor;
        skinButtonImage.color = unclickedColor;
        mapButtonImage.color = unclickedColor;
    }

    /// <summary>
    /// Bound to the shop tab. The activeSelf check makes a second click on the same tab close the
    /// menu instead of reopening it.
    /// </summary>
    public void OpenShop()
    {
        SoundManager.Instance.ClickSound();
        if (!(shop.activeSelf))
        {            
            upShadow.SetActive(true);
            shop.SetActive(true);
            shopButtonImage.color = clickedColor;
            mastery.SetActive(false);
            masteryButtonImage.color = unclickedColor;
            skin.SetActive(false);
            skinButtonImage.color = unclickedColor;
            // Refreshes the shop's item text once the shop panel is active. Here the other panels
            // are hidden only after this call.
            itemInfoManager.ShowTextItemTopAbility();
            stats.SetActive(false);
            statsButtonImage.color = unclickedColor;
            lantern.SetActive(false);
            lanternButtonImage.color = unclickedColor;
            map.SetActive(false);
            mapButtonImage.color = unclickedColor;
        }
        else
        {
            // The close path hides all six panels, not just the shop. For example, with the shop
            // open, clicking shop again leaves no panel visible, every button unclicked and the
            // default skill text restored.
            upShadow.SetActive(false);
            shop.SetActive(false);
            shopButtonImage.color = unclickedColor;
            mastery.SetActive(false);
            masteryButtonImage.color = unclickedColor;
            skin.SetActive(false);
            skinButtonImage.color = unclickedColor;
            stats.SetActive(false);
            statsButtonImage.color = unclickedColor;           
            lantern.SetActive(false);
            lanternButtonImage.color = unclickedColor;
            map.SetActive(false);
            mapButtonImage.color = unclickedColor;
            // The default text is reset only when closing. Switching straight to another tab goes
            // through that tab's open path, which does not call this.
            textManager.DefaultSkillTextSet();
        }
    }
    /// <summary>
    /// Same toggle pattern as OpenShop, but opening the lantern panel triggers no text refresh.
    /// </summary>
    public void OpenLantern()
    {
        SoundManager.Instance.ClickSound();
        if (!(lantern.activeSelf))
        {
            // Switching tabs hides whichever panel was open. For example, with stats open,
            // clicking lantern hides stats, shows lantern and leaves the overlay on.
            upShadow.SetActive(true);
            shop.SetActive(false);
            shopButtonImage.color = unclickedColor;
            mastery.SetActive(false);
            masteryButtonImage.color = unclickedColor;
            skin.SetActive(false);
            skinButtonImage.color = unclickedColor;
            stats.SetActive(false);
            statsButtonImage.color = unclickedColor;           
            lantern.SetActive(true);
            lanternButtonImage.color = clickedColor;
            map.SetActive(false);
            mapButtonImage.color = unclickedColor;
        }
        else
        {
            upShadow.SetActive(false);
            shop.SetActive(false);
            shopButtonImage.color = unclickedColor;
            mastery.SetActive(false);
            masteryButtonImage.color = unclickedColor;
            skin.SetActive(false);
            skinButtonImage.color = unclickedColor;
            stats.SetActive(false);
            statsButtonImage.color = unclickedColor;            
            lantern.SetActive(false);
            lanternButtonImage.color = unclickedColor;
            map.SetActive(false);
            mapButtonImage.color = unclickedColor;
            textManager.DefaultSkillTextSet();
        }
    }
    /// <summary>
    /// Same toggle pattern. Opening also rewrites the stats text so it shows the values current at
    /// that moment.
    /// </summary>
    public void OpenStats()
    {
        SoundManager.Instance.ClickSound();
        if (!(stats.activeSelf))
        {
            upShadow.SetActive(true);
            shop.SetActive(false);
            shopButtonImage.color = unclickedColor;
            mastery.SetActive(false);
            masteryButtonImage.color = unclickedColor;
            skin.SetActive(false);
            skinButtonImage.color = unclickedColor;
            stats.SetActive(true);
            statsButtonImage.color = clickedColor;           
            lantern.SetActive(false);
            lanternButtonImage.color = unclickedColor;
            map.SetActive(false);
            mapButtonImage.color = unclickedColor;

            // Runs after the stats panel has been activated, on every open, not only the first.
            statsInfoManager.SetStatsText();
        }
        else
        {
            // Closing hides everything and restores the default skill text, just as the other
            // close paths do.
            upShadow.SetActive(false);
            shop.SetActive(false);
            shopButtonImage.color = unclickedColor;
            mastery.SetActive(false);
            masteryButtonImage.color = unclickedColor;
            skin.SetActive(false);
            skinButtonImage.color = unclickedColor;
            stats.SetActive(false);
            statsButtonImage.color = unclickedColor;            
            lantern.SetActive(false);
            lanternButtonImage.color = unclickedColor;
            map.SetActive(false);
            mapButtonImage.color = unclickedColor;
            textManager.DefaultSkillTextSet();
        }
    }
    /// <summary>
    /// Same toggle pattern. Opening refreshes the mastery ability text.
    /// </summary>
    public void OpenMastery()
    {
        SoundManager.Instance.ClickSound();
        if (!(mastery.activeSelf))
        {
            upShadow.SetActive(true);
            mastery.SetActive(true);
            masteryButtonImage.color = clickedColor;
            shop.SetActive(false);
            shopButtonImage.color = unclickedColor;
            skin.SetActive(false);
            skinButtonImage.color = unclickedColor;
            stats.SetActive(false);
            statsButtonImage.color = unclickedColor;            
            lantern.SetActive(false);
            lanternButtonImage.color = unclickedColor;
            map.SetActive(false);
            mapButtonImage.color = unclickedColor;
            // Called last on the open path, after all other panels are hidden.
            masteryInfoManager.Mastery_ShowTextTopAbility();
        }
        else
        {
            upShadow.SetActive(false);
            shop.SetActive(false);
            shopButtonImage.color = unclickedColor;
            mastery.SetActive(false);
            masteryButtonImage.color = unclickedColor;
            skin.SetActive(false);
            skinButtonImage.color = unclickedColor;
            stats.SetActive(false);
            statsButtonImage.color = unclickedColor;            
            lantern.SetActive(false);
            lanternButtonImage.color = unclickedColor;
            map.SetActive(false);
            mapButtonImage.color = unclickedColor;
            textManager.DefaultSkillTextSet();
        }
    }
    /// <summary>
    /// Same toggle pattern. Opening the skin panel triggers no text refresh.
    /// </summary>
    public void OpenSkin()
    {
        SoundManager.Instance.ClickSound();
        if (!(skin.activeSelf))
        {
            upShadow.SetActive(true);
            skin.SetActive(true);
            skinButtonImage.color = clickedColor;
            shop.SetActive(false);
            shopButtonImage.color = unclickedColor;
            mastery.SetActive(false);
            masteryButtonImage.color = unclickedColor;
            stats.SetActive(false);
            statsButtonImage.color = unclickedColor;            
            lantern.SetActive(false);
            lanternButtonImage.color = unclickedColor;
            map.SetActive(false);
            mapButtonImage.color = unclickedColor;
        }
        else
        {
            // Close path: every panel and the overlay are hidden and every button is reset to
            // unclickedColor.
            upShadow.SetActive(false);
            shop.SetActive(false);
            shopButtonImage.color = unclickedColor;
            mastery.SetActive(false);
            masteryButtonImage.color = unclickedColor;
            skin.SetActive(false);
            skinButtonImage.color = unclickedColor;
            stats.SetActive(false);
            statsButtonImage.color = unclickedColor;            
            lantern.SetActive(false);
            lanternButtonImage.color = unclickedColor;
            map.SetActive(false);
            mapButtonImage.color = unclickedColor;
            textManager.DefaultSkillTextSet();
        }
    }
    /// <summary>
    /// Same toggle pattern. Here the other panels are hidden in a different order, but each still
    /// ends hidden and untinted.
    /// </summary>
    public void OpenMap()
    {
        SoundManager.Instance.ClickSound();
        if (!(map.activeSelf))
        {
            upShadow.SetActive(true);
            map.SetActive(true);
            mapButtonImage.color = clickedColor;
            shop.SetActive(false);
            shopButtonImage.color = unclickedColor;
            mastery.SetActive(false);
            masteryButtonImage.color = unclickedColor;
            stats.SetActive(false);
            statsButtonImage.color = unclickedColor;            
            lantern.SetActive(false);
            lanternButtonImage.color = unclickedColor;
            skin.SetActive(false);
            skinButtonImage.color = unclickedColor;

        }
        else
        {
            // Close path identical to the others: everything hidden, buttons reset, default skill
            // text restored.
            upShadow.SetActive(false);
            shop.SetActive(false);
            shopButtonImage.color = unclickedColor;
            mastery.SetActive(false);
            masteryButtonImage.color = unclickedColor;
            skin.SetActive(false);
            skinButtonImage.color = unclickedColor;
            stats.SetActive(false);
            statsButtonImage.color = unclickedColor;           
            lantern.SetActive(false);
            lanternButtonImage.color = unclickedColor;
            map.SetActive(false);
            mapButtonImage.color = unclickedColor;
            textManager.DefaultSkillTextSet();
        }
    }
}
