/*
 * Runs xUnit checks of the player's progression screens. Each test seeds a save through Play.Saved
 * and starts the game with Play.Start. It then drives the game by calling script methods by name
 * (Play.Call), through the host (Host.Touch, Host.Run, Host.Key) or directly on components got
 * from Play.Find. Results are read back as on-screen text (Play.Shown, Play.Screen) or from
 * DataManager.Instance and static fields of the game's managers. Refused detects a rejected action
 * by the error clip it plays, so each use is paired with asserts that nothing was spent.
 * Play.Until reports whether a condition came true within a time limit, so timed effects are not
 * checked too early.
 */
using System;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Lanvabex;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 5 to 15: the player's actions and progression (skills, poros, items, stats, mastery, skins,
// runes, lantern, maps, reborn, menus); then the rules they rest on.
public class ActionsTests
{
    /// <summary>
    /// Every test reads and sets the game's saved values through this one instance.
    /// </summary>
    static DataManager Data => DataManager.Instance;

    // True when the action played the error sound.
    static bool Refused(Action action)
    {
        // Clearing lastPlayed first means the check sees only a sound played by this action; an
        // action that plays no sound, or another clip, counts as accepted.
        SoundManager.Instance.SFXSource.lastPlayed = null;
        action();
        return SoundManager.Instance.SFXSource.lastPlayed == SoundManager.Instance.errorClip;
    }

    // A damage text of that amount is on screen.
    static bool DamageShown(string amount) => Host.Texts(Host.FindAny("TextCanvas")).Any(t => t.text == amount);

    // An enemy walking in is within the skills' reach.
    static bool EnemyInReach() => GameObject.FindGameObjectsWithTag("EnemyParent")
        .Any(e => e.GetComponent<MinionController>().minionSprite.position.x < 4.5f);

    // Saves the offline stamp as if the game had been left that many seconds ago.
    static void LeftSecondsAgo(double seconds) =>
        ObscuredPrefs.SetString("sysString", DateTime.Now.AddSeconds(-seconds).ToBinary().ToString());

    // ---- job 5 ----
    [Fact]
    public void SkillsSpendManaLockTheButtonsCoolDownHitAndHeal()
    {
        // Starting at 100 of 200 HP leaves room for skill 2's heal to show: the cast brings HP to
        // 143/200 and mana from 100 to 70.
        Play.Saved(d => d.currentHp = 100);
        Play.Start();
        GameManager game = Play.Find<GameManager>("GameManager");

        Play.Call("GameManager", "UseSkill", 2);
        Assert.Equal("143/200", Play.Shown("GameManager", "hpText"));
        Assert.Equal("70/100", Play.Shown("GameManager", "mpText"));
        // Casting one skill locks every skill button, not only the one cast.
        Assert.All(game.skillButton, b => Assert.False(b.interactable));
        // Read straight after the cast, skill 2's ten-second cool-down has run at most 0.2
        // seconds.
        Assert.InRange(float.Parse(Play.Screen("GameManager/SkillCoolText2")), 9.8f, 10f);

        // Waits up to 10 seconds for an enemy to come within x 4.5, so the attack skills have a
        // target.
        Assert.True(Play.Until(EnemyInReach, 10));
        Play.Call("GameManager", "UseSkill", 0);
        // Skill 0 lands twice: a 15 hit within a second, then a 22.5 hit within the next second
        // and a half.
        Assert.True(Play.Until(() => DamageShown("15"), 1));
        Assert.True(Play.Until(() => DamageShown("22.5"), 1.5f));
        // Skill 1's button comes back within a second while skill 0's stays locked, so each skill
        // keeps its own cool-down after the shared lock.
        Assert.True(Play.Until(() => game.skillButton[1].interactable, 1));
        Assert.False(game.skillButton[0].interactable);

        Play.Call("GameManager", "UseSkill", 1);
        Assert.True(Play.Until(() => DamageShown("30"), 1.5f));
        int mp = Data.currentMp;
        // Mana must be below skill 3's cost for the refusal below to test the mana check.
        Assert.True(mp < game.skillConsumeMana[3]);
        Assert.True(Refused(() => game.UseSkill(3)));
        // The refused cast must leave mana exactly where it was.
        Assert.Equal(mp, Data.currentMp);

        // Waits for skill 3's button to unlock and for mana to reach 40, then for a target, before
        // casting it.
        Assert.True(Play.Until(() => game.skillButton[3].interactable && Data.currentMp >= 40, 10));
        Assert.True(Play.Until(EnemyInReach, 10));
        Play.Call("GameManager", "UseSkill", 3);
        Assert.True(Play.Until(() => DamageShown("30"), 1));
        // Skill 0's cool-down text is hidden once its button is usable again.
        Assert.True(Play.Until(() => game.skillButton[0].interactable && !game.skillCoolTimeText[0].enabled, 5));
    }

