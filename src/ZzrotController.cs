/*
 * Runs one enemy: it scales its health and gold reward by the current stage, takes hits, shows a
 * health bar, and on death plays effects, spawns coin sprites and pays out gold. Awake caches
 * scene objects, Start scales the stats and fills health, and TakeDamage is the only path to Die.
 */
using System;
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using Lanvabex;

public class ZzrotController : MonoBehaviour
{
    private Animator zzrotAnimator;
    private GameManager gameManager;
    private GameObject bleedGB;
    private ParticleSystem bleedParticle;
    private GameObject[] deadParticle;
    private ParticleSystem[] deadParticleSystem;

    private Vector3 startPos;

    // Stat Setting
    public int goldNumber;
    public float goldSize;
    public Money gold, maxHp;
    private Money currentHp;
    public Transform hpBar;

    public float reinforceByTen = 0.2f;
    public int reinforceByHundredMultiply = 5;
    public float minionUpgradeWeight = 1.02f;
    public float healthWeight = 1f;
    public float goldWeight = 1f;
    private float getItemDelayTime = 1.95f;

    /// <summary>
    /// Requires scene objects named GameManager, MinionBleedEffect and StartPosX; the
    /// DeadParticle-tagged systems form a shared pool of death effects.
    /// </summary>
    private void Awake() {
        zzrotAnimator = GetComponent<Animator>();
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        bleedGB = GameObject.Find("MinionBleedEffect");
        startPos = GameObject.Find("StartPosX").GetComponent<Transform>().position;
        bleedParticle = bleedGB.GetComponent<ParticleSystem>();
        deadParticle = GameObject.FindGameObjectsWithTag("DeadParticle");
        deadParticleSystem = new ParticleSystem[deadParticle.Length];
        for (int i = 0; i < deadParticle.Length; i++) {
            deadParticleSystem[i] = deadParticle[i].GetComponent<ParticleSystem>();
        }
    }

    void Start()
    {
        // Stats must be scaled before health is filled, so currentHp starts at the stage-adjusted
        // maxHp.
        SetEnemyStats();
        currentHp = maxHp;
        ResetHPBar();
    }
    public void SetStartPos()
    {
        transform.DOMove(startPos, UnityEngine.Random.Range(0.9f, 1.1f), false).SetEase(Ease.InQuad).OnComplete(SpawnZzrot);
    }
    private void SpawnZzrot() {
    }
    public void TakeDamage(Money damage)
    {
        // A crit happens when criticalProbability beats a random roll in [0, 1]. Every hit is
        // multiplied by multipleAP + 1, and crits also by criticalAdditionalDamage: 100 damage
        // with multipleAP 0.5 and a crit factor of 2 deals 300.
        if (GameManager.criticalProbability > UnityEngine.Random.Range(0f, 1f)) {
            // 스킨 효과 처치 - 정의의 심판
            if (SkinInfoManager.instantKill && UnityEngine.Random.Range(0f, 100f) < 15f * DataManager.Instance.skinLevel[4]) {
                currentHp -= currentHp;
                gameManager.ShowMinionDamageText(damage * (Money)(GameManager.multipleAP + 1f) * (Money)GameManager.criticalAdditionalDamage, transform.position, true, true);
            } else {
                currentHp -= damage * (Money)(GameManager.multipleAP + 1f) * (Money)GameManager.criticalAdditionalDamage;
                gameManager.ShowMinionDamageText(damage * (Money)(GameManager.multipleAP + 1f) * (Money)GameManager.criticalAdditionalDamage, transform.position, true, false);
            }
        } else {
            currentHp -= damage * (Money)(GameManager.multipleAP + 1f);
            gameManager.ShowMinionDamageText(damage * (Money)(GameManager.multipleAP + 1f), transform.position, false, false);
        }
        if (!PoroManager.malphiteOn) {
            zzrotAnimator.SetTrigger("Damaged");
        }
        bleedGB.transform.position = transform.position;

        bleedParticle.Stop();
        bleedParticle.Play();

        // With malphiteOn every hit is fatal; disabling the collider stops further hits from
        // landing.
        if (currentHp <= 0 || PoroManager.malphiteOn) {
            currentHp = 0;
            gameObject.GetComponent<Collider2D>().enabled = false;
            ResetHPBar();
            Die();
        }
        ResetHPBar();
    }
    private void Die()
    {
        // Cycles through the death-effect pool with the shared counter modulo its length, placing
        // the effect 0.3 units above the enemy.
        deadParticleSystem[MinionController.deadParticleNum % deadParticleSystem.Length].transform.position = transform.position + Vector3.up * 0.3f;
        deadParticleSystem[MinionController.deadParticleNum % deadParticleSystem.Length].Play();
        MinionController.deadParticleNum++;

        DecideGoldSpawnNumber(goldNumber, goldSize);
        gameManager.EarnGold(gold, getItemDelayTime);
        Destroy(gameObject);
    }
    private void ResetHPBar()
    {
        hpBar.localScale = new Vector3((float)(currentHp / maxHp), 1f, 1f);
    }

