/*
 * Drives enemy spawning for a stage through Unity coroutines on one component. StartSpawning
 * launches seven endless loops: one activates pooled lane minions at a stage-scaled random
 * interval, one plays periodic special waves of pooled minions, and the rest roll percentages to
 * instantiate special minions, monsters, a stone crab and two kinds of poro. Stage-dependent rates
 * come from DataManager.Instance.currentStage, and bonus chances and switches come from static
 * GameManager, PoroManager and BGChanger values. SpawnBoss, SpawnMapSpawn and SpawnMapBoss each
 * stop every running coroutine first, so regular spawning halts until ResetSpawner stops
 * everything again and relaunches the loops.
 */
using System;
using System.Collections;
using UnityEngine;

public class Spawner : MonoBehaviour
{
    public GameObject[] minions;

    /// <summary>
    /// Prefabs for SpecialMinionSpawn; each successful roll picks one entry uniformly.
    /// </summary>
    public GameObject[] specialMinions;

    /// <summary>
    /// Prefabs for SpecialMonsterSpawn, picked uniformly in the same way as specialMinions.
    /// </summary>
    public GameObject[] monsters;

    /// <summary>
    /// Instantiated by StoneCrabSpawn at a random spawnPos entry.
    /// </summary>
    public GameObject stoneCrab;

    /// <summary>
    /// Fallback boss of SpawnBoss, used when no other stage rule matches.
    /// </summary>
    public GameObject superMinion;

    /// <summary>
    /// SpawnBoss picks one of these uniformly on stages divisible by 3 but not by 60.
    /// </summary>
    public GameObject[] champions;

    /// <summary>
    /// SpawnBoss uses this on stages divisible by 60 but not by 300. It is also used on stages
    /// divisible by 300 that are not the furthest stage reached.
    /// </summary>
    public GameObject baron;

    /// <summary>
    /// SpawnBoss uses this only on a stage divisible by 300 that equals
    /// DataManager.Instance.furthestStage.
    /// </summary>
    public GameObject nexus;

    /// <summary>
    /// Passed as spawnNum to SpecialWave, where it sizes wave patterns 0, 1 and 4. With the default
    /// 4, pattern 4 spawns (int)(4 × 1.7) = 6 minions.
    /// </summary>
    public int minSpecialSpawnMinionNum = 4;

    /// <summary>
    /// SetDefaultSpawnAmount divides 60 by this plus a stage bonus. The result is the base number
    /// of seconds between regular minions; for example, 60 / 40 = 1.5 s below stage 10.
    /// </summary>
    public float minDefaultStagePerSpawnMinionNum = 40f;

    /// <summary>
    /// SpecialWave waits this plus 0.2 s between waves, which is 12.2 s with the default.
    /// </summary>
    public float specialSpawnTime = 12f;

    /// <summary>
    /// Percent chance per 2.1 s roll. SpecialMinionSpawnProbability first multiplies it by a stage
    /// tier from 1 to 15.
    /// </summary>
    public int specialMinionSpawnProbability = 2;

    /// <summary>
    /// Percent chance per 5.1 s roll. It is compared with an integer from 0 to 99, so the default 1
    /// passes only when the draw is 0.
    /// </summary>
    public int specialMonsterSpawnProbability = 1;

    /// <summary>
    /// Base percent for the stone crab roll every 11 s. GameManager.stoneCrabSpawn × 100 is added
    /// to it before the comparison.
    /// </summary>
    public int stoneCrabSpawnProbability = 1;

    /// <summary>
    /// Base percent for the normal poro roll every 10.5 s. It is added to GameManager.poroSpawn ×
    /// 100 and compared with a float from 0 to 100.
    /// </summary>
    public float poroSpawnProbability = 1f;

    /// <summary>
    /// Base percent for the golden poro roll every 11.5 s, with GameManager.goldPoroSpawn × 100
    /// added.
    /// </summary>
    public float goldenPoroSpawnProbability = 1f;

    /// <summary>
    /// Instantiated at poroSpawnPos by PoroSpawn.
    /// </summary>
    public GameObject normalPoro;