    // ---- job 6 ----
    [Fact]
    public void APoroTapOpensItsPanelAndBuffsRunOutOrRush()
    {
        Play.Saved(d => { });
        Play.Start();
        PoroManager poros = Play.Find<PoroManager>("PoroManager");
        Spawner spawner = Play.Find<Spawner>("Spawner");
        // Spawns a poro of the given prefab at the spawner's poro point and steps one frame before
        // it is touched.
        GameObject Poro(GameObject prefab)
        {
            GameObject poro = UnityEngine.Object.Instantiate(prefab, spawner.poroSpawnPos.position, Quaternion.identity);
            Host.Step();
            return poro;
        }

        Host.Touch(Poro(spawner.normalPoro));
        Assert.True(poros.poroPanel.activeSelf);
        // Touching a poro opens its panel and stops time until a choice is made.
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("Get", Play.Shown("PoroManager", "noAdsgetText"));
        // The free choice of the attack elixir, made short: its bonus comes off when it runs out.
        poros.buffNum = 0;
        // A 2-second buff, so the 3-second run below outlasts it: shop_AD reads 30 while the
        // elixir lasts and 20 after.
        poros.buffTimeByDefault = 2;
        Play.Call("PoroManager", "SelectPoroButton");
        Assert.False(poros.poroPanel.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("30", Play.Shown("ItemInfoManager", "shop_AD"));
        Assert.True(poros.ADImage.activeSelf);
        Host.Run(3);
        Assert.Equal("20", Play.Shown("ItemInfoManager", "shop_AD"));
        Assert.False(poros.buffBG.activeSelf);

        // The ad choice of the golden poro: Soraka for the ad's longer time.
        Host.Touch(Poro(spawner.goldPoro));
        // The golden poro draws its buff from 6 to 10; the test then fixes it to 7 so the outcome
        // is known.
        Assert.InRange(poros.buffNum, 6, 10);
        poros.buffNum = 7;
        Play.Call("PoroManager", "SelectPoroButtonByAds");
        Assert.False(poros.poroPanel.activeSelf);
        Assert.Equal("30", Play.Shown("ItemInfoManager", "shop_AD"));
        // The ad choice gives Soraka 600 seconds; the bound allows up to one second already gone.
        Assert.InRange(Data.soraka_buffTime, 599, 600);

        // The stone: ten times the speed, every hit kills, no damage taken, then back.
        Host.Touch(Poro(spawner.goldPoro));
        poros.buffNum = 6;
        Play.Call("PoroManager", "SelectPoroButtonByAds");
        Assert.True(PoroManager.malphiteOn);
        // The rush runs time at ten times normal speed.
        Assert.Equal(10f, Time.timeScale);
        Money hp = Data.currentHp;
        // 50 damage taken during the rush leaves HP unchanged.
        Play.Find<GameManager>("GameManager").AhriTakeDamage(50);
        Assert.Equal(hp, Data.currentHp);
        int stage = Data.currentStage;
        // Waits up to 19 seconds for the rush to end; by then time is back to 1 and the stage has
        // advanced.
        Assert.True(Play.Until(() => !PoroManager.malphiteOn, 19));
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Data.currentStage > stage);
        // Soraka's 600-second buff kept running through the rush, losing no more than 10 seconds.
        Assert.InRange(Data.soraka_buffTime, 590, 600);
    }

    // ---- job 7 ----
    [Fact]
    public void ItemPurchasesLevelUpCrossAStarUnlockTheNextRowAndSellPacks()
    {
        // 3000 gold covers nine level-ups of AD item 0 and then its ten-level pack.
        Play.Saved(d => d.currentGold = 3000);
        Play.Start();
        ItemInfoManager items = Play.Find<ItemInfoManager>("ItemInfoManager");
        Assert.True(items.itemList_AD[1].unlockImage.activeSelf);

        for (int i = 0; i < 9; i++) Play.Call("ItemInfoManager", "Shop_Purchase_AD_Item", 0);
        Assert.Equal("Lv. 9", Play.Screen("ItemInfoManager/ItemInfoManager/itemList_AD[0].itemLevelText"));
        // At level 9, shop_AD is the 20 base plus 9 levels at 4 each: 56.
        Assert.Equal("56", Play.Shown("ItemInfoManager", "shop_AD"));
        // Nine levels of item 0 unlock item 1 in both the AD and HP rows, while AD item 2 stays
        // locked.
        Assert.False(items.itemList_AD[1].unlockImage.activeSelf);
        Assert.False(items.itemList_HP[1].unlockImage.activeSelf);
        Assert.True(items.itemList_AD[2].unlockImage.activeSelf);

        // The ten-level pack offered after the purchase crosses the first star: +10% a level.
        GameObject pack = items.itemList_AD[0].button_25;
        Assert.True(pack.activeSelf);
        Money gold = Data.currentGold;
        Assert.True(pack.GetComponent<Button>().Click());
        Host.Step();
        // The pack adds ten levels: 9 becomes 19.
        Assert.Equal(19, Data.itemPossess_AD[0]);
        Assert.Equal("Attack Damage\n+4.4", Play.Screen("ItemInfoManager/ItemInfoManager/itemList_AD[0].increasePointText"));
        // 19 levels at 4.4 (4 plus the star's 10%) make 83.6, the figure the info panel shows
        // below; with the 20 base that is 103.6.
        Assert.Equal("103.6", Play.Shown("ItemInfoManager", "shop_AD"));
        Assert.True(Data.currentGold < gold);

        Play.Call("ItemInfoManager", "Shop_Purchase_AP_Item", 0);
        Play.Call("ItemInfoManager", "Shop_Purchase_AP_Item", 0);
        Play.Call("ItemInfoManager", "Shop_Purchase_HP_Item", 1);
        Assert.Equal("40", Play.Shown("ItemInfoManager", "shop_AP"));
        Assert.Equal("Health: 120", Play.Screen("ItemInfoManager/ItemInfoManager/itemList_HP[1].currentPointText"));
        gold = Data.currentGold;
        // AP item 9 is refused: no gold is taken and its level stays 0.
        Assert.True(Refused(() => items.Shop_Purchase_AP_Item(9)));
        Assert.Equal(gold, Data.currentGold);
        Assert.Equal(0, Data.itemPossess_AP[9]);

        Play.Call("TextManager", "ClickADItemInfo", 0);
        Assert.Equal("AD Item 1", Play.Shown("TextManager", "itemName"));
        Assert.Equal("Attack Damage: 83.6", Play.Shown("TextManager", "abilityNumberText"));
        TextManager text = Play.Find<TextManager>("TextManager");
        // Level 19 lies in star 1 (10 to 24 levels), so the first star is lit and the second is
        // dark.
        Assert.Equal(text.starActiveSprites[0], text.starImage[0].sprite);
        Assert.Equal(text.starInactiveSprites[1], text.starImage[1].sprite);

        // A purchase that leaves the next pack unaffordable takes the pack away, so the pack of
        // the level before can't be bought at its lower sum.
        Play.Call("MenuController", "StopTimeScale");
        // 430 gold leaves the pack affordable after the first purchase below but not after the
        // second.
        Data.currentGold = 430;
        Play.Call("ItemInfoManager", "Shop_Purchase_AP_Item", 0);
        Assert.True(items.itemList_AP[0].button_25.activeSelf);
        Play.Call("ItemInfoManager", "Shop_Purchase_AP_Item", 0);
        Assert.False(items.itemList_AP[0].button_25.activeSelf);
    }

