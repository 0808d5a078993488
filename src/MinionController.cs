/*
 * Drives one enemy unit from spawn to death. OnEnable scales the base stats to the current stage,
 * refills hp and starts a chain of DOTween moves whose OnComplete callbacks lead into each other:
 * SetStartPos, AttackAhri, JumpToBack, ForceToBack, ReAttackAhri, then JumpToBack again. Every
 * step checks GameManager.ahriDie and turns to the AhriDeadMove coroutine instead. TakeDamage
 * lowers hp, and at zero it goes to DieMotion or straight to Die, which hands out rewards and
 * either destroys the object or resets and deactivates it for reuse. The tween field keeps only
 * the latest movement tween. The static deadParticleNum is shared by every unit.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections;

public class MinionController : MonoBehaviour
{
    /// <summary>
    /// Ground height, taken from the root transform in Awake. The start, fight and re-attack
    /// positions, the shadow and AhriDeadMove all use it to put the sprite back on the ground.
    /// </summary>
    private float initPosY;
    /// <summary>
    /// AttackAhri compares this with Random.Range(0.01, 0.99). With the default of 1 the
    /// pause-then-dash pattern is always chosen, and 0 never chooses it.
    /// </summary>
    public float stopPatternProbability = 1f;
    public Transform minionSprite;
    public Animator minionAnimator;

    [Header("Position")]
    private Vector3 startPos;
    /// <summary>
    /// Unjittered start position. OnEnable adds its random x offset to this copy, so the offsets of
    /// earlier spawns never pile up.
    /// </summary>
    private Vector3 initStartPos;
    private Vector3 fightPos;
    private Vector3 reAttackPos;

    [Header("Ability")]
    public Lanvabex.Money maxHp;
    private Lanvabex.Money currentHp;
    public Lanvabex.Money damage;
    public Lanvabex.Money gold;
    public float balanceHp = 1f;
    public float balanceDamage = 1f;

    //Stage Upgrade Weight
    public float minionUpgradeWeight = 1.02f;
    /// <summary>
    /// ReplacePow uses minionUpgradeWeight for the first 870 stages, this weight for the next
    /// 10000, and minionUpgradeWeightForLast after that.
    /// </summary>
    public float minionUpgradeWeightForLate = 1.005f;
    public float minionUpgradeWeightForLast = 1.0008f;
    public float minionGoldUpgradeWeight = 1.003f;
    /// <summary>
    /// Multiplies the step count from PowerUpByFive to give the additionalPower that enemyUpgrade
    /// uses.
    /// </summary>
    public float reinforceByTen = 0.2f;
    /// <summary>
    /// Extra steps that PowerUpByFive adds for each full block of 30 stages.
    /// </summary>
    public int reinforceByHundredMultiply = 5;

    [Header("ETC")]
    public Transform hpBar;
    public Transform hpBarBG;
    public Transform shadow;
    public SpriteRenderer minionSpriteRenderer;
    /// <summary>
    /// Die spawns goldNumber pooled coins, each scaled at random between 80% and 120% of goldSize.
    /// </summary>
    public int goldNumber;
    public float goldSize;
    public float jumpPower = 1f;

    public bool boss;
    public bool notObjectPooling; // true : Must destory obj
    public bool stoneCrab;
    public bool champion;
    public bool baron;
    public bool mapBoss;
    public bool map_RiftUnit;
    public bool map_NotRiftUnit;

    /// <summary>
    /// Base values copied in Awake before any scaling. ResetEnemyStats restores them, so stage
    /// scaling starts from the base on every reuse and does not compound.
    /// </summary>
    private Lanvabex.Money initHp;
    private Lanvabex.Money initDamage;
    private Lanvabex.Money initGold;

    private Vector3 initShadowLocalPos;
    private Vector3 initHpbarLocalPos;

    /// <summary>
    /// AttackAhri overwrites waitDelay and firstAttackDelay before it uses them, so the values set
    /// here have no effect on the approach.
    /// </summary>
    public float waitDelay = 1f;
    public float firstAttackDelay = 0.6f;
    public float reAttackDelay = 0.3f;

    public float healthWeight = 1f;
    public float damageWeight = 1f;
    public float goldWeight = 1f;

    /// <summary>
    /// In Die, values 1 to 4 set PoroManager.buffNum to 0 to 3. Any other value, including the
    /// default -1, triggers no poro buff.
    /// </summary>
    public int specialMonster = -1;
    /// <summary>
    /// Delay passed to EarnGold and GetOrb with each reward.
    /// </summary>
    private float getItemDelayTime = 1.95f;

    // Manager, Game Object
    private GameManager gameManager;

    private GameObject bleedGB;
    private ParticleSystem bleedParticle;
    private ParticleSystem fightParticle;
    /// <summary>
    /// Round-robin counter into the dead-particle pool, shared by all units. It only increases, and
    /// Die reduces it modulo the pool size.
    /// </summary>
    public static int deadParticleNum;
    private GameObject[] deadParticle;
    private ParticleSystem[] deadParticleSystem;

    public GameObject orbGB;
    public GameObject runeGB;
    public GameObject rubyGB;
    public float orbSpawnProbability;
    public int orbSpawnNum;
    public float runeSpawnProbability;
    public int runeSpawnNum;
    public float rubySpawnProbability;
    public int rubySpawnNum;
    private StatsInfoManager statsInfoManager;

    public GameObject soul;
    
    // Tween
    private Tween tween;

    /// <summary>
    /// Copies the base stats before any scaling and finds the scene objects by exact name. If any
    /// of these names is missing, GetComponent is called on null and Awake throws.
    /// </summary>
    private void Awake()
    {
        initHp = maxHp;
        initDamage = damage;
        initGold = gold;

        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        statsInfoManager = GameObject.Find("StatsInfoManager").GetComponent<StatsInfoManager>();

        bleedGB = GameObject.Find("MinionBleedEffect");
        fightParticle = GameObject.Find("AhriAttack").GetComponent<ParticleSystem>();
        bleedParticle = bleedGB.GetComponent<ParticleSystem>();
        startPos = GameObject.Find("StartPosX").GetComponent<Transform>().position;
        fightPos = GameObject.Find("FightPosX").GetComponent<Transform>().position;
        reAttackPos = GameObject.Find("ReAttackPosX").GetComponent<Transform>().position;

        // Collects every DeadParticle-tagged object. Die takes the counter modulo this count, so
        // at least one such object must exist, or Die divides by zero.
        deadParticle = GameObject.FindGameObjectsWithTag("DeadParticle");
        deadParticleSystem = new ParticleSystem[deadParticle.Length];

        for (int i = 0; i < deadParticle.Length; i++)
            deadParticleSystem[i] = deadParticle[i].GetComponent<ParticleSystem>();

        initPosY = transform.position.y;
        initHpbarLocalPos = hpBarBG.localPosition;
        initShadowLocalPos = shadow.localPosition;

        initStartPos = startPos;
    }

    /// <summary>
    /// Unity calls Start once, after the first OnEnable. A boss is therefore weakened only on its
    /// first activation. For example, with decreaseBossHp 0.2 it starts at 80% of maxHp. A pooled
    /// boss that is enabled again gets full hp from OnEnable.
    /// </summary>
    private void Start()
    {
        if (boss)
        {
            currentHp = maxHp * (1f - GameManager.decreaseBossHp);
        }
        ResetHPBar();
    }

    /// <summary>
    /// The order matters here. SetEnemyStats must run before currentHp = maxHp, so that hp matches
    /// the scaled maximum. SetStartPos runs last because it starts the movement chain.
    /// </summary>
    private void OnEnable()
    {
        minionSpriteRenderer.color = Color.white;

        // Snaps the hp bar and shadow to the sprite at once, so they do not appear for one frame
        // at their old place before Update runs.
        hpBarBG.position = minionSprite.transform.position + initHpbarLocalPos;
        shadow.position = new Vector3(minionSprite.transform.position.x, initPosY, minionSprite.transform.position.z) + initShadowLocalPos;

        // Turns back on the collider that TakeDamage switched off at death.
        transform.GetChild(0).GetComponent<Collider2D>().enabled = true;

        SetEnemyStats();

        // x varies by up to ±0.7 around the saved start position, for example 5 becomes something
        // between 4.3 and 5.7. The fight and re-attack points only have their y set to the ground.
        startPos = new Vector3(initStartPos.x + Random.Range(-0.7f, 0.7f), initPosY, startPos.z);
        fightPos = new Vector3(fightPos.x, initPosY, fightPos.z);
        reAttackPos = new Vector3(reAttackPos.x, initPosY, reAttackPos.z);

        currentHp = maxHp;
        ResetHPBar();

        SetStartPos();
    }

    /// <summary>
    /// Runs when Die deactivates the unit. Stopping coroutines here ends the endless AhriDeadMove
    /// loop.
    /// </summary>
    private void OnDisable()
    {
        StopAllTweens();
        ResetEnemyStats();
        StopAllCoroutines();
    }

    /// <summary>
    /// The hp bar follows the sprite fully. The shadow follows only x and z and stays at ground
    /// height, so it does not rise during jumps.
    /// </summary>
    private void Update()
    {
        hpBarBG.position = minionSprite.transform.position + initHpbarLocalPos;
        shadow.position = Vector3.right * minionSprite.transform.position.x + Vector3.up * initPosY + Vector3.forward * minionSprite.transform.position.z + initShadowLocalPos;
    }

    private void ResetHPBar()
    {
        // Bar width is the hp fraction, for example 30 out of 120 gives 0.25. On a kill TakeDamage
        // clamps hp to 0 before calling this, so the scale never goes below 0.
        hpBar.localScale = new Vector3((float)(double)(currentHp / maxHp), 1f, 1f);
    }

    public void SetStartPos()
    {
        if (GameManager.ahriDie == true)
        {
            StartCoroutine(AhriDeadMove());
        }
        else
        {
            // Travel time is random between 0.9 and 1.1 s with an ease-in. On arrival the chain
            // continues in AttackAhri.
            tween = minionSprite.DOMove(startPos, Random.Range(0.9f, 1.1f)).SetEase(Ease.InQuad).OnComplete(() => AttackAhri());
        }
    }

    private void AttackAhri()
    {
        if (GameManager.ahriDie == true)
        {
            StartCoroutine(AhriDeadMove());
        }
        else
        {
            // When the roll picks the stop pattern, the unit waits 1.5 s and then dashes in 0.5 s.
            // Otherwise it walks in over 1.2 s with no wait.
            if (stopPatternProbability > Random.Range(0.01f, 0.99f))
            {
                waitDelay = 1.5f;
                firstAttackDelay = 0.5f;
            }
            else
            {
                waitDelay = 0f;
                firstAttackDelay = 1.2f;
            }
            // SetDelay holds back the move by waitDelay. When the move completes, the unit has
            // reached Ahri and JumpToBack resolves the clash.
            tween = minionSprite.DOMove(fightPos, firstAttackDelay).SetEase(Ease.Linear).OnComplete(() => JumpToBack()).SetDelay(waitDelay);
        }
    }

    private void JumpToBack()
    {
        if (GameManager.ahriDie == true)
        {
            StartCoroutine(AhriDeadMove());
        }
        else
        {
            // Both sides hit at contact: Ahri takes this unit's damage, and the unit takes
            // GameManager.AD as a non-skill AD hit.
            fightParticle.Play();
            SoundManager.Instance.BasicAttackSound();
            gameManager.AhriTakeDamage(damage);

            // Because skill is false, a killing blow starts DieMotion's hop instead of calling Die
            // at once, and that hop replaces the tween field.
            TakeDamage(GameManager.AD, false, true);

            // Spins the sprite to a random angle between 90° and 360° during the knock-back,
            // except for the baron. This rotate tween is not kept in the tween field.
            if (!baron)
                minionSprite.DORotate(new Vector3(0f, 0f, Random.Range(90f, 360f)), 0.5f, RotateMode.FastBeyond360);

            // A unit that the counterhit killed has its death hop running, so it starts no jump.
            if (currentHp > 0)
                tween = minionSprite.DOJump(reAttackPos + new Vector3(-0.5f, 0.1f, 0f), jumpPower, 1, 0.5f).SetEase(Ease.Linear).OnComplete(() => ForceToBack());
        }
    }

    private void ForceToBack()
    {
        if (GameManager.ahriDie == true)
        {
            StartCoroutine(AhriDeadMove());
        }
        else
        {
            if (!baron)
                minionSprite.DORotate(new Vector3(0f, 0f, 0f), 0.2f, RotateMode.Fast);

            // Straightens the sprite and slides it to the re-attack point with a strong ease-out,
            // then ReAttackAhri runs.
            tween = minionSprite.DOMove(reAttackPos, 0.4f).SetEase(Ease.OutQuint).OnComplete(() => ReAttackAhri());
        }
    }

    /// <summary>
    /// Closes the loop: ReAttackAhri, JumpToBack, ForceToBack and back again. The loop repeats
    /// until the unit dies or Ahri dies. reAttackDelay is used here as the travel time.
    /// </summary>
    private void ReAttackAhri()
    {
        if (GameManager.ahriDie == true)
            StartCoroutine(AhriDeadMove());
        else
            tween = minionSprite.DOMove(fightPos, reAttackDelay).SetEase(Ease.Linear).OnComplete(() => JumpToBack());
    }

    private void DieMotion()
    {
        if (GameManager.ahriDie == true)
        {
            StartCoroutine(AhriDeadMove());
        }
        else
        {
            // A shorter, lower hop than the knock-back: 70% of jumpPower over 0.3 s, landing 1
            // unit behind the re-attack point. Die runs when it lands.
            tween = minionSprite.DOJump(reAttackPos + new Vector3(-1f, 0.1f, 0f), jumpPower * 0.7f, 1, 0.3f).SetEase(Ease.Linear).OnComplete(() => Die());
        }
    }

    /// <summary>
    /// Steps in order: kill counters and heals, the poro buff, stopping the tween, the death
    /// particle, coins, gold, items, stage messages, and then destroy or return to the pool.
    /// </summary>
    private void Die()
    {
        if (soul != null)
            Instantiate(soul, minionSprite.transform.position, Quaternion.identity);

        if (boss)
        {
            SoundManager.Instance.BossDeathSound();
            // Heals Ahri by HP × (1 + multipleHP) × killBossHealAmount. For example, HP 100,
            // multipleHP 0.5 and amount 0.1 heal 15.
            DataManager.Instance.currentHp += GameManager.HP * (1 + GameManager.multipleHP) * GameManager.killBossHealAmount;
        }
        if (champion)
        {
            DataManager.Instance.stats += GameManager.getStatsAmount;

            statsInfoManager.SetStatsText();

            DataManager.Instance.sumOfChampionKill += 1;
        }

        // Any unit that is not a champion counts here, so a baron adds to both the minion and the
        // baron kill counts.
        if (!champion)
        {
            SoundManager.Instance.MinionDeathSound();
            DataManager.Instance.sumOfMinionKill += 1;
        }

        if (baron)
        {
            SoundManager.Instance.BaronDeathSound();
            DataManager.Instance.sumOfBaronKill += 1;
        }

        if (specialMonster == 1)
        {
            GameObject.Find("PoroManager").GetComponent<PoroManager>().buffNum = 0;
            GameObject.Find("PoroManager").GetComponent<PoroManager>().tempTimescale = Time.timeScale;
            GameObject.Find("PoroManager").GetComponent<PoroManager>().SelectPoroButton();
        }
        else if (specialMonster == 2)
        {
            GameObject.Find("PoroManager").GetComponent<PoroManager>().buffNum = 1;
            GameObject.Find("PoroManager").GetComponent<PoroManager>().tempTimescale = Time.timeScale;
            GameObject.Find("PoroManager").GetComponent<PoroManager>().SelectPoroButton();
        }
        else if (specialMonster == 3)
        {
            GameObject.Find("PoroManager").GetComponent<PoroManager>().buffNum = 2;
            GameObject.Find("PoroManager").GetComponent<PoroManager>().tempTimescale = Time.timeScale;
            GameObject.Find("PoroManager").GetComponent<PoroManager>().SelectPoroButton();
        }
        else if (specialMonster == 4)
        {
            GameObject.Find("PoroManager").GetComponent<PoroManager>().buffNum = 3;
            GameObject.Find("PoroManager").GetComponent<PoroManager>().tempTimescale = Time.timeScale;
            GameObject.Find("PoroManager").GetComponent<PoroManager>().SelectPoroButton();
        }

        StopAllTweens();

        // Picks the next pooled death particle in turn. For example, with 3 systems and a counter
        // of 7, system 1 plays just above the sprite.
        deadParticleSystem[(deadParticleNum % deadParticleSystem.Length)].transform.position = minionSprite.transform.position + Vector3.up * 0.3f;
        deadParticleSystem[(deadParticleNum % deadParticleSystem.Length)].Play();
        deadParticleNum++;
        
        DecideGoldSpawnNumber(goldNumber, goldSize);

        // The boss check wins: a unit that is both stone crab and boss earns the boss bonus only.
        if (!stoneCrab && !boss)
        {
            gameManager.EarnGold(gold, getItemDelayTime);
        }
        else if (stoneCrab && !boss)
        {
            gameManager.EarnGold(gold * (1 + GameManager.increaseGoldByStoneCrap), getItemDelayTime);
        }
        else if (boss)
        {
            gameManager.EarnGold(gold * (1 + GameManager.increaseGoldByBoss), getItemDelayTime);
        }

        DecideItemSpawn();

        // Only background flags 5 and 6 trigger a transition. With any other flag a map boss just
        // dies.
        if (mapBoss)
        {
            if (BGChanger.changeBGFlag == 5)
            {
                GameObject.Find("GameManager").SendMessage("StartRiftNextStage");
            }
            else if (BGChanger.changeBGFlag == 6)
            {
                GameObject.Find("GameManager").SendMessage("ClearMapAndStartNormalStage");
            }
        }

        if (boss)
        {
            GameObject.Find("GameManager").SendMessage("StartNextStage");
        }

        // Deactivating fires OnDisable, which kills the tween, resets the stats again and stops
        // coroutines.
        if (notObjectPooling)
        {
            Destroy(gameObject);
        }
        else
        {
            ResetEnemyStats();
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Kills only the tween held in the tween field, which is the latest movement.
    /// </summary>
    public void StopAllTweens()
    {
        tween.Kill();
    }

    /// <summary>
    /// Damage is multiplied by (1 + multipleAD) or (1 + multipleAP), then by
    /// criticalAdditionalDamage on a crit, then by (1 + bossDamageIncrease) for bosses. For
    /// example, 100 AD with multipleAD 0.5, crit 2 and boss bonus 0.2 gives 100 × 1.5 × 2 × 1.2 =
    /// 360. The text shows the same amount that is taken from hp.
    /// </summary>
    public void TakeDamage(Lanvabex.Money damage, bool skill, bool AD)
    {
        if (!boss)
        {
            if (GameManager.criticalProbability > Random.Range(0f, 1f))
            {
                // The instant-kill chance is 15% per level of skin slot 4, checked only after a
                // crit has been rolled and never against bosses. The damage text shows the crit
                // amount of the hit's own kind.
                if (SkinInfoManager.instantKill && Random.Range(0f, 100f) < 15f * DataManager.Instance.skinLevel[4])
                {
                    // Removes exactly the hp left, so currentHp becomes 0. The fourth argument
                    // flags the text as an instant kill.
                    Lanvabex.Money remainHp = currentHp;
                    currentHp -= remainHp;
                    gameManager.ShowMinionDamageText(damage * (1 + (AD ? GameManager.multipleAD : GameManager.multipleAP)) * GameManager.criticalAdditionalDamage, minionSprite.position, true, true);
                }
                else
                {
                    if (AD)
                    {
                        currentHp -= damage * (1 + GameManager.multipleAD) * GameManager.criticalAdditionalDamage;
                        gameManager.ShowMinionDamageText(damage * (1 + GameManager.multipleAD) * GameManager.criticalAdditionalDamage, minionSprite.position, true, false);
                    }
                    else
                    {
                        currentHp -= damage * (1 + GameManager.multipleAP) * GameManager.criticalAdditionalDamage;
                        gameManager.ShowMinionDamageText(damage * (1 + GameManager.multipleAP) * GameManager.criticalAdditionalDamage, minionSprite.position, true, false);
                    }
                }
            }
            else
            {
                if (AD)
                {
                    currentHp -= damage * (1 + GameManager.multipleAD);
                    gameManager.ShowMinionDamageText(damage * (1 + GameManager.multipleAD), minionSprite.position, false, false);
                }
                else
                {
                    currentHp -= damage * (1 + GameManager.multipleAP);
                    gameManager.ShowMinionDamageText(damage * (1 + GameManager.multipleAP), minionSprite.position, false, false);
                }
            }
        }
        else // boss
        {
            if (GameManager.criticalProbability > Random.Range(0f, 1f))
            {
                if (AD)
                {
                    currentHp -= damage * (1 + GameManager.multipleAD) * GameManager.criticalAdditionalDamage * (1 + GameManager.bossDamageIncrease);
                    gameManager.ShowMinionDamageText(damage * (1 + GameManager.multipleAD) * GameManager.criticalAdditionalDamage * (1 + GameManager.bossDamageIncrease), minionSprite.position, true, false);
                }
                else
                {
                    currentHp -= damage * (1 + GameManager.multipleAP) * GameManager.criticalAdditionalDamage * (1 + GameManager.bossDamageIncrease);
                    gameManager.ShowMinionDamageText(damage * (1 + GameManager.multipleAP) * GameManager.criticalAdditionalDamage * (1 + GameManager.bossDamageIncrease), minionSprite.position, true, false);
                }
            }
            else
            {
                if (AD)
                {
                    currentHp -= damage * (1 + GameManager.multipleAD) * (1 + GameManager.bossDamageIncrease);
                    gameManager.ShowMinionDamageText(damage * (1 + GameManager.multipleAD) * (1 + GameManager.bossDamageIncrease), minionSprite.position, false, false);
                }
                else
                {
                    currentHp -= damage * (1 + GameManager.multipleAP) * (1 + GameManager.bossDamageIncrease);
                    gameManager.ShowMinionDamageText(damage * (1 + GameManager.multipleAP) * (1 + GameManager.bossDamageIncrease), minionSprite.position, false, false);
                }
            }
        }

        // While malphiteOn is set the hit animation is skipped, and the death check below kills
        // the unit on any hit, whatever its hp.
        if (PoroManager.malphiteOn == false)
        {
            minionAnimator.SetTrigger("Damaged");
        }

        bleedGB.transform.position = minionSprite.position;
        // The bleed effect is shared by all units. Stop then Play restarts it at this unit's
        // position.
        bleedParticle.Stop();
        bleedParticle.Play();

        // The collider is turned off so no further hits land. A skill kill calls Die at once,
        // while a basic-attack kill hops back first.
        if (currentHp <= 0 || PoroManager.malphiteOn)
        {
            currentHp = 0;
            gameObject.GetComponentInChildren<Collider2D>().enabled = false;
            ResetHPBar();

            if (skill == false)
            {
                DieMotion();
            }
            else
            {
                Die();
            }
        }
        else
        {
            ResetHPBar();
        }
    }

    /// <summary>
    /// Orbs, runes and rubies are rolled independently. The spawn chances are percentages from 0 to
    /// 100, for example 25 means 25%. The doubling rates are fractions from 0 to 1. A doubled drop
    /// spawns two objects per count and credits the amount twice.
    /// </summary>
    private void DecideItemSpawn()
    {
        if (orbSpawnProbability > Random.Range(0f, 100f))
        {
            if (GameManager.doubleOrbDropRate > Random.Range(0f, 1f))
            {
                for (int i = 0; i < orbSpawnNum; i++)
                {
                    Instantiate(orbGB, minionSprite.position, Quaternion.identity);
                    Instantiate(orbGB, minionSprite.position, Quaternion.identity);
                }
                // Orbs are credited through GameManager.GetOrb with a delay. Runes and rubies go
                // straight into DataManager.
                gameManager.GetOrb(orbSpawnNum, getItemDelayTime);
                gameManager.GetOrb(orbSpawnNum, getItemDelayTime);
            }
            else
            {
                for (int i = 0; i < orbSpawnNum; i++)
                {
                    Instantiate(orbGB, minionSprite.position, Quaternion.identity);
                }
                gameManager.GetOrb(orbSpawnNum, getItemDelayTime);
            }
        }

        if (runeSpawnProbability > Random.Range(0f, 100f))
        {
            // The tutorial message is sent on every rune drop, before the doubling roll.
            GameObject.Find("TutorialManager").SendMessage("RuneGetTutorialPanel");

            if (GameManager.doubleRuneDropRate > Random.Range(0f, 1f))
            {
                for (int i = 0; i < runeSpawnNum; i++)
                {
                    Instantiate(runeGB, minionSprite.position, Quaternion.identity);
                    Instantiate(runeGB, minionSprite.position, Quaternion.identity);
                }
                DataManager.Instance.currentRune += runeSpawnNum;
                DataManager.Instance.currentRune += runeSpawnNum;
            }
            else
            {
                for (int i = 0; i < runeSpawnNum; i++)
                {
                    Instantiate(runeGB, minionSprite.position, Quaternion.identity);
                }
                DataManager.Instance.currentRune += runeSpawnNum;
            }
        }

        if (rubySpawnProbability > Random.Range(0f, 100f))
        {
            GameObject.Find("TutorialManager").SendMessage("RubyTutorial");

            // The ruby drop uses the ruby doubling rate.
            if (GameManager.doubleRubyDropRate > Random.Range(0f, 1f))
            {
                for (int i = 0; i < rubySpawnNum; i++)
                {
                    Instantiate(rubyGB, minionSprite.position, Quaternion.identity);
                    Instantiate(rubyGB, minionSprite.position, Quaternion.identity);
                }
                DataManager.Instance.tempRubyByChampion += rubySpawnNum;
                DataManager.Instance.tempRubyByChampion += rubySpawnNum;
            }
            else
            {
                for (int i = 0; i < rubySpawnNum; i++)
                {
                    Instantiate(rubyGB, minionSprite.position, Quaternion.identity);
                }
                DataManager.Instance.tempRubyByChampion += rubySpawnNum;
            }
        }
    }

    /// <summary>
    /// Calls SpawnCoin once per requested coin. A count of 0 spawns nothing.
    /// </summary>
    private void DecideGoldSpawnNumber(int _goldNum, float _goldSize)
    {
        for (int i = 0; i < _goldNum; i++)
        {
            SpawnCoin(_goldSize);
        }
    }

    private void SpawnCoin(float _goldSize)
    {
        // The pool can return null. That coin is then skipped, and the other coins are still
        // tried.
        GameObject spawnCoin = ObjectPooler.current.GetPooledCoin();
        float randSize = Random.Range(_goldSize * 0.8f, _goldSize * 1.2f);

        if (spawnCoin == null)
            return;

        spawnCoin.transform.localScale = new Vector3(randSize, randSize, 1f);
        spawnCoin.transform.position = minionSprite.transform.position;
        spawnCoin.transform.rotation = Quaternion.identity;
        spawnCoin.SetActive(true);
    }

    private void ResetEnemyStats()
    {
        maxHp = initHp;
        damage = initDamage;
        gold = initGold;
    }

    /// <summary>
    /// additionalPower = PowerUpByFive(stage) × reinforceByTen. For example, stage 10 gives 3 × 0.2
    /// = 0.6.
    /// </summary>
    private void SetEnemyStats()
    {
        enemyUpgrade(PowerUpByFive(DataManager.Instance.currentStage) * reinforceByTen);
    }

    /// <summary>
    /// Uses integer division. Below stage 30 it returns (stage − 1) / 3, for example 3 at stage 10.
    /// From stage 30 it adds one reinforceByHundredMultiply for each full 30 stages of (stage − 1).
    /// For example, stage 95 gives 94 / 3 = 31 plus (94 / 30) × 5 = 15, which is 46. At stage 30
    /// the result is 9, the same as the first branch would give.
    /// </summary>
    private int PowerUpByFive(int stageLevel)
    {
        int hundred = 0;

        if (stageLevel < 30)
        {
            stageLevel = (stageLevel - 1) / 3;
            return stageLevel;
        }

        hundred = stageLevel;
        hundred = (hundred - 1) / 30;

        stageLevel = (stageLevel - 1) / 3;

        return (stageLevel + (hundred * reinforceByHundredMultiply));
    }

    /// <summary>
    /// With n the scaled stage count, hp becomes (base + healthWeight × n × (additionalPower + 1) ×
    /// ReplacePow(n)) × balanceHp, and damage follows the same form. Gold adds goldWeight × n ×
    /// ReplacePowForGold(n), with no power or balance factor. In normal stages n = stage − 1, so
    /// stage 1 keeps the base hp times balanceHp.
    /// </summary>
    private void enemyUpgrade(float additionalPower)
    {
        if (!map_RiftUnit && !map_NotRiftUnit)
        {
            maxHp = (maxHp + healthWeight * (DataManager.Instance.currentStage - 1) * (additionalPower + 1) * ReplacePow(minionUpgradeWeight, DataManager.Instance.currentStage - 1)) * balanceHp;
            damage = (damage + damageWeight * (DataManager.Instance.currentStage - 1) * (additionalPower + 1) * ReplacePow(minionUpgradeWeight, DataManager.Instance.currentStage - 1)) * balanceDamage;
            gold = gold + goldWeight * (DataManager.Instance.currentStage - 1) * ReplacePowForGold(minionGoldUpgradeWeight, DataManager.Instance.currentStage - 1);
        }
        else if (map_RiftUnit)
        {
            // Rift units use n = (stage / 30 + 1) × 30 − 1 with integer division, which is the
            // last stage of the current block of 30. For example, stage 45 gives 59.
            maxHp = (maxHp + healthWeight * ((DataManager.Instance.currentStage / 30 + 1) * 30 - 1) * (additionalPower + 1) * ReplacePow(minionUpgradeWeight, (DataManager.Instance.currentStage / 30 + 1) * 30 - 1)) * balanceHp;
            damage = (damage + damageWeight * ((DataManager.Instance.currentStage / 30 + 1) * 30 - 1) * (additionalPower + 1) * ReplacePow(minionUpgradeWeight, (DataManager.Instance.currentStage / 30 + 1) * 30 - 1)) * balanceDamage;
            gold = gold + goldWeight * ((DataManager.Instance.currentStage / 30 + 1) * 30 - 1) * ReplacePowForGold(minionGoldUpgradeWeight, (DataManager.Instance.currentStage / 30 + 1) * 30 - 1);
        }
        else if (map_NotRiftUnit)
        {
            // Other map units take n from orbMapLevel: (level + 1) × 45 − 1, so level 0 gives 44
            // and level 2 gives 134. additionalPower still comes from currentStage.
            maxHp = (maxHp + healthWeight * ((DataManager.Instance.orbMapLevel + 1) * 45 - 1) * (additionalPower + 1) * ReplacePow(minionUpgradeWeight, (DataManager.Instance.orbMapLevel + 1) * 45 - 1)) * balanceHp;
            damage = (damage + damageWeight * ((DataManager.Instance.orbMapLevel + 1) * 45 - 1) * (additionalPower + 1) * ReplacePow(minionUpgradeWeight, (DataManager.Instance.orbMapLevel + 1) * 45 - 1)) * balanceDamage;
            gold = gold + goldWeight * ((DataManager.Instance.orbMapLevel + 1) * 45 - 1) * ReplacePowForGold(minionGoldUpgradeWeight, (DataManager.Instance.orbMapLevel + 1) * 45 - 1);
        }
    }

    /// <summary>
    /// Piecewise growth. Up to 870 stages it uses the base weight. Past 870 it uses the base weight
    /// for 870 stages times the late weight for the rest, for example n = 1000 gives 1.02^870 ×
    /// 1.005^130. Beyond 10870 the late part is fixed at 10000 stages, and the last weight covers
    /// at most 140000 further stages.
    /// </summary>
    private double ReplacePow(float minionWeight, float currentStage)
    {
        if (currentStage <= 870)
            return Mathf.Pow(minionWeight, currentStage);
        else if (currentStage > 870 && currentStage <= 10870)
            return (double)Mathf.Pow(minionWeight, 870) * (double)Mathf.Pow(minionUpgradeWeightForLate, currentStage - 870);
        else
            return (double)Mathf.Pow(minionWeight, 870) * (double)Mathf.Pow(minionUpgradeWeightForLate, 10000) * Mathf.Pow(minionUpgradeWeightForLast, Mathf.Min(currentStage - 10870, 140000));
    }

    /// <summary>
    /// Gold growth stops after 1000 stages, so every stage past 1000 gives the same multiplier.
    /// </summary>
    private float ReplacePowForGold(float minionWeight, float currentStage)
    {
        if (currentStage <= 1000)
            return Mathf.Pow(minionWeight, currentStage);
        else
            return Mathf.Pow(minionWeight, 1000);
    }

    /// <summary>
    /// Puts the sprite upright at ground height, waits 1 s, then slides it left at 2.5 units per
    /// second. The loop never ends by itself and runs until the unit is disabled.
    /// </summary>
    private IEnumerator AhriDeadMove()
    {
        minionSprite.rotation = Quaternion.identity;
        minionSprite.position = new Vector3(minionSprite.position.x, initPosY, minionSprite.position.z);
        yield return new WaitForSeconds(1f);
        while (true)
        {
            minionSprite.Translate(Vector3.left * Time.deltaTime * 2.5f, Space.World);
            yield return null;
        }
    }
}