    public GameObject goldPoro;

    /// <summary>
    /// Only the two poro loops spawn here; every other spawn uses a random spawnPos entry.
    /// </summary>
    public Transform poroSpawnPos;

    /// <summary>
    /// Used only by SpawnRiftMonster, which runs while BGChanger.changeBGFlag is 5.
    /// </summary>
    public GameObject[] riftMonster;

    /// <summary>
    /// SpawnMapBoss places this when BGChanger.changeBGFlag is 5.
    /// </summary>
    public GameObject riftBoss;

    /// <summary>
    /// Used only by SpawnOrbMonster, which runs while BGChanger.changeBGFlag is 6.
    /// </summary>
    public GameObject[] orbMonster;

    /// <summary>
    /// SpawnMapBoss places this when BGChanger.changeBGFlag is 6.
    /// </summary>
    public GameObject orbBoss;

    /// <summary>
    /// SpawnRiftMonster draws each wait uniformly between 0.2× and 2× this value, so 1.5 gives
    /// waits of 0.3 to 3 s.
    /// </summary>
    public float riftMonsterSpawnTime = 1.5f;

    /// <summary>
    /// SpawnOrbMonster scales its waits from this value in the same way.
    /// </summary>
    public float orbMonsterSpawnTime = 1.5f;

    /// <summary>
    /// Needs at least one element. Every pick uses Random.Range(0, spawnPos.Length), and on an
    /// empty array the resulting index 0 is out of range.
    /// </summary>
    public Transform[] spawnPos;

    /// <summary>
    /// Unity calls Start once before the component's first frame update, so spawning begins without
    /// any outside call.
    /// </summary>
    private void Start()
    {
        this.StartSpawning();
    }

    /// <summary>
    /// Launches every regular loop at once. Calling it again without StopAllCoroutines would run a
    /// second copy of each loop beside the first, which is why ResetSpawner stops everything before
    /// calling it.
    /// </summary>
    public void StartSpawning()
    {
        // SetDefaultSpawnAmount is evaluated once here. The regular minion interval therefore
        // keeps the stage tier that applied at launch until the next StartSpawning call.
        base.StartCoroutine(this.SpawnMinion(this.SetDefaultSpawnAmount()));
        // Passes a 1 s interval and minSpecialSpawnMinionNum as spawnNum. The first wave comes
        // only after one full timer, 12.2 s by default.
        base.StartCoroutine(this.SpecialWave(this.specialSpawnTime + 0.2f, 1f, this.minSpecialSpawnMinionNum));
        base.StartCoroutine(this.SpecialMinionSpawn());
        base.StartCoroutine(this.SpecialMonsterSpawn());
        base.StartCoroutine(this.StoneCrabSpawn());
        base.StartCoroutine(this.PoroSpawn());
        base.StartCoroutine(this.GoldenPoroSpawn());
    }

    /// <summary>
    /// Endless loop that activates one pooled minion per pass. timer is fixed for the loop's life,
    /// and each wait is drawn from 0.1 × timer to 1.5 × timer; for 1.5 s that gives waits from 0.15
    /// to 2.25 s.
    /// </summary>
    private IEnumerator SpawnMinion(float timer)
    {
        while (true)
        {
            // Index 0 and index 1 each have a 40% chance and index 2 has 20%, as set by
            // SetChoiceMinionProbability.
            int index = this.SetChoiceMinionProbability();
            GameObject pooledMinion = ObjectPooler.current.GetPooledMinion(index);
            // A null result means the pool had nothing to hand out. The activation is skipped, but
            // the wait below still runs, so the loop never repeats within one frame.
            if (pooledMinion != null)
            {
                // Child 0 is put back at its parent's origin, unrotated, before activation. A
                // reused pooled object therefore does not keep the child offset it ended with last
                // time.
                pooledMinion.transform.GetChild(0).transform.localPosition = Vector3.zero;
                pooledMinion.transform.GetChild(0).transform.localRotation = Quaternion.identity;
                // Activating last means that any enable-time logic on the minion sees the already
                // reset child transform.
                pooledMinion.SetActive(true);
            }
            yield return new WaitForSeconds(UnityEngine.Random.Range(timer * 0.1f, timer * 1.5f));
        }
    }