    // ---- job 8 ----
    [Fact]
    public void StatPointsBuyStatLevels()
    {
        Play.Saved(d => d.stats = 30);
        Play.Start();
        StatsInfoManager stats = Play.Find<StatsInfoManager>("StatsInfoManager");

        // Ordinary stats cost their level plus one and the bonus stat 6 costs 2 at level 0, so
        // these four upgrades spend 1 + 2 + 1 + 2 = 6 of the 30 points, leaving the 24 shown
        // below.
        Play.Call("StatsInfoManager", "UpgradeStats", 0);
        Play.Call("StatsInfoManager", "UpgradeStats", 0);
        Play.Call("StatsInfoManager", "UpgradeStats", 4);
        Play.Call("StatsInfoManager", "UpgradeStats", 6);

        Assert.Equal("Lv. 2", Play.Screen("StatsInfoManager/StatsInfoManager/statsList[0].statsLevelText"));
        Assert.Equal("<color=#ffff00ff>+11%</color> All Attack Damage", Play.Screen("StatsInfoManager/StatsInfoManager/statsList[0].currentSumPointText"));
        Assert.Equal("3", Play.Screen("StatsInfoManager/StatsInfoManager/statsList[0].priceText"));
        // The +11% attack bonus turns the 20 base into 22.2.
        Assert.Equal("22.2", Play.Shown("ItemInfoManager", "shop_AD"));
        // One level of stat 4 shows max mana 110 instead of 100.
        Assert.Equal("100/110", Play.Shown("GameManager", "mpText"));
        // One level of stat 6 raises the stats a champion gives to 3.
        Assert.Equal(3, GameManager.getStatsAmount);
        Assert.Equal("24", Play.Shown("StatsInfoManager", "topPossessStatsText"));

        Data.stats = 7;
        // Stat 6 at level 1 costs 8 (four times its first price of 2), more than the 7 points, so
        // nothing changes.
        Assert.True(Refused(() => stats.UpgradeStats(6)));
        Assert.Equal(7, Data.stats);
        Assert.Equal(1, Data.statsLevel[6]);
    }

    // ---- job 9 ----
    [Fact]
    public void RubiesBuyNewMasteriesAndUpgradeThem()
    {
        Play.Saved(d => d.currentRuby = 12);
        Play.Start();
        MasteryInfoManager mastery = Play.Find<MasteryInfoManager>("MasteryInfoManager");
        // The first new mastery costs 3 rubies and the second 6, so the 12 rubies drop to 3.
        Assert.Equal("3", Play.Shown("MasteryInfoManager", "newMasteryPriceText"));

        Play.Call("MasteryInfoManager", "BuyNewMastery", 0);
        // The bought mastery's index is chosen inside the game, so the test finds it instead of
        // assuming it.
        int owned = Array.IndexOf(Data.masteryUnlock_AD, true);
        Assert.True(mastery.masteryList_AD[owned].masteryGB.activeSelf);
        Assert.Equal("5%", Play.Shown("MasteryInfoManager", "mastery_AD"));
        Assert.Equal("6", Play.Shown("MasteryInfoManager", "newMasteryPriceText"));
        Play.Call("MasteryInfoManager", "BuyNewMastery", 1);
        Assert.Equal(1, Data.masteryUnlockCount_AP);
        Assert.Equal(3, Data.currentRuby);

        // The upgrade at level 0 costs the last 3 rubies and moves mastery_AD from 5% to 8%.
        Play.Call("MasteryInfoManager", "Upgrade_AD_Mastery", owned);
        Assert.Equal(1, Data.masteryLevel_AD[owned]);
        Assert.Equal("Lv. 2", Play.Screen("MasteryInfoManager/MasteryInfoManager/masteryList_AD[" + owned + "].masteryLevelText"));
        Assert.Equal("8%", Play.Shown("MasteryInfoManager", "mastery_AD"));
        Assert.Equal("0", Play.Shown("GameManager", "runeText"));

        // With no rubies left, both the next upgrade and the 10-ruby third mastery are refused,
        // and the main mastery level stays at the two bought.
        Assert.True(Refused(() => mastery.Upgrade_AD_Mastery(owned)));
        Assert.True(Refused(() => mastery.BuyNewMastery(2)));
        Assert.Equal(2, Data.masteryLevel_main);
    }

    [Fact]
    public void TheRuneMasteryGivesTheNineRunesItsTextPromises()
    {
        // AP masteries 1 to 8 are already owned, so the one AP buy left is index 0, and it pays 9
        // runes.
        Play.Saved(d => { d.currentRuby = 3; d.masteryUnlockCount_AP = 8; for (int i = 1; i < 9; i++) d.masteryUnlock_AP[i] = true; });
        Play.Start();

        Play.Call("MasteryInfoManager", "BuyNewMastery", 1);
        Assert.True(Data.masteryUnlock_AP[0]);
        Assert.Equal(9, Data.currentRune);
    }

