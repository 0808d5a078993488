/*
 * Runs the game end to end for saves, ad rewards, Play Games, promotions and prompts. It captures
 * Host.Output so shown ads, opened URLs and posted scores can be checked as text. State lives in
 * DataManager, in static GameManager and RewardManager fields, and in the prefs file. The pause,
 * quit and restart tests therefore depend on which saves happened before each quit.
 */
using System;
using System.IO;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Lanvabex;
using UnityEngine;
using Xunit;

// Jobs 16 to 21: save and load, ad rewards, Play Games, promotions and prompts, the reward code,
// Money; then the rules they rest on.
public class ServicesTests
{
    static DataManager Data => DataManager.Instance;

    // What the stand-ins print (ads shown, URLs opened, scores posted) while the action runs.
    static string Printed(Action action)
    {
        // Output is restored in finally, so a failing assertion inside the action still leaves
        // later printing going to the screen.
        TextWriter screen = Host.Output;
        StringWriter printed = new StringWriter();
        Host.Output = printed;
        try { action(); }
        finally { Host.Output = screen; }
        return printed.ToString();
    }

    // ---- job 16 ----
    [Fact]
    public void PauseSavesAfterTenSecondsAndTheNextStartShowsThatProgressButNotWhatCameAfter()
    {
        Play.Saved(d => { d.currentGold = 500; d.currentStage = 4; d.furthestStage = 4; });
        Play.Start();

        // Key 0 holds the saved gold. A pause right after the purchase leaves it at 500, while a
        // pause after ten more seconds writes the current gold.
        Play.Call("ItemInfoManager", "Shop_Purchase_AD_Item", 0);
        Host.Pause(true);
        Assert.Equal("500", ObscuredPrefs.GetString("0"));
        Host.Pause(false);
        Host.Run(10);
        Host.Pause(true);
        string gold = Data.currentGold.ToString();
        Assert.Equal(gold, ObscuredPrefs.GetString("0"));
        // The orbs changed after the last save are lost by the quit, so the restart shows 0, but
        // the item bought before the second pause is kept.
        Data.currentOrb = 99;
        Application.Quit();

        Play.Start();
        Assert.Equal(gold, Play.Shown("GameManager", "goldText"));
        Assert.Equal("4", Play.Shown("GameManager", "stageLevel"));
        Assert.Equal(1, Data.itemPossess_AD[0]);
        Assert.Equal("0", Play.Shown("GameManager", "orbText"));
    }

    // ---- job 17 ----
    [Fact]
    public void AdsTakeTurnsAndGiveTheGoldBuffTheSpeedUpTheRewardTrackAndThePoroBuffThenTheBanner()
    {
        Play.Saved(d => { });
        string printed = Printed(() =>
        {
            Play.Start();
            // The bonus is read as a difference from the value before the ad, because the field is
            // static.
            float goldIncrease = GameManager.achieveGoldIncrease;
            Play.Call("RewardManager", "ActivateRewardGoldByAds");
            Assert.Equal("60min", Play.Screen("RewardManager/GoldRewardTimeText"));
            Assert.Equal(0.5f, GameManager.achieveGoldIncrease - goldIncrease, 4);
            Assert.False(Play.Find<RewardManager>("RewardManager").goldRewardButton.interactable);

            // Speed up sets the time scale to 2 for 20 minutes; while that time remains,
            // ClickSpeedUpButton toggles the scale between 1 and 2.
            Play.Call("RewardManager", "ActiveSpeedUpButtonByAds");
            Assert.Equal(2f, Time.timeScale);
            Assert.Equal("20min", Play.Screen("RewardManager/SpeedUpTimeText"));
            Play.Call("RewardManager", "ClickSpeedUpButton");
            Assert.Equal(1f, Time.timeScale);
            Play.Call("RewardManager", "ClickSpeedUpButton");
            Assert.Equal(2f, Time.timeScale);

            Play.Call("RewardManager", "WatchRewardAds");
            Assert.Equal(10, Data.currentOrb);
            Assert.Equal("1/10", Play.Shown("RewardManager", "processRewardText"));
            Assert.Equal("10 Orbs", Play.Shown("RewardManager", "successToRewardText"));

            Play.Call("PoroManager", "ActivePoroPanel");
            // buffNum is set by hand to choose the buff. Buff 9 adds 5 orbs (10 to 15), and
            // closing the panel brings back the scale of 2.
            Play.Find<PoroManager>("PoroManager").buffNum = 9;
            Play.Call("PoroManager", "SelectPoroButtonByAds");
            Assert.Equal(15, Data.currentOrb);
            Assert.Equal(2f, Time.timeScale);
            Assert.False(Play.Find<PoroManager>("PoroManager").poroPanel.activeSelf);
        });
        // Four ads were shown, and the networks take turns, starting again at AdColony. The banner
        // follows within six more seconds of play.
        string[] ads = printed.Split('\n').Where(l => l.StartsWith("[ads]")).ToArray();
        Assert.Equal(4, ads.Length);
        Assert.StartsWith("[ads] AdColony video", ads[0]);
        Assert.StartsWith("[ads] Unity Ads video", ads[1]);
        Assert.StartsWith("[ads] AppLovin rewarded video", ads[2]);
        Assert.StartsWith("[ads] AdColony video", ads[3]);

        Assert.Contains("[ads] AdMob banner shown", Printed(() => Host.Run(6)));
    }