    /// <summary>
    /// Rolls every 2.1 s. The threshold is recomputed on each pass, so a stage change takes effect
    /// without a restart. At stage 45 with the default 2, the threshold is 4, which beats the draws
    /// 0 to 3: a 4% chance.
    /// </summary>
    private IEnumerator SpecialMinionSpawn()
    {
        while (true)
        {
            if (this.SpecialMinionSpawnProbability() > UnityEngine.Random.Range(0, 100))
            {
                // Prefab and position are picked independently and uniformly. The object is a
                // fresh instance, not taken from the pool, and it always starts unrotated.
                UnityEngine.Object.Instantiate(this.specialMinions[UnityEngine.Random.Range(0, this.specialMinions.Length)], this.spawnPos[UnityEngine.Random.Range(0, this.spawnPos.Length)].position, Quaternion.identity);
            }
            yield return new WaitForSeconds(2.1f);
        }
    }

    /// <summary>
    /// Uses the same roll as SpecialMinionSpawn, but with a flat threshold that does not scale with
    /// stage, every 5.1 s.
    /// </summary>
    private IEnumerator SpecialMonsterSpawn()
    {
        while (true)
        {
            if (this.specialMonsterSpawnProbability > UnityEngine.Random.Range(0, 100))
            {
                UnityEngine.Object.Instantiate(this.monsters[UnityEngine.Random.Range(0, this.monsters.Length)], this.spawnPos[UnityEngine.Random.Range(0, this.spawnPos.Length)].position, Quaternion.identity);
            }
            yield return new WaitForSeconds(5.1f);
        }
    }

    /// <summary>
    /// The threshold mixes the integer base with GameManager.stoneCrabSpawn scaled by 100. A value
    /// of 0.05 adds 5 points, so 1 + 5 = 6 beats draws 0 to 5, a 6% chance per 11 s tick.
    /// </summary>
    private IEnumerator StoneCrabSpawn()
    {
        while (true)
        {
            if ((float)this.stoneCrabSpawnProbability + GameManager.stoneCrabSpawn * 100f > (float)UnityEngine.Random.Range(0, 100))
            {
                UnityEngine.Object.Instantiate(this.stoneCrab, this.spawnPos[UnityEngine.Random.Range(0, this.spawnPos.Length)].position, Quaternion.identity);
            }
            yield return new WaitForSeconds(11f);
        }
    }

    /// <summary>
    /// Uses float draws from 0 to 100, so a threshold of 1 + GameManager.poroSpawn × 100 acts as
    /// roughly a percent chance per 10.5 s. PoroManager.malphiteOn blocks the spawn for that tick,
    /// but the loop keeps running.
    /// </summary>
    private IEnumerator PoroSpawn()
    {
        while (true)
        {
            // The random draw is on the left of &&, so a number is drawn every tick even while
            // malphiteOn is set.
            if (this.poroSpawnProbability + GameManager.poroSpawn * 100f > UnityEngine.Random.Range(0f, 100f) && !PoroManager.malphiteOn)
            {
                UnityEngine.Object.Instantiate(this.normalPoro, this.poroSpawnPos.position, Quaternion.identity);
            }
            yield return new WaitForSeconds(10.5f);
        }
    }

    /// <summary>
    /// Mirrors PoroSpawn with its own 11.5 s period and the GameManager.goldPoroSpawn bonus. The
    /// two loops roll independently, so both kinds can appear close together.
    /// </summary>
    private IEnumerator GoldenPoroSpawn()
    {
        while (true)
        {
            if (this.goldenPoroSpawnProbability + GameManager.goldPoroSpawn * 100f > UnityEngine.Random.Range(0f, 100f) && !PoroManager.malphiteOn)
            {
                UnityEngine.Object.Instantiate(this.goldPoro, this.poroSpawnPos.position, Quaternion.identity);
            }
            yield return new WaitForSeconds(11.5f);
        }
    }