    // ---- job 10 ----
    [Fact]
    public void OrbsBuyAndUpgradeSkinsAndAnOwnedSkinIsWorn()
    {
        Play.Saved(d => d.currentOrb = 200);
        Play.Start();
        SkinInfoManager skins = Play.Find<SkinInfoManager>("SkinInfoManager");
        GameManager game = Play.Find<GameManager>("GameManager");
        // A skin not yet owned can't be worn.
        Assert.False(skins.skinList[2].skinWearButton.interactable);

        // Buying skin 2, upgrading it and buying skin 5 spend 158 of the 200 orbs, leaving 42.
        Play.Call("SkinInfoManager", "PurchaseOrUpgrade_Skin", 2);
        Play.Call("SkinInfoManager", "PurchaseOrUpgrade_Skin", 2);
        Play.Call("SkinInfoManager", "PurchaseOrUpgrade_Skin", 5);
        Assert.Equal("Lv. 2", Play.Screen("SkinInfoManager/SkinInfoManager/skinList[2].skinLevelText"));
        Assert.Equal("42", Play.Shown("GameManager", "orbText"));
        Assert.Equal("14%", Play.Shown("MasteryInfoManager", "mastery_AP"));
        Assert.True(skins.skinList[2].skinWearButton.interactable);
        // Skin 29 is refused at 42 orbs, and the orbs stay as they were.
        Assert.True(Refused(() => skins.PurchaseOrUpgrade_Skin(29)));
        Assert.Equal(42, Data.currentOrb);

        // Wearing skin 2 moves both Ahri's shown prefab and the wear mark from skin 0 to skin 2,
        // and records the choice.
        Play.Call("SkinInfoManager", "ChangeAhriSkinButton", 2);
        Assert.True(game.ahriPrefabs[2].ahriParent.activeSelf);
        Assert.False(game.ahriPrefabs[0].ahriParent.activeSelf);
        Assert.True(skins.skinList[2].skinWearImage.enabled);
        Assert.False(skins.skinList[0].skinWearImage.enabled);
        Assert.Equal(2, Data.currentWearSkinNum);
    }

    // ---- job 11 ----
    [Fact]
    public void ARuneDrawSpendsARuneAndLevelsARandomRune()
    {
        Play.Saved(d => d.currentRune = 2);
        Play.Start();
        RuneManager runes = Play.Find<RuneManager>("RuneManager");

        // A draw spends one of the two runes and raises one random rune from 0 to 1; the test
        // finds which one by its level.
        Play.Call("RuneManager", "ClickGetRuneButton");
        Assert.Equal("1", Play.Shown("RuneManager", "runeText"));
        int drawn = Array.IndexOf(Data.runeLevel, 1);
        Assert.Equal(1, Data.runeLevel.Sum());
        Assert.Equal("1", Play.Screen("RuneManager/RuneManager/runeList[" + drawn + "].runeLevelText"));
        Assert.Equal("+5%", Play.Screen("RuneManager/RuneManager/runeList[" + drawn + "].runeCurrentIncreasePointText"));

        Play.Call("RuneManager", "ClickGetRuneButton");
        // The second draw uses the last rune, so the third is refused and the level total stays 2.
        Assert.True(Refused(() => runes.ClickGetRuneButton()));
        Assert.Equal(2, Data.runeLevel.Sum());
        Assert.Equal("0", Play.Shown("RuneManager", "runeText"));
    }

    // ---- job 12 ----
    [Fact]
    public void TheLanternFillsOfflineAndEachSecondAndIsCollectedAndUpgraded()
    {
        Play.Saved(d => { d.currentStage = 10; d.furthestStage = 10; d.currentGold = 50; d.currentOrb = 30; });
        // The offline stamp is written before Start, so the game starts as if it had been left 100
        // seconds ago.
        LeftSecondsAgo(100);
        Play.Start();
        LanternInfoManager lantern = Play.Find<LanternInfoManager>("LanternInfoManager");

        // Three souls (stage 10) at 2 gold each a second, for the 100 s away.
        Assert.Equal("3", Play.Shown("LanternInfoManager", "soulAmountText"));
        // 3 souls × 2 gold × 100 s = 600; the upper bound leaves room for the seconds the start
        // itself adds.
        Assert.InRange((double)Data.currentLanternProducedAmount, 600, 620);
        Money stored = Data.currentLanternProducedAmount;
        Play.Call("LanternInfoManager", "CollectLanternMoney");
        // Collecting adds exactly the stored amount to the 50 gold and empties the lantern.
        Assert.Equal(new Money(50) + stored, Data.currentGold);
        Assert.Equal("0", Play.Shown("LanternInfoManager", "collectGoldText"));

        Host.Run(3);
        // Three seconds at 6 gold a second make 18; the bound allows about one second more.
        Assert.InRange((double)Data.currentLanternProducedAmount, 18, 24);
        Play.Call("LanternLight", "TextTrigger");
        // The light text shows one second's production, +6.
        Assert.Equal("+6", Play.Screen("LanternLight/LanternLight/lightText"));

        // Lantern 1 is skipped, so the levels read 1, 0, 1, 1, 1, and the orbs fall from 30 to 10.
        Play.Call("LanternInfoManager", "PurchaseLantern", 0);
        Play.Call("LanternInfoManager", "PurchaseLantern", 2);
        Play.Call("LanternInfoManager", "PurchaseLantern", 3);
        Play.Call("LanternInfoManager", "PurchaseLantern", 4);
        Assert.Equal(new[] { 1, 0, 1, 1, 1 }, Data.lanternLevel.Take(5));
        Assert.Equal("3/s\n+10%\n\n7.50 A", Play.Shown("LanternInfoManager", "lantern_rightText"));
        Assert.Equal(10, Data.currentOrb);
        Money gold = Data.currentGold;
        // Buying lantern 2 again is refused and leaves the gold unchanged.
        Assert.True(Refused(() => lantern.PurchaseLantern(2)));
        Assert.Equal(gold, Data.currentGold);
    }