    // ---- job 18 ----
    [Fact]
    public void TheFurthestStageIsPostedAndACloudSaveComesBackOnTheNextStart()
    {
        // The posted score is furthestStage 12, not currentStage 7.
        Play.Saved(d => { d.currentStage = 7; d.furthestStage = 12; d.currentGold = 700; });
        string printed = Printed(() =>
        {
            Play.Start();
            Play.Call("MenuController", "ClickCloudLoad");
            Play.Call("MenuController", "PostRank");
            Play.Call("MenuController", "ClickCloudSave");
        });
        Assert.Contains("Cloud Load: no saved game chosen", printed);
        Assert.Contains("score 12 posted", printed);
        Assert.Contains(": 1. local player ", printed);
        Assert.Contains("saved game 'CloudSave' written", printed);
        Assert.False(Host.QuitRequested);
        string gold = Data.currentGold.ToString();

        // The item bought after the cloud save, and the local save from a pause after eleven
        // seconds, are both overridden. ClickCloudLoad requests a quit, and the next start shows
        // the cloud gold, stage 7 and no item.
        Play.Call("ItemInfoManager", "Shop_Purchase_AD_Item", 0);
        Host.Run(11);
        Host.Pause(true);
        Play.Call("MenuController", "ClickCloudLoad");
        Assert.True(Host.QuitRequested);

        Play.Start();
        Assert.Equal(gold, Play.Shown("GameManager", "goldText"));
        Assert.Equal("7", Play.Shown("GameManager", "stageLevel"));
        Assert.Equal(0, Data.itemPossess_AD[0]);
    }