    /// <summary>
    /// Stops every coroutine started on this component, including pending SpecialWaveSpawn delays,
    /// then instantiates one boss chosen by stage. Branch order matters. Stage 60 passes % 3 but
    /// fails % 60 != 0, so it reaches the baron branch. Stage 300 fails the first two branches and
    /// gets the nexus only when it equals furthestStage, otherwise a baron. Stage 7 falls through
    /// to the super minion.
    /// </summary>
    public void SpawnBoss()
    {
        base.StopAllCoroutines();
        if (DataManager.Instance.currentStage % 3 == 0 && DataManager.Instance.currentStage % 60 != 0)
        {
            UnityEngine.Object.Instantiate(this.champions[UnityEngine.Random.Range(0, this.champions.Length)], this.spawnPos[UnityEngine.Random.Range(0, this.spawnPos.Length)].position, Quaternion.identity);
        }
        else if (DataManager.Instance.currentStage % 60 == 0 && DataManager.Instance.currentStage % 300 != 0)
        {
            UnityEngine.Object.Instantiate(this.baron, this.spawnPos[UnityEngine.Random.Range(0, this.spawnPos.Length)].position, Quaternion.identity);
        }
        else if (DataManager.Instance.currentStage % 300 == 0 && DataManager.Instance.currentStage == DataManager.Instance.furthestStage)
        {
            UnityEngine.Object.Instantiate(this.nexus, this.spawnPos[UnityEngine.Random.Range(0, this.spawnPos.Length)].position, Quaternion.identity);
        }
        else if (DataManager.Instance.currentStage % 300 == 0 && DataManager.Instance.currentStage != DataManager.Instance.furthestStage)
        {
            UnityEngine.Object.Instantiate(this.baron, this.spawnPos[UnityEngine.Random.Range(0, this.spawnPos.Length)].position, Quaternion.identity);
        }
        else
        {
            UnityEngine.Object.Instantiate(this.superMinion, this.spawnPos[UnityEngine.Random.Range(0, this.spawnPos.Length)].position, Quaternion.identity);
        }
    }