    // ---- job 13 ----
    [Fact]
    public void MapsAreEnteredOnceAndTheirBossesClearThem()
    {
        Play.Saved(d => { d.currentStage = 25; d.furthestStage = 25; });
        Play.Start();
        MapInfoManager maps = Play.Find<MapInfoManager>("MapInfoManager");
        Spawner spawner = Play.Find<Spawner>("Spawner");
        // Spawns the map boss, picks the one enemy marked mapBoss, hits it with new Money(1, 10)
        // and steps once before anything is read.
        void KillMapBoss()
        {
            spawner.SpawnMapBoss();
            MinionController boss = GameObject.FindGameObjectsWithTag("EnemyParent").Select(e => e.GetComponent<MinionController>()).Single(m => m.mapBoss);
            boss.TakeDamage(new Money(1, 10), true, false);
            Host.Step();
        }

        // Entering map 5 locks map 0's button and shows the map changer; rift units appear within
        // 3 seconds.
        Play.Call("MapInfoManager", "EnterMap", 5);
        Assert.True(MapInfoManager.inMap);
        Assert.False(maps.mapList[0].button.interactable);
        Assert.True(Play.Find<GameManager>("GameManager").mapChanger.activeSelf);
        Assert.True(Play.Until(() => GameObject.FindGameObjectsWithTag("EnemyParent").Any(e => e.GetComponent<MinionController>().map_RiftUnit), 3));
        // A second entry while already inside a map is ignored: the background flag keeps map 5's
        // value.
        Play.Call("MapInfoManager", "EnterMap", 6);
        Assert.Equal(5, BGChanger.changeBGFlag);

        // The rift boss moves the run from stage 25 to 31, gives 4 stats, leaves the map and
        // unlocks map 1; map 0's text now names stage 61.
        KillMapBoss();
        Assert.Equal(31, Data.currentStage);
        Assert.Equal(4, Data.stats);
        Assert.False(MapInfoManager.inMap);
        Assert.True(maps.mapList[1].button.interactable);
        Assert.Equal("Defeat Rift Herald to reach\n<color=#E4BE25FF>Stage 61 </color>Instantly.", Play.Screen("MapInfoManager/MapInfoManager/mapList[0].mapExplanationText"));

        // Map 6's boss raises its map level to 1 but leaves the stage at 31.
        Play.Call("MapInfoManager", "EnterMap", 6);
        KillMapBoss();
        Assert.Equal(1, Data.orbMapLevel);
        Assert.Equal("Lv. 1", Play.Screen("MapInfoManager/MapInfoManager/mapList[1].mapLevelText"));
        Assert.Equal(31, Data.currentStage);
    }

    // ---- job 14 ----
    [Fact]
    public void RebornPaysRubiesByOrbOrByResettingTheRun()
    {
        // At stage 95 the stage pays 8 rubies; with the champion's 5, the panel reads 5, 8, a +0%
        // bonus and 13 in all.
        Play.Saved(d => { d.currentStage = 95; d.furthestStage = 95; d.tempRubyByChampion = 5; d.currentOrb = 250; d.currentGold = 5000; d.itemPossess_AD[0] = 30; });
        Play.Start();
        RebornManager reborn = Play.Find<RebornManager>("RebornManager");

        // The panel stops time, and closing it brings speed back to 1.
        Play.Call("RebornManager", "OpenRebornPanel");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("5\n8\n<color=#F0B400FF>+0%</color>\n13", Play.Shown("RebornManager", "rightText"));
        Play.Call("RebornManager", "ExitRebornPanel");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(reborn.rebornPanel.activeSelf);

        // The orb reborn costs 200 of the 250 orbs and pays the 13 rubies without leaving stage
        // 95; at 50 orbs a second try is refused.
        Play.Call("RebornManager", "SelectRebornByOrb");
        Assert.Equal(13, Data.currentRuby);
        Assert.Equal(50, Data.currentOrb);
        Assert.Equal(95, Data.currentStage);
        Assert.True(Refused(() => reborn.SelectRebornByOrb()));

        // The full reborn pays 13 again (26 in all) and resets the stage, champion rubies, items
        // and gold; sumOfReborn counts both kinds, hence 2.
        Play.Call("RebornManager", "SelectReborn");
        Assert.Equal(26, Data.currentRuby);
        Assert.Equal(1, Data.currentStage);
        Assert.Equal(0, Data.tempRubyByChampion);
        Assert.Equal(0, Data.itemPossess_AD[0]);
        Assert.Equal(2, Data.sumOfReborn);
        Assert.False(RebornManager.isReborn);
        Assert.Equal("0", Play.Shown("GameManager", "goldText"));
        Assert.Equal("20", Play.Shown("ItemInfoManager", "shop_AD"));
        Assert.Equal("200/200", Play.Shown("GameManager", "hpText"));
        Assert.True(Play.Find<RebornManager>("RebornManager").rebornParticle.isPlaying);
    }