    // ---- job 19 ----
    [Fact]
    public void TheEventOrbsTheCreditsTheLitePromoAndTheReviewPromptEachOpenAndAnswer()
    {
        Play.Saved(d =>
        {
            d.currentStage = 18; d.furthestStage = 18; d.eventOrbPanel = false; d.ahriLitePanel = false;
            // With eventOrbPanel and ahriLitePanel false, both offers are still pending; with
            // reviewPanel true, the review prompt is still due.
            d.reviewPanel = true; d.itemPossess_HP[1] = 40; d.currentHp = new Money(1, 2);
        });
        GameManager game = null;
        string printed = Printed(() =>
        {
            Play.Start();
            game = Play.Find<GameManager>("GameManager");
            // The event orb offer opens after more than ten seconds of play and pauses time.
            // Accepting it adds 125 orbs and resumes time.
            Assert.True(Play.Until(() => game.eventOrbPanel.activeSelf, 11));
            Assert.True(Time.time > 10);
            Assert.Equal(0f, Time.timeScale);
            Play.Call("GameManager", "AcceptEventOrb");
            Assert.Equal("125", Play.Shown("GameManager", "orbText"));
            Assert.Equal(1f, Time.timeScale);

            Play.Call("RewardManager", "LinkToCredit");
            Assert.Equal(0f, Time.timeScale);
            // Clicking the same credit button twice opens its URL twice but pays its 50 orbs once,
            // so orbs go from 125 to 175.
            Play.Call("CreditManager", "ClickInhouseButton", 0);
            Play.Call("CreditManager", "ClickInhouseButton", 0);
            Assert.Equal("175", Play.Shown("GameManager", "orbText"));
            Play.Call("RewardManager", "ExitLinkToCredit");
            Assert.Equal(1f, Time.timeScale);

            Play.Call("GameManager", "StartNextStage");
            // The lite offer opens within 3.2 seconds of the next stage and adds 50 orbs (175 to
            // 225). The review prompt follows within 2.2 seconds.
            Assert.True(Play.Until(() => game.ahriLitePanel.activeSelf, 3.2f));
            Assert.Equal(0f, Time.timeScale);
            Play.Call("GameManager", "AcceptAhriLite");
            Assert.Equal("225", Play.Shown("GameManager", "orbText"));
            Play.Call("GameManager", "ExitAhriLitePanel");
            Assert.Equal(1f, Time.timeScale);

            Assert.True(Play.Until(() => game.reviewPanel.activeSelf, 2.2f));
            Assert.Equal(0f, Time.timeScale);
            Play.Call("GameManager", "AcceptReview");
        });
        Assert.False(game.reviewPanel.activeSelf);
        Assert.False(Data.reviewPanel);
        Assert.Equal(1f, Time.timeScale);
        // Four URLs were opened: two credit clicks, the lite offer and the review.
        string[] urls = printed.Split('\n').Where(l => l.StartsWith("[url]")).ToArray();
        Assert.Equal(4, urls.Length);
        Assert.Equal(new[] { "[url] YOUR_SLIME_STORE_URL", "[url] YOUR_SLIME_STORE_URL", "[url] YOUR_LITE_STORE_URL" }, urls.Take(3));
    }

    // ---- job 20 ----
    [Fact]
    public void TheCodeEntryStaysShutAfterItsEndDate()
    {
        Play.Start();
        RewardForBug code = Play.Find<RewardForBug>("RewardForBug");

        // Past its end date, opening the code entry leaves the input hidden and writes no code1
        // key.
        Play.Call("RewardForBug", "OpenInputCode");
        Assert.False(code.inputCodeGB.activeSelf);
        Assert.False(ObscuredPrefs.HasKey("code1"));
    }

    // ---- job 21 ----
    [Fact]
    public void GoldKeptAsLetterTextIsShownComparedAndSpentAcrossUnits()
    {
        // Gold saved as the text 1 A is 1000, shown as 1.00 A. AD item 0 costs 20 here, so 980 is
        // shown in plain digits below 1000.
        Play.Saved(d => d.currentGold = "1 A");
        Play.Start();

        Assert.Equal("1.00 A", Play.Shown("GameManager", "goldText"));
        Play.Call("ItemInfoManager", "Shop_Purchase_AD_Item", 0);
        Assert.Equal("980", Play.Shown("GameManager", "goldText"));
    }

    // ---- the rules ----
    [Fact]
    public void TheAutoSaveTimerSavesNothingWhileAutoSaveIsOff()
    {
        Play.Saved(d => d.currentOrb = 1);
        Play.Start();

        // The first toggle turns autosave off, so twenty seconds pass without writing orb key 2.
        // After turning it back on, 17 seconds are enough to save orb 2.
        Play.Call("MenuController", "ChangeAutoSaveToggle");
        Data.currentOrb = 2;
        Host.Run(20);
        Assert.Equal(1, ObscuredPrefs.GetInt("2"));
        Play.Call("MenuController", "ChangeAutoSaveToggle");
        Host.Run(17);
        Assert.Equal(2, ObscuredPrefs.GetInt("2"));
    }

    [Fact]
    public void OfflineSecondsAreZeroWithoutAStampAndNeverNegative()
    {
        Play.NewPrefs();
        SaveAndLoad save = new GameObject("SaveAndLoad").AddComponent<SaveAndLoad>();
        // With no sysString stamp the result is 0, and a stamp an hour ahead is clamped to 0. A
        // stamp 100 seconds back gives about 100, with slack for the time the test itself takes.
        Assert.Equal(0f, save.CalculateDifferenceTime());
        ObscuredPrefs.SetString("sysString", DateTime.Now.AddHours(1).ToBinary().ToString());
        Assert.Equal(0f, save.CalculateDifferenceTime());
        ObscuredPrefs.SetString("sysString", DateTime.Now.AddSeconds(-100).ToBinary().ToString());
        Assert.InRange(save.CalculateDifferenceTime(), 99f, 102f);
    }

