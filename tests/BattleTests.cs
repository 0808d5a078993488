/*
 * Drives the whole game through Play and Host: each test seeds a prefs save, boots the scenes,
 * then steps frames or calls the methods that buttons and animation events would call. Assertions
 * read the shared DataManager singleton, static GameManager fields and the texts on screen.
 * Because of that shared state, every test begins with NewPrefs or Saved.
 */
using System.Linq;
using Lanvabex;
using UnityEngine;
using Xunit;

// Jobs 1 to 4: the start, the auto battle, stage progress, death and restart; then their rules.
public class BattleTests
{
    static DataManager Data => DataManager.Instance;

    [Fact]
    public void NewGameShowsTheTutorialThenTheTopTexts()
    {
        Play.NewPrefs();
        // Passing endTutorial false leaves the first-run tutorial open, and it holds the time
        // scale at 0 until EndTutorial runs.
        Play.Start(endTutorial: false);

        Assert.True(Play.Find<TextManager>("TextManager").tutorialPanel.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Play.Call("TextManager", "EndTutorial");
        Assert.False(Play.Find<TextManager>("TextManager").tutorialPanel.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("0", Play.Shown("GameManager", "goldText"));
        Assert.Equal("0", Play.Shown("GameManager", "orbText"));
        Assert.Equal("1", Play.Shown("GameManager", "stageLevel"));
        Assert.Equal("1", Play.Shown("GameManager", "nexusLevel"));
        Assert.Equal("200/200", Play.Shown("GameManager", "hpText"));
        Assert.Equal("100/100", Play.Shown("GameManager", "mpText"));
    }

    [Fact]
    public void MinionsFightDieAndPayGold()
    {
        Play.NewPrefs();
        Play.Start();

        // Waits up to ten seconds of frames for at least two kills. It then plays 1.5 seconds more
        // before checking that gold rose from 0 and hp fell below the starting 200.
        Assert.True(Play.Until(() => Data.sumOfMinionKill > new Money(1), 10));
        Host.Run(1.5f);
        Assert.True(Data.currentGold > new Money(0));
        Assert.True(Data.currentHp < new Money(200));
        Assert.Equal(Data.currentGold.ToString(), Play.Shown("GameManager", "goldText"));
    }

    [Fact]
    public void TheTrailEndsTheBossDiesAndTheNextStageBegins()
    {
        // Starting from stage 2, the next stage is 3, and the end of this test waits for that
        // stage's boss warning.
        Play.Saved(d => { d.currentStage = 2; d.furthestStage = 2; });
        Play.Start();

        Assert.True(Play.Until(() => Data.currentStage == 3, 60));
        Assert.Equal("3", Play.Shown("GameManager", "stageLevel"));
        Assert.Equal(3, Data.furthestStage);
        // Every third stage warns of its boss near the end of the trail.
        GameObject warning = Play.Find<GameManager>("GameManager").warningImage;
        Assert.False(warning.activeSelf);
        Assert.True(Play.Until(() => warning.activeSelf, 40));
    }

    [Fact]
    public void DeathRestartsAtTheFirstStageOfTheGroupWithFullHpAndMp()
    {
        // With 1 hp the hero dies within twenty seconds. Stage 29 lies in the group 28 to 30, so
        // the restart goes back to 28 and refills hp to 200 and mp to 100.
        Play.Saved(d => { d.currentStage = 29; d.furthestStage = 29; d.currentHp = 1; d.currentMp = 10; });
        Play.Start();

        Assert.True(Play.Until(() => GameManager.ahriDie, 20));
        Assert.Equal(new Money(0), Data.currentHp);
        Assert.True(Play.Until(() => !GameManager.ahriDie, 5));
        Assert.Equal(28, Data.currentStage);
        Assert.Equal("200/200", Play.Shown("GameManager", "hpText"));
        Assert.Equal(100, Data.currentMp);
    }

    [Fact]
    public void TheBackgroundChangerSetsTheBandOfTheNewStage()
    {
        // Stage 9 still shows band 0. StartNextStage enables the changer, and only the changer's
        // two animation events, called here by hand, swap in band 1 and hide the changer.
        Play.Saved(d => { d.currentStage = 9; d.furthestStage = 9; });
        Play.Start();
        GameManager game = Play.Find<GameManager>("GameManager");
        Assert.Equal(game.bgSpriteSet[0].bgSprites, game.bgSpriteRenderer.sprite);

        Play.Call("GameManager", "StartNextStage");
        Assert.True(game.bgChanger.activeSelf);
        Play.Call(game.bgChanger.name, "ChangeGameBG");
        Play.Call(game.bgChanger.name, "DisableGameObject");

        Assert.Equal(game.bgSpriteSet[1].bgSprites, game.bgSpriteRenderer.sprite);
        Assert.False(game.bgChanger.activeSelf);
    }

    [Fact]
    public void StageTextWrapsAt300AndTheNexusLevelCounts()
    {
        // Stage 300 ends a cycle: the next stage shows 1 with nexus level 2, while furthestStage
        // keeps counting to 301.
        Play.Saved(d => { d.currentStage = 300; d.furthestStage = 300; });
        Play.Start();
        Assert.Equal("300", Play.Shown("GameManager", "stageLevel"));
        Assert.Equal("1", Play.Shown("GameManager", "nexusLevel"));

        Play.Call("GameManager", "StartNextStage");

        Assert.Equal("1", Play.Shown("GameManager", "stageLevel"));
        Assert.Equal("2", Play.Shown("GameManager", "nexusLevel"));
        Assert.Equal(301, Data.furthestStage);
    }

    [Fact]
    public void HeroDamageKeepsAFifthThroughAnyDefenceAndManaStopsAtMax()
    {
        Play.Saved(d => { });
        Play.Start();
        GameManager game = Play.Find<GameManager>("GameManager");

        // Damage keeps at least a fifth. At defence 0.95, 100 damage would be 5, but 20 is taken
        // (200 to 180); at 0.5 half is taken (180 to 130).
        GameManager.defencePoint = 0.95f;
        game.AhriTakeDamage(100);
        Assert.Equal("180", Data.currentHp.ToString());
        GameManager.defencePoint = 0.5f;
        game.AhriTakeDamage(100);
        Assert.Equal("130", Data.currentHp.ToString());

        // Two seconds of regeneration starting one below MP must stop exactly at MP.
        Data.currentMp = GameManager.MP - 1;
        Host.Run(2);
        Assert.Equal(GameManager.MP, Data.currentMp);
    }

    [Fact]
    public void TheBossIsChosenByStage()
    {
        Play.Saved(d => { d.furthestStage = 600; });
        Play.Start();
        Spawner spawner = Play.Find<Spawner>("Spawner");

        // Clears every EnemyParent object and steps a frame so Destroy takes effect, then spawns
        // one boss for the given stage; Single then sees only that boss.
        string Boss(int stage)
        {
            foreach (var enemy in GameObject.FindGameObjectsWithTag("EnemyParent")) Object.Destroy(enemy);
            Host.Step();
            Data.currentStage = stage;
            spawner.SpawnBoss();
            return GameObject.FindGameObjectsWithTag("EnemyParent").Single().name;
        }

        // Stage 4 gives the super minion, 3 and 90 champions, 120 and 300 the baron, and 600 the
        // nexus.
        Assert.Equal(spawner.superMinion.name + "(Clone)", Boss(4));
        Assert.StartsWith("Champion", Boss(3));
        Assert.StartsWith("Champion", Boss(90));
        Assert.Equal(spawner.baron.name + "(Clone)", Boss(120));
        Assert.Equal(spawner.nexus.name + "(Clone)", Boss(600));
        Assert.Equal(spawner.baron.name + "(Clone)", Boss(300));
    }
}