    /// <summary>
    /// Each pass waits timer, then picks one minion index for the whole wave and a pattern number.
    /// Every spawn runs as its own SpecialWaveSpawn coroutine with an offset, so the wave plays out
    /// while this loop already waits for the next pass. Pattern numbers not listed as cases,
    /// including anything above 45, spawn nothing on that pass.
    /// </summary>
    private IEnumerator SpecialWave(float timer, float interval, int spawnNum)
    {
        while (true)
        {
            yield return new WaitForSeconds(timer);
            // Chosen once per wave, so every minion of one wave comes from the same pool index.
            int index = this.SetChoiceMinionProbability();
            // The upper bound of this draw shrinks with stage, while the cases that spawn stay 0
            // to 4 and 6 to 45, which is 45 values. Below stage 15 that is 45 of 280 draws, about
            // 16%; from stage 200 it is 45 of 60, or 75%.
            int typeNum = this.SetChoiceSpecialWaveProbability();
            switch (typeNum)
            {
                // With interval 1 and spawnNum 4, the offsets are 0, 1, 2 and 3 s, giving a
                // spread-out line of minions.
                case 0:
                    {
                        int i = 0;
                        while (i < spawnNum)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i));
                            i++;
                        }
                        break;
                    }
                // Same count as case 0, but the offsets are scaled by 0.2: 0, 0.2, 0.4 and 0.6 s
                // with the defaults.
                case 1:
                    {
                        int a = 0;
                        while (a < spawnNum)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * a * 0.2f));
                            a++;
                        }
                        break;
                    }
                // Six minions in groups of one, two and three, at 1, 2, 2.2, 3, 3.2 and 3.4 s with
                // interval 1. spawnNum plays no part here.
                case 2:
                    {
                        base.StartCoroutine(this.SpecialWaveSpawn(index, interval));
                        base.StartCoroutine(this.SpecialWaveSpawn(index, interval * 2f));
                        base.StartCoroutine(this.SpecialWaveSpawn(index, interval * 2f + 0.2f));
                        base.StartCoroutine(this.SpecialWaveSpawn(index, interval * 3f));
                        base.StartCoroutine(this.SpecialWaveSpawn(index, interval * 3f + 0.2f));
                        base.StartCoroutine(this.SpecialWaveSpawn(index, interval * 3f + 0.4f));
                        break;
                    }
                // Mirror of case 2: groups of three, two and one, at 1, 1.2, 1.4, 2, 2.2 and 3 s.
                case 3:
                    {
                        base.StartCoroutine(this.SpecialWaveSpawn(index, interval));
                        base.StartCoroutine(this.SpecialWaveSpawn(index, interval + 0.2f));
                        base.StartCoroutine(this.SpecialWaveSpawn(index, interval + 0.4f));
                        base.StartCoroutine(this.SpecialWaveSpawn(index, interval * 2f));
                        base.StartCoroutine(this.SpecialWaveSpawn(index, interval * 2f + 0.2f));
                        base.StartCoroutine(this.SpecialWaveSpawn(index, interval * 3f));
                        break;
                    }
                // The count is spawnNum × 1.7 truncated. With 4 that is (int)6.8 = 6 minions at 0
                // to 1 s in 0.2 s steps.
                case 4:
                    {
                        int i = 0;
                        while (i < (int)((float)spawnNum * 1.7f))
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                // Cases 6 through 25 each spawn two minions, at 0 and 0.2 s. Together these 20
                // draw values make a pair the most common single outcome group after the triples.
                case 6:
                    {
                        int i = 0;
                        while (i < 2)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                case 7:
                    {
                        int i = 0;
                        while (i < 2)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                case 8:
                    {
                        int i = 0;
                        while (i < 2)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                case 9:
                    {
                        int i = 0;
                        while (i < 2)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                case 10:
                    {
                        int i = 0;
                        while (i < 2)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                case 11:
                    {
                        int i = 0;
                        while (i < 2)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                case 12:
                    {
                        int i = 0;
                        while (i < 2)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                case 13:
                    {
                        int i = 0;
                        while (i < 2)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                case 14:
                    {
                        int i = 0;
                        while (i < 2)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                case 15:
                    {
                        int i = 0;
                        while (i < 2)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                case 16:
                    {
                        int i = 0;
                        while (i < 2)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                case 17:
                    {
                        int i = 0;
                        while (i < 2)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                case 18:
                    {
                        int i = 0;
                        while (i < 2)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                case 19:
                    {
                        int i = 0;
                        while (i < 2)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                case 20:
                    {
                        int i = 0;
                        while (i < 2)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                case 21:
                    {
                        int i = 0;
                        while (i < 2)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                case 22:
                    {
                        int i = 0;
                        while (i < 2)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                case 23:
                    {
                        int i = 0;
                        while (i < 2)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                case 24:
                    {
                        int i = 0;
                        while (i < 2)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                case 25:
                    {
                        int i = 0;
                        while (i < 2)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                // Cases 26 through 45 each spawn three minions, at 0, 0.2 and 0.4 s; these 20
                // values make up the triple group.
                case 26:
                    {
                        int i = 0;
                        while (i < 3)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                case 27:
                    {
                        int i = 0;
                        while (i < 3)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                case 28:
                    {
                        int i = 0;
                        while (i < 3)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                case 29:
                    {
                        int i = 0;
                        while (i < 3)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                case 30:
                    {
                        int i = 0;
                        while (i < 3)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                case 31:
                    {
                        int i = 0;
                        while (i < 3)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                case 32:
                    {
                        int i = 0;
                        while (i < 3)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                case 33:
                    {
                        int i = 0;
                        while (i < 3)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                case 34:
                    {
                        int i = 0;
                        while (i < 3)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                case 35:
                    {
                        int i = 0;
                        while (i < 3)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                case 36:
                    {
                        int i = 0;
                        while (i < 3)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                case 37:
                    {
                        int i = 0;
                        while (i < 3)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                case 38:
                    {
                        int i = 0;
                        while (i < 3)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                case 39:
                    {
                        int i = 0;
                        while (i < 3)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                case 40:
                    {
                        int i = 0;
                        while (i < 3)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                case 41:
                    {
                        int i = 0;
                        while (i < 3)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                case 42:
                    {
                        int i = 0;
                        while (i < 3)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                case 43:
                    {
                        int i = 0;
                        while (i < 3)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                case 44:
                    {
                        int i = 0;
                        while (i < 3)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
                case 45:
                    {
                        int i = 0;
                        while (i < 3)
                        {
                            base.StartCoroutine(this.SpecialWaveSpawn(index, interval * i * 0.2f));
                            i++;
                        }
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// Waits the given offset, then activates one pooled minion exactly as a SpawnMinion pass does,
    /// and ends. Each call is a separate coroutine, so StopAllCoroutines cancels any spawns still
    /// waiting; a boss call in mid-wave drops the rest of that wave.
    /// </summary>
    private IEnumerator SpecialWaveSpawn(int index, float interval)
    {
        yield return new WaitForSeconds(interval);
        // A null from the pool drops just this one spawn; the other spawns of the wave are
        // unaffected.
        GameObject pooledMinion = ObjectPooler.current.GetPooledMinion(index);
        if (pooledMinion != null)
        {
            pooledMinion.transform.GetChild(0).transform.localPosition = Vector3.zero;
            pooledMinion.transform.GetChild(0).transform.localRotation = Quaternion.identity;
            pooledMinion.SetActive(true);
        }
        yield break;
    }

    /// <summary>
    /// Unlike the regular loops, this one has no roll. A rift monster is instantiated at once on
    /// start and then after each random wait of 0.2× to 2× riftMonsterSpawnTime, for example 0.3 to
    /// 3 s for 1.5.
    /// </summary>
    private IEnumerator SpawnRiftMonster()
    {
        while (true)
        {
            UnityEngine.Object.Instantiate(this.riftMonster[UnityEngine.Random.Range(0, this.riftMonster.Length)], this.spawnPos[UnityEngine.Random.Range(0, this.spawnPos.Length)].position, Quaternion.identity);
            yield return new WaitForSeconds(UnityEngine.Random.Range(this.riftMonsterSpawnTime * 0.2f, this.riftMonsterSpawnTime * 2f));
        }
    }

    /// <summary>
    /// Same pattern as SpawnRiftMonster, using orbMonster and orbMonsterSpawnTime.
    /// </summary>
    private IEnumerator SpawnOrbMonster()
    {
        while (true)
        {
            UnityEngine.Object.Instantiate(this.orbMonster[UnityEngine.Random.Range(0, this.orbMonster.Length)], this.spawnPos[UnityEngine.Random.Range(0, this.spawnPos.Length)].position, Quaternion.identity);
            yield return new WaitForSeconds(UnityEngine.Random.Range(this.orbMonsterSpawnTime * 0.2f, this.orbMonsterSpawnTime * 2f));
        }
    }

    /// <summary>
    /// Replaces all regular spawning with a map-specific loop: flag 5 runs the rift loop and flag 6
    /// the orb loop. Any other value leaves nothing running until ResetSpawner or StartSpawning is
    /// called.
    /// </summary>
    public void SpawnMapSpawn()
    {
        base.StopAllCoroutines();
        if (BGChanger.changeBGFlag == 5)
        {
            base.StartCoroutine(this.SpawnRiftMonster());
        }
        else if (BGChanger.changeBGFlag == 6)
        {
            base.StartCoroutine(this.SpawnOrbMonster());
        }
    }

    /// <summary>
    /// Stops every loop, including a running map loop, then places one map boss for flag 5 or 6.
    /// Any other flag spawns nothing.
    /// </summary>
    public void SpawnMapBoss()
    {
        base.StopAllCoroutines();
        if (BGChanger.changeBGFlag == 5)
        {
            UnityEngine.Object.Instantiate(this.riftBoss, this.spawnPos[UnityEngine.Random.Range(0, this.spawnPos.Length)].position, Quaternion.identity);
        }
        else if (BGChanger.changeBGFlag == 6)
        {
            UnityEngine.Object.Instantiate(this.orbBoss, this.spawnPos[UnityEngine.Random.Range(0, this.spawnPos.Length)].position, Quaternion.identity);
        }
    }

    /// <summary>
    /// The stop-then-start order keeps exactly one copy of each regular loop. It also recomputes
    /// the stage-based minion interval from the current stage.
    /// </summary>
    public void ResetSpawner()
    {
        base.StopAllCoroutines();
        this.StartSpawning();
    }

    /// <summary>
    /// Maps a uniform draw of 0 to 4 onto pool indexes; the integer Range excludes 5. Draws 0 and 1
    /// give index 0, draws 2 and 3 give index 1, and draw 4 gives index 2, so the split is 40/40/20
    /// percent.
    /// </summary>
    private int SetChoiceMinionProbability()
    {
        int num = UnityEngine.Random.Range(0, 5);
        switch (num)
        {
            case 0:
                return 0;
            case 1:
                return 0;
            case 2:
                return 1;
            case 3:
                return 1;
            case 4:
                return 2;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Returns a pattern number for SpecialWave from a range that narrows as the stage rises,
    /// across nine tiers with exclusive upper bounds from 280 down to 60. Only 45 values select a
    /// spawning pattern, so narrowing the range raises the chance of a wave; at stage 100 it is 45
    /// of 100 draws, or 45%.
    /// </summary>
    private int SetChoiceSpecialWaveProbability()
    {
        // Each tier includes its lower stage and excludes its upper one, so stage 15 already uses
        // the 250 bound.
        if (DataManager.Instance.currentStage < 15)
        {
            return UnityEngine.Random.Range(0, 280);
        }
        if (DataManager.Instance.currentStage >= 15 && DataManager.Instance.currentStage < 30)
        {
            return UnityEngine.Random.Range(0, 250);
        }
        if (DataManager.Instance.currentStage >= 30 && DataManager.Instance.currentStage < 45)
        {
            return UnityEngine.Random.Range(0, 220);
        }
        if (DataManager.Instance.currentStage >= 45 && DataManager.Instance.currentStage < 60)
        {
            return UnityEngine.Random.Range(0, 190);
        }
        if (DataManager.Instance.currentStage >= 60 && DataManager.Instance.currentStage < 80)
        {
            return UnityEngine.Random.Range(0, 160);
        }
        if (DataManager.Instance.currentStage >= 80 && DataManager.Instance.currentStage < 100)
        {
            return UnityEngine.Random.Range(0, 130);
        }
        if (DataManager.Instance.currentStage >= 100 && DataManager.Instance.currentStage < 150)
        {
            return UnityEngine.Random.Range(0, 100);
        }
        if (DataManager.Instance.currentStage >= 150 && DataManager.Instance.currentStage < 200)
        {
            return UnityEngine.Random.Range(0, 80);
        }
        if (DataManager.Instance.currentStage >= 200)
        {
            return UnityEngine.Random.Range(0, 60);
        }
        return UnityEngine.Random.Range(0, 4);
    }

    /// <summary>
    /// Scales the base special-minion chance by a tier that rises by one every 30 stages, capped at
    /// 15 from stage 420 on. Stage 95 lies in the 90 to 119 tier, so the default 2 becomes 8, an 8%
    /// chance per roll. A result of 100 or more passes every roll.
    /// </summary>
    private int SpecialMinionSpawnProbability()
    {
        if (DataManager.Instance.currentStage < 30)
        {
            return this.specialMinionSpawnProbability;
        }
        if (DataManager.Instance.currentStage >= 30 && DataManager.Instance.currentStage < 60)
        {
            return this.specialMinionSpawnProbability * 2;
        }
        if (DataManager.Instance.currentStage >= 60 && DataManager.Instance.currentStage < 90)
        {
            return this.specialMinionSpawnProbability * 3;
        }
        if (DataManager.Instance.currentStage >= 90 && DataManager.Instance.currentStage < 120)
        {
            return this.specialMinionSpawnProbability * 4;
        }
        if (DataManager.Instance.currentStage >= 120 && DataManager.Instance.currentStage < 150)
        {
            return this.specialMinionSpawnProbability * 5;
        }
        if (DataManager.Instance.currentStage >= 150 && DataManager.Instance.currentStage < 180)
        {
            return this.specialMinionSpawnProbability * 6;
        }
        if (DataManager.Instance.currentStage >= 180 && DataManager.Instance.currentStage < 210)
        {
            return this.specialMinionSpawnProbability * 7;
        }
        if (DataManager.Instance.currentStage >= 210 && DataManager.Instance.currentStage < 240)
        {
            return this.specialMinionSpawnProbability * 8;
        }
        if (DataManager.Instance.currentStage >= 240 && DataManager.Instance.currentStage < 270)
        {
            return this.specialMinionSpawnProbability * 9;
        }
        if (DataManager.Instance.currentStage >= 270 && DataManager.Instance.currentStage < 300)
        {
            return this.specialMinionSpawnProbability * 10;
        }
        if (DataManager.Instance.currentStage >= 300 && DataManager.Instance.currentStage < 330)
        {
            return this.specialMinionSpawnProbability * 11;
        }
        if (DataManager.Instance.currentStage >= 330 && DataManager.Instance.currentStage < 360)
        {
            return this.specialMinionSpawnProbability * 12;
        }
        if (DataManager.Instance.currentStage >= 360 && DataManager.Instance.currentStage < 390)
        {
            return this.specialMinionSpawnProbability * 13;
        }
        if (DataManager.Instance.currentStage >= 390 && DataManager.Instance.currentStage < 420)
        {
            return this.specialMinionSpawnProbability * 14;
        }
        if (DataManager.Instance.currentStage >= 420)
        {
            return this.specialMinionSpawnProbability * 15;
        }
        return 2;
    }

    /// <summary>
    /// Returns the base seconds between regular minions as 60 divided by
    /// minDefaultStagePerSpawnMinionNum plus a stage bonus from 0 to 24, so waits shorten as stages
    /// rise. With the default 40, stage 5 gives 1.5 s, stage 60 gives 60 / 56 ≈ 1.07 s, and stage
    /// 200 or later gives 60 / 64 = 0.9375 s.
    /// </summary>
    private float SetDefaultSpawnAmount()
    {
        if (DataManager.Instance.currentStage < 10)
        {
            return 60f / this.minDefaultStagePerSpawnMinionNum;
        }
        if (DataManager.Instance.currentStage >= 10 && DataManager.Instance.currentStage < 20)
        {
            return 60f / (this.minDefaultStagePerSpawnMinionNum + 4f);
        }
        if (DataManager.Instance.currentStage >= 20 && DataManager.Instance.currentStage < 35)
        {
            return 60f / (this.minDefaultStagePerSpawnMinionNum + 8f);
        }
        if (DataManager.Instance.currentStage >= 35 && DataManager.Instance.currentStage < 50)
        {
            return 60f / (this.minDefaultStagePerSpawnMinionNum + 12f);
        }
        if (DataManager.Instance.currentStage >= 50 && DataManager.Instance.currentStage < 75)
        {
            return 60f / (this.minDefaultStagePerSpawnMinionNum + 16f);
        }
        // The bonus steps are uneven: +4 per tier up to stage 75, then +2 per tier after that.
        if (DataManager.Instance.currentStage >= 75 && DataManager.Instance.currentStage < 100)
        {
            return 60f / (this.minDefaultStagePerSpawnMinionNum + 18f);
        }
        if (DataManager.Instance.currentStage >= 100 && DataManager.Instance.currentStage < 150)
        {
            return 60f / (this.minDefaultStagePerSpawnMinionNum + 20f);
        }
        if (DataManager.Instance.currentStage >= 150 && DataManager.Instance.currentStage < 200)
        {
            return 60f / (this.minDefaultStagePerSpawnMinionNum + 22f);
        }
        if (DataManager.Instance.currentStage >= 200)
        {
            return 60f / (this.minDefaultStagePerSpawnMinionNum + 24f);
        }
        return 60f / this.minDefaultStagePerSpawnMinionNum;
    }
}