    // Each chain of fallbacks tries every network once, in its own order, then the AppLovin
    // interstitial, which rewards too; with nothing at all ready no reward comes.
    [Fact]
    public void EveryAdFallbackChainEndsInAReward()
    {
        Play.Saved(d => { });
        Play.Start();
        Play.Call("MenuController", "StopTimeScale");
        string[] Watch3(bool adColony, bool unity, bool appLovin)
        {
            AdColony.Ready = adColony;
            UnityEngine.Advertisements.Advertisement.Ready = unity;
            AppLovin.RewardedReady = appLovin;
            // Each capture keeps only its first line. When nothing printed, Split yields one empty
            // string.
            return Enumerable.Range(0, 3).Select(i => Printed(() => Play.Call("RewardManager", "WatchRewardAds")).Split('\n')[0]).ToArray();
        }
        Assert.All(Watch3(true, false, false), l => Assert.StartsWith("[ads] AdColony video", l));
        Assert.All(Watch3(false, true, false), l => Assert.StartsWith("[ads] Unity Ads video", l));
        Assert.All(Watch3(false, false, true), l => Assert.StartsWith("[ads] AppLovin rewarded video", l));
        // Four rounds of three rewarded watches make rewardCount 12. With the interstitial also
        // not ready, nothing prints and the count stays at 12.
        Assert.All(Watch3(false, false, false), l => Assert.StartsWith("[ads] AppLovin interstitial", l));
        Assert.Equal(12, Data.rewardCount);
        AppLovin.InterstitialReady = false;
        Assert.All(Watch3(false, false, false), l => Assert.Equal("", l));
        Assert.Equal(12, Data.rewardCount);
    }

    [Fact]
    public void TheRewardTrackGivesItsTenStepsInTurnThenStartsOver()
    {
        Play.Saved(d => { });
        Play.Start();
        Play.Call("MenuController", "StopTimeScale");
        string Step()
        {
            // Reports the change in orbs, runes, gold buff level and gold caused by one watch.
            int orb = Data.currentOrb, rune = Data.currentRune, buff = Data.goldBuffLevel;
            Money gold = Data.currentGold;
            Play.Call("RewardManager", "WatchRewardAds");
            return "orb+" + (Data.currentOrb - orb) + " rune+" + (Data.currentRune - rune)
                + " buff+" + (Data.goldBuffLevel - buff) + " gold+" + (Data.currentGold - gold).ToString();
        }
        // The ten steps give 10, 20, 30 and 50 orbs, 1 A and 2 A of gold, 2, 3 and 5 runes, and
        // one buff level. The eleventh watch repeats the first, and the progress text returns to
        // 1/10.
        Assert.Equal(new[]
        {
            "orb+10 rune+0 buff+0 gold+0", "orb+0 rune+0 buff+0 gold+1.00 A", "orb+0 rune+2 buff+0 gold+0",
            "orb+20 rune+0 buff+0 gold+0", "orb+0 rune+0 buff+1 gold+0", "orb+0 rune+3 buff+0 gold+0",
            "orb+30 rune+0 buff+0 gold+0", "orb+0 rune+0 buff+0 gold+2.00 A", "orb+0 rune+5 buff+0 gold+0",
            "orb+50 rune+0 buff+0 gold+0", "orb+10 rune+0 buff+0 gold+0",
        }, Enumerable.Range(0, 11).Select(i => Step()));
        Assert.Equal("1/10", Play.Shown("RewardManager", "processRewardText"));
    }