    // ---- job 15 ----
    [Fact]
    public void MenusTogglePanelsShowStatisticsPauseAndExitSaving()
    {
        Play.Saved(d => { d.currentStage = 3; d.furthestStage = 12; d.sumOfPlayTime = 3725; });
        Play.Start();
        ShopManager shop = Play.Find<ShopManager>("ShopManager");
        TutorialManager tutorial = Play.Find<TutorialManager>("TutorialManager");

        // Opening a panel closes the one open before and tints its button; opening the same panel
        // again closes it and the upper shadow.
        Play.Call("ShopManager", "OpenStats");
        Assert.True(shop.stats.activeSelf);
        Play.Call("ShopManager", "OpenMastery");
        Assert.False(shop.stats.activeSelf);
        Assert.True(shop.mastery.activeSelf);
        Assert.Equal(shop.clickedColor, shop.masteryButtonImage.color);
        Play.Call("ShopManager", "OpenMastery");
        Assert.False(shop.mastery.activeSelf);
        Assert.False(shop.upShadow.activeSelf);

        Play.Call("StaticsManager", "SetStaticsText");
        string[] statistics = Play.Shown("StaticsManager", "statics_rightText").Split('\n');
        // Entry 5 of the statistics is the furthest stage, 12; entry 15 shows the 3725 s of play
        // as 01:02, that is 1 hour 2 minutes, with the 5 seconds dropped.
        Assert.Equal("12", statistics[5]);
        Assert.Equal("01:02", statistics[15]);

        // The stats button is locked until stage 3 is cleared; then its tutorial opens.
        Assert.True(tutorial.statsLockImage.activeSelf);
        // Clearing stage 3 unlocks the stats button and opens its tutorial.
        Play.Call("GameManager", "StartNextStage");
        Assert.False(tutorial.statsLockImage.activeSelf);
        Assert.True(tutorial.statsTutorialPanel.activeSelf);
        Assert.True(tutorial.statsButton.interactable);

        Play.Call("MenuController", "ClickMusicOnOFF");
        Assert.Equal("BGM OFF", Play.Shown("MenuController", "musicText"));
        Assert.Equal(0f, SoundManager.Instance.BGMSource.volume);
        Play.Call("MenuController", "StopTimeScale");
        Assert.Equal(0f, Time.timeScale);
        Play.Call("MenuController", "RestoreTimeScale");
        Assert.Equal(1f, Time.timeScale);

        // Escape opens the exit panel and stops time; a second escape resumes at speed 1.
        Host.Key("escape");
        Assert.True(Play.Find<GameManager>("GameManager").exitPanel.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Host.Key("escape");
        Assert.Equal(1f, Time.timeScale);

        // ExitGame requests a quit and saves: the 77 orbs set just before are read back from the
        // saved prefs.
        Data.currentOrb = 77;
        Play.Call("GameManager", "ExitGame");
        Assert.True(Host.QuitRequested);
        Assert.Equal(77, ObscuredPrefs.GetInt("2"));
        Assert.False(ObscuredPrefs.GetBool("34"));
    }

    // ---- the rules ----
    [Fact]
    public void ItemPricesGrowFivePercentALevelAndStarTiersRevalueWhatIsOwned()
    {
        // AD item 0 at 9 levels is one short of star 1; HP item 0 at 10 is already past it and
        // serves for comparison.
        Play.Saved(d => { d.currentGold = 100000; d.itemPossess_AD[0] = 9; d.itemPossess_AD[1] = 24; d.itemPossess_HP[0] = 10; });
        Play.Start();
        ItemInfoManager items = Play.Find<ItemInfoManager>("ItemInfoManager");
        // Each pair straddles a star boundary: 10, 25, 50, 100, 200, 400, 800 and 1200 levels
        // start stars 1 to 8.
        int[] tiers = { 9, 10, 24, 25, 49, 50, 99, 100, 199, 200, 399, 400, 799, 800, 1199, 1200 };
        Assert.Equal(new[] { 0, 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 6, 6, 7, 7, 8 }, tiers.Select(items.SetStar));

        // 20 * 1.05^9, then ^10 after the purchase.
        Assert.Equal("31.03", Play.Screen("ItemInfoManager/ItemInfoManager/itemList_AD[0].purchasePriceText"));
        Play.Call("ItemInfoManager", "Shop_Purchase_AD_Item", 0);
        Assert.Equal("32.58", Play.Screen("ItemInfoManager/ItemInfoManager/itemList_AD[0].purchasePriceText"));
        // Crossing star 1 revalues all ten levels by +10%: as much as a save at level 10 gives (HP item 1).
        Assert.Equal((20 + 44 + 24 * 24).ToString(), GameManager.AD.ToString());
        // AD is the 20 base, plus 44 for ten levels at 4.4, plus 576 for item 1's 24 levels at 24.
        // HP is the 200 base plus 10 levels at 22 (20 plus 10%).
        Assert.Equal((200 + 220).ToString(), GameManager.HP.ToString());
        // Star 2 of AD item 2 raises the whole attack multiplier by its bonus.
        Play.Call("ItemInfoManager", "Shop_Purchase_AD_Item", 1);
        // The 25th level of AD item 1 reaches star 2 and sets the attack multiplier to 0.15.
        Assert.Equal(0.15f, GameManager.multipleAD, 5);
    }

    [Fact]
    public void StatPricesGrowByLevelTheBonusStatFourfoldAndStopAtMax()
    {
        // Stat 1 is set to level 3, bonus stat 6 to level 2 and stat 5 to its max of 20.
        Play.Saved(d => { d.stats = 1000; d.statsLevel[1] = 3; d.statsLevel[6] = 2; d.statsLevel[5] = 20; });
        Play.Start();
        StatsInfoManager stats = Play.Find<StatsInfoManager>("StatsInfoManager");
        string Price(int stat) => Play.Screen("StatsInfoManager/StatsInfoManager/statsList[" + stat + "].priceText");

        // Stat 1 costs its level plus one, 4; stat 6 costs four times more each level, starting
        // from 2, so 32 at level 2, then 128 and 512.
        Assert.Equal("4", Price(1));
        Assert.Equal("32", Price(6));
        Assert.Equal("MAX", Price(5));
        // The stats a champion gives are 2 plus stat 6's level: 4 now, 6 after two more levels.
        Assert.Equal(4, GameManager.getStatsAmount);
        Play.Call("StatsInfoManager", "UpgradeStats", 6);
        Play.Call("StatsInfoManager", "UpgradeStats", 6);
        Assert.Equal(1000 - 32 - 128, Data.stats);
        Assert.Equal("512", Price(6));
        Assert.Equal(6, GameManager.getStatsAmount);
        Play.Call("StatsInfoManager", "UpgradeStats", 6);
        // Stat 6 stops at level 5; after the refusals, 1000 − 32 − 128 − 512 = 328 points remain.
        Assert.Equal("MAX", Price(6));
        Assert.True(Refused(() => stats.UpgradeStats(6)));
        Assert.True(Refused(() => stats.UpgradeStats(5)));
        Assert.Equal(1000 - 32 - 128 - 512, Data.stats);
    }

    [Fact]
    public void MasteryPricesGrowWithEachPurchaseAndTheOfferedBranchesRotate()
    {
        Play.Saved(d => d.currentRuby = 1000);
        Play.Start();
        MasteryInfoManager mastery = Play.Find<MasteryInfoManager>("MasteryInfoManager");
        string Offered() => (mastery.newMastery_AD.activeSelf ? "AD" : "") + (mastery.newMastery_AP.activeSelf ? "AP" : "") + (mastery.newMastery_HP.activeSelf ? "HP" : "");

        var prices = new System.Collections.Generic.List<string>();
        var offers = new System.Collections.Generic.List<string>();
        // Five buys from the HP branch cost 3, 6, 10, 18 and 30 (67 rubies), and the two branches
        // offered rotate after each buy.
        for (int i = 0; i < 5; i++)
        {
            prices.Add(Play.Shown("MasteryInfoManager", "newMasteryPriceText"));
            offers.Add(Offered());
            Play.Call("MasteryInfoManager", "BuyNewMastery", 2);
        }
        Assert.Equal(new[] { "3", "6", "10", "18", "30" }, prices);
        Assert.Equal(new[] { "ADAP", "APHP", "ADHP", "ADAP", "APHP" }, offers);
        Assert.Equal(1000 - 67, Data.currentRuby);

        // An upgrade costs by that mastery's own level, up to its max.
        int owned = Array.IndexOf(Data.masteryUnlock_HP, true);
        // Upgrades cost 3, 6, 10 and 18 by the mastery's own level, and level 4 is its max.
        for (int i = 0; i < 4; i++) Play.Call("MasteryInfoManager", "Upgrade_HP_Mastery", owned);
        Assert.Equal(1000 - 67 - (3 + 6 + 10 + 18), Data.currentRuby);
        Assert.Equal("MAX", Play.Screen("MasteryInfoManager/MasteryInfoManager/masteryList_HP[" + owned + "].purchasePriceText"));
        Assert.True(Refused(() => mastery.Upgrade_HP_Mastery(owned)));

        // With a branch full, the two others are offered.
        for (int i = 0; i < 4; i++) Play.Call("MasteryInfoManager", "BuyNewMastery", 2);
        Assert.Equal(9, Data.masteryUnlockCount_HP);
        Assert.Equal("ADAP", Offered());
    }

    [Fact]
    public void SkinPricesGrowAFifthOfTheBasePriceALevelUpToMax()
    {
        Play.Saved(d => d.currentOrb = 1000);
        Play.Start();
        SkinInfoManager skins = Play.Find<SkinInfoManager>("SkinInfoManager");

        var prices = new System.Collections.Generic.List<string>();
        // Skin 0's base of 20 rises by a fifth of it, 4, each level: 20 + 24 + 28 + 32 + 36 = 140
        // orbs for five levels, then MAX.
        for (int i = 0; i < 5; i++)
        {
            prices.Add(Play.Screen("SkinInfoManager/SkinInfoManager/skinList[0].purchasePriceText"));
            Play.Call("SkinInfoManager", "PurchaseOrUpgrade_Skin", 0);
        }
        Assert.Equal(new[] { "20", "24", "28", "32", "36" }, prices);
        Assert.Equal("MAX", Play.Screen("SkinInfoManager/SkinInfoManager/skinList[0].purchasePriceText"));
        Assert.True(Refused(() => skins.PurchaseOrUpgrade_Skin(0)));
        Assert.Equal(1000 - 140, Data.currentOrb);
        // Five levels of skin 0 give a 0.25 attack multiplier.
        Assert.Equal(0.25f, GameManager.multipleAD, 5);
    }

    [Fact]
    public void EachFullRuneSetRaisesEveryRuneByATenthAsOnLoad()
    {
        // Runes 0 to 7 start at level 1; drawing until no rune is at 0 completes a full set.
        Play.Saved(d => { d.currentRune = 40; for (int i = 0; i < 8; i++) d.runeLevel[i] = 1; });
        Play.Start();
        while (Data.runeLevel.Min() == 0) Play.Call("RuneManager", "ClickGetRuneButton");
        Assert.Equal("+10%", Play.Shown("RuneManager", "runeBonusNumberText"));
        // The values are taken before the exit so the reloaded game can be compared against them.
        float ad = GameManager.multipleAD, hp = GameManager.multipleHP, gold = GameManager.achieveGoldIncrease;
        // Rune 2 (attack) at level L gives 0.05 * L * 1.1, on top of runes 1 and 3.
        float expected = 0.05f * (Data.runeLevel[1] + Data.runeLevel[2] + Data.runeLevel[3]) * 1.1f;
        Assert.Equal(expected, ad, 4);

        // Exiting saves, and a second Start reloads; the set bonus and the three multipliers must
        // come back the same.
        Play.Call("GameManager", "ExitGame");
        Play.Start();
        Assert.Equal("+10%", Play.Shown("RuneManager", "runeBonusNumberText"));
        Assert.Equal(ad, GameManager.multipleAD, 4);
        Assert.Equal(hp, GameManager.multipleHP, 4);
        Assert.Equal(gold, GameManager.achieveGoldIncrease, 4);
    }

    [Fact]
    public void TheLanternStopsAtItsCapacityAndAddsTheTimeAwayOnResume()
    {
        Play.Saved(d => { d.currentStage = 10; d.furthestStage = 10; d.currentOrb = 10; });
        // 100000 seconds away is far past the lantern's capacity, so the stored amount shows
        // capped at 1.00 A.
        LeftSecondsAgo(100000);
        Play.Start();

        Assert.Equal("1.00 A", Play.Shown("LanternInfoManager", "collectGoldText"));
        Host.Run(2);
        // Two more seconds add nothing at the cap, and the light text stays empty.
        Assert.Equal("1.00 A", Play.Shown("LanternInfoManager", "collectGoldText"));
        Play.Call("LanternLight", "TextTrigger");
        Assert.Equal("", Play.Screen("LanternLight/LanternLight/lightText"));
        // Orb capacity: half as much again.
        Play.Call("LanternInfoManager", "PurchaseLantern", 4);
        Host.Run(1);
        Assert.Equal("1.01 A", Play.Shown("LanternInfoManager", "collectGoldText"));

        Play.Call("LanternInfoManager", "CollectLanternMoney");
        // Pausing, backdating the stamp to 50 seconds and resuming adds the time away: 50 s × 6 =
        // 300, with room for a second or two.
        Host.Pause(true);
        LeftSecondsAgo(50);
        Host.Pause(false);
        Assert.InRange((double)Data.currentLanternProducedAmount, 300, 312);
    }

    [Fact]
    public void RebornRubiesGrowWithTheStageAndRebornOpensAfterStage30PlusSkips()
    {
        Play.Saved(d => { d.currentStage = 30; d.furthestStage = 30; d.tempRubyByChampion = 3; });
        Play.Start();
        RebornManager reborn = Play.Find<RebornManager>("RebornManager");
        string Rubies(int stage)
        {
            Data.currentStage = stage;
            reborn.OpenRebornPanel();
            reborn.ExitRebornPanel();
            return Play.Shown("RebornManager", "rightText").Split('\n')[1];
        }

        // Stage rubies are 0 at 30, 2 from 31 to 59, 4 at 60, 8 at 95, 16 at 125 and 28 at 155.
        Assert.Equal(new[] { "0", "2", "2", "4", "8", "16", "28" }, new[] { 30, 31, 59, 60, 95, 125, 155 }.Select(Rubies));
        Data.currentStage = 30;
        // At stage 30 reborn is refused, and neither the stage nor the champion rubies are reset.
        Assert.True(Refused(() => reborn.SelectReborn()));
        Assert.Equal(30, Data.currentStage);
        Assert.Equal(3, Data.tempRubyByChampion);

        // An item at star 8 skips 15 stages, so reborn opens after stage 45; rune 5 at level 5
        // adds a quarter to the rubies, rounded: (3 + 2) * 1.25 = 6.25.
        Play.Saved(d => { d.currentStage = 45; d.furthestStage = 45; d.tempRubyByChampion = 3; d.itemPossess_AD[0] = 1200; d.runeLevel[4] = 5; });
        Play.Start();
        reborn = Play.Find<RebornManager>("RebornManager");
        Assert.Equal("Reborn (Unlocked after Stage 45)", Play.Shown("RebornManager", "rebornNormalTitleText"));
        Assert.True(Refused(() => reborn.SelectReborn()));
        // At stage 46 the stage pays 2 rubies, so (3 + 2) × 1.25 = 6.25, which rounds to 6.
        Data.currentStage = 46;
        reborn.OpenRebornPanel();
        Assert.Equal("6", Play.Shown("RebornManager", "rightText").Split('\n')[3]);
        Play.Call("RebornManager", "SelectReborn");
        Assert.Equal(6, Data.currentRuby);
        // Rebirth starts past the skipped stages, with the gold they would have given.
        Assert.Equal(16, Data.currentStage);
        Assert.True(Data.currentGold > new Money(0));
    }

    [Fact]
    public void NoMapIsEnteredWhileDeadOrRushing()
    {
        Play.Saved(d => { d.currentStage = 40; d.furthestStage = 40; });
        Play.Start();
        MapInfoManager maps = Play.Find<MapInfoManager>("MapInfoManager");

        // ahriDie and malphiteOn are static, so each is set back before the next try and before
        // the asserts.
        GameManager.ahriDie = true;
        maps.EnterMap(5);
        GameManager.ahriDie = false;
        PoroManager.malphiteOn = true;
        maps.EnterMap(5);
        PoroManager.malphiteOn = false;
        // Neither entry took effect: no map is active, map 0 is still enterable and the background
        // flag stays 0.
        Assert.False(MapInfoManager.inMap);
        Assert.True(maps.mapList[0].button.interactable);
        Assert.Equal(0, BGChanger.changeBGFlag);
    }

    // Mend: the ruby drop doubles by the double-ruby mastery's rate, not the double-rune one.
    [Fact]
    public void AChampionsRubyDoublesByTheDoubleRubyMastery()
    {
        // Level 20 of the double-ruby mastery: a rate of 1, every ruby drop doubles.
        Play.Saved(d => { d.currentStage = 3; d.masteryUnlock_HP[5] = true; d.masteryUnlockCount_HP = 1; d.masteryLevel_HP[5] = 19; });
        Play.Start();
        // Owning only the double-ruby mastery leaves the double-rune rate at 0.
        Assert.Equal(0f, GameManager.doubleRuneDropRate);

        Play.Find<Spawner>("Spawner").SpawnBoss();
        MinionController champion = GameObject.FindGameObjectsWithTag("EnemyParent").Select(e => e.GetComponent<MinionController>()).Single(m => m.champion);
        champion.TakeDamage(new Money(1, 10), true, false);
        // The champion's rubies arrive doubled: twice rubySpawnNum.
        Assert.Equal(2 * champion.rubySpawnNum, Data.tempRubyByChampion);
    }

    // Mend: a reborn sets the stats a champion gives back to 2 before the stats add theirs again.
    [Fact]
    public void AfterARebornChampionsGiveTheStatsTheBonusStatSays()
    {
        Play.Saved(d => { d.currentStage = 31; d.furthestStage = 31; d.statsLevel[6] = 2; });
        Play.Start();
        // Stat 6 at level 2 gives 4 stats per champion.
        Assert.Equal(4, GameManager.getStatsAmount);

        Play.Call("RebornManager", "SelectReborn");
        // The reborn must keep that amount at 4.
        Assert.Equal(4, GameManager.getStatsAmount);
        Data.currentStage = 3;
        Play.Find<Spawner>("Spawner").SpawnBoss();
        GameObject.FindGameObjectsWithTag("EnemyParent").Select(e => e.GetComponent<MinionController>()).Single(m => m.champion)
            .TakeDamage(new Money(1, 10), true, false);
        // Back at stage 3, the spawned champion is killed and must give the 4 stats, which are
        // also shown at the top of the stats panel.
        Assert.Equal(4, Data.stats);
        Assert.Equal("4", Play.Shown("StatsInfoManager", "topPossessStatsText"));
    }
}