    private void DecideGoldSpawnNumber(int _goldNum, float _goldSize) {
        for (int i = 0; i < _goldNum; i++) {
            SpawnCoin(_goldSize);
        }
    }
    private void SpawnCoin(float _goldSize)  // 코인 생성 코드
    {
        GameObject goldImage = ObjectPooler.current.GetPooledCoin();
        float randomDevia = UnityEngine.Random.Range(_goldSize * 0.8f, _goldSize * 1.2f);
        // A coin the pool cannot supply is skipped; each coin's scale varies by up to 20 percent
        // around goldSize.
        if (goldImage == null) {
            return;
        }
        goldImage.transform.localScale = new Vector3(randomDevia, randomDevia, 1);
        goldImage.transform.position = transform.position;
        goldImage.transform.rotation = Quaternion.identity;
        goldImage.SetActive(true);
    }

    private void enemyUpgrade(float additionalPower) {
        // Adds healthWeight × (stage − 1) × (additionalPower + 1) × minionUpgradeWeight^(stage −
        // 1) to maxHp and goldWeight × (stage − 1) to gold, so stage 1 adds nothing. At stage 10
        // with the defaults, health grows by 9 × 1.6 × 1.02^9, about 17.2.
        maxHp = maxHp + (Money)(healthWeight * (DataManager.Instance.currentStage - 1) * (additionalPower + 1) * ReplacePow(minionUpgradeWeight, DataManager.Instance.currentStage - 1));
        gold = gold + (Money)(goldWeight * (DataManager.Instance.currentStage - 1));
    }
    private void SetEnemyStats() {
        enemyUpgrade(PowerUpByFive(DataManager.Instance.currentStage) * reinforceByTen);
    }
    /// <summary>
    /// Below stage 100 this returns (stage − 1) / 3 in integer division, so stage 10 gives 3; from
    /// 100 on it adds (stage − 1) / 60 times reinforceByHundredMultiply, so stage 121 gives 40 + 2
    /// × 5 = 50.
    /// </summary>
    private int PowerUpByFive(int stageLevel) {
        int extraLevel = 0;
        if (stageLevel < 100) { // 100 스테이지 이전
            stageLevel = (stageLevel - 1) / 3;
            return stageLevel;
        }
        // 100 스테이지 이후
        extraLevel = stageLevel;
        extraLevel = (extraLevel - 1) / 60;
        stageLevel = (stageLevel - 1) / 3;
        return stageLevel + (extraLevel * reinforceByHundredMultiply);
    }
    private float ReplacePow(float minionWeight, float currentStage) {
        // Once the exponent passes 800, exponential growth stops and the factor rises by 4200 per
        // step on top of minionWeight^800.
        if (currentStage <= 800) {
            return Mathf.Pow(minionWeight, currentStage);
        } else {
            return Mathf.Pow(minionWeight, 800) + ((currentStage - 800) * 4200);
        }
    }
}