    [Fact]
    public void TheGoldBuffAndTheSpeedUpEndWhenTheirTimeRunsOut()
    {
        // Both effects start with two seconds left, so four seconds of play end them. The gold
        // bonus drops by 0.5, the button works again, and both timer texts leave the screen.
        Play.Saved(d => { d.goldBuffLeftTime = 2; d.speedUpLeftTime = 2; });
        Play.Start();
        RewardManager reward = Play.Find<RewardManager>("RewardManager");
        float goldIncrease = GameManager.achieveGoldIncrease - 0.5f;
        Assert.False(reward.goldRewardButton.interactable);
        Assert.Equal(1f, Time.timeScale);
        Play.Call("RewardManager", "ClickSpeedUpButton");
        Assert.Equal(2f, Time.timeScale);

        Host.Run(4);
        Assert.Equal(goldIncrease, GameManager.achieveGoldIncrease, 4);
        Assert.True(reward.goldRewardButton.interactable);
        Assert.False(reward.goldRewardActivate.activeSelf);
        Assert.Null(Play.Screen("RewardManager/GoldRewardTimeText"));
        Assert.Equal(1f, Time.timeScale);
        Assert.False(RewardManager.speedUpOn);
        Assert.Null(Play.Screen("RewardManager/SpeedUpTimeText"));

        // Once speed up has expired, the button opens its ad panel and pauses time instead of
        // toggling.
        Play.Call("RewardManager", "ClickSpeedUpButton");
        Assert.True(reward.speedUpPanel.activeSelf);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void EverySecondMapExitShowsTheInterstitial()
    {
        Play.Saved(d => { });
        Play.Start();
        string Leave() => Printed(() =>
        {
            Play.Call("MapInfoManager", "EnterMap", 6);
            Play.Call("GameManager", "OutMapAndNormalStage");
        });
        // A map whose boss dies is left once too.
        string Clear() => Printed(() =>
        {
            Play.Call("MapInfoManager", "EnterMap", 6);
            Play.Find<Spawner>("Spawner").SpawnMapBoss();
            // Damage of 1e30 (1000 to the 10th power) kills the map boss in one hit.
            GameObject.FindGameObjectsWithTag("EnemyParent").Select(e => e.GetComponent<MinionController>()).Single(m => m.mapBoss).TakeDamage(new Money(1, 10), true, false);
            Host.Step();
        });

        // Leave and Clear share one exit count: exits 2 and 4 show the interstitial, while exits
        // 1, 3 and 5 do not.
        Assert.DoesNotContain("interstitial", Leave());
        Assert.Contains("[ads] AdMob interstitial shown", Leave());
        Assert.DoesNotContain("interstitial", Leave());
        Assert.Contains("[ads] AdMob interstitial shown", Clear());
        Assert.DoesNotContain("interstitial", Clear());
    }

    [Fact]
    public void TheInstallOfferGoesOnceTheFourOrbsAreTaken()
    {
        // Two of the four install orbs are already taken, so the offer stays after button 2 and
        // goes after button 3.
        Play.Saved(d => { d.getOrbBySlime = true; d.getOrbByFish = true; });
        Play.Start();
        RewardManager reward = Play.Find<RewardManager>("RewardManager");

        Play.Call("CreditManager", "ClickInhouseButton", 2);
        Play.Call("RewardManager", "ExitLinkToCredit");
        Assert.True(reward.installRewardOrbGB.activeSelf);
        Play.Call("CreditManager", "ClickInhouseButton", 3);
        Play.Call("RewardManager", "ExitLinkToCredit");
        Assert.False(reward.installRewardOrbGB.activeSelf);
    }

    [Fact]
    public void AnAnsweredReviewAndAClaimedLiteGameAreNotOfferedAgain()
    {
        // getOrbByAhriLite true keeps the lite offer away even though ahriLitePanel is false,
        // which leaves only the review prompt.
        Play.Saved(d => { d.currentStage = 18; d.furthestStage = 18; d.reviewPanel = true; d.ahriLitePanel = false; d.getOrbByAhriLite = true; d.itemPossess_HP[1] = 40; d.currentHp = new Money(1, 2); });
        Play.Start();
        GameManager game = Play.Find<GameManager>("GameManager");

        Play.Call("GameManager", "StartNextStage");
        Assert.True(Play.Until(() => game.reviewPanel.activeSelf, 5.2f));
        Assert.False(game.ahriLitePanel.activeSelf);
        // Closing the review without accepting opens no URL but still clears reviewPanel, so
        // replaying stage 18 shows neither prompt within 5.2 seconds.
        Assert.DoesNotContain("[url]", Printed(() => Play.Call("GameManager", "ExitReviewPanel")));
        Assert.False(Data.reviewPanel);
        Assert.Equal(1f, Time.timeScale);

        Data.currentStage = 18;
        Play.Call("GameManager", "StartNextStage");
        Assert.False(Play.Until(() => game.reviewPanel.activeSelf || game.ahriLitePanel.activeSelf, 5.2f));
    }
}
