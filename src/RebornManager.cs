/*
 * Runs the reborn panel, which pauses the game while open and offers two ways to cash in rubies: a
 * normal reborn that resets progress and reloads scene 1, and an orb-paid version that keeps the
 * stage. Ruby income is the boss rubies held in DataManager plus a stage bonus from
 * CalculateRubyByStage, scaled by GameManager.increaseRubyByReborn. The static isReborn flag
 * carries across the scene reload, so the next scene's Start can play the reborn effect once. A
 * coroutine refreshes the pending-ruby label every real second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RebornManager : MonoBehaviour
{
    public Text leftText;
    public Text rightText;
    public Text orbPriceText;

    GameManager gameManager;
    public GameObject rebornPanel;

    /// <summary>
    /// Orb cost of the orb reborn; SetText shows it and SelectRebornByOrb checks and deducts it.
    /// </summary>
    public int orbPrice = 200;

    /// <summary>
    /// Time scale saved before the panel pauses the game, restored by ExitRebornPanel.
    /// </summary>
    float tempTimescale = 1;

    public MinionController basicMinion;

    /// <summary>
    /// Stage ruby bonus, cached by CalculateRubyByStage and read by SetText, TempRubyText and both
    /// reborn paths, so it reflects the last recalculation.
    /// </summary>
    int rubyByStage;

    /// <summary>
    /// Static so it survives SceneManager.LoadScene; set just before the reload and cleared by the
    /// next Start.
    /// </summary>
    public static bool isReborn = false;

    public Text rebornTitleText;
    public Text rebornNormalTitleText;
    public Text rebornNormalExplanationText;
    public Text rebornNormalButtonText;


    public Text rebornOrbTitleText;
    public Text rebornOrbExplanationText;


    public ParticleSystem rebornParticle;

    public Text tempRubyText;

    void Awake ()
    {
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    void Start()
    {
        CalculateRubyByStage();
        StartCoroutine(ResetTempRubyText());
        SetLanguageRebornText();

        // Only true right after SelectReborn reloaded the scene, so the sound and particles play
        // once per reborn.
        if(isReborn == true)
        {
            SoundManager.Instance.RebornSound();

            // Stopping first makes Play restart the effect from the beginning; StopRebornAnim ends
            // it after two seconds.
            rebornParticle.Stop();
            rebornParticle.Play();
            Invoke("StopRebornAnim", 2);

            isReborn = false;
        }

        tempTimescale = Time.timeScale;
    }


    void StopRebornAnim()
    {
        rebornParticle.Stop();
    }


    /// <summary>
    /// languageNum 1 gets the first set of strings; every other value falls back to English.
    /// </summary>
    void SetLanguageRebornText()
    {
        if (SaveAndLoad.languageNum == 1)
        {
            rebornTitleText.text = "환생할꺼야?";

            // The unlock stage shown is 30 plus skipStageByReborn, the same threshold SelectReborn
            // checks.
            rebornNormalTitleText.text = "환생 (" + (30 + GameManager.skipStageByReborn) + " 스테이지 이후)";
            rebornNormalExplanationText.text = "스테이지를 초기화하고 루비를 획득";
            rebornNormalButtonText.text = "환생";

            rebornOrbTitleText.text = "시공의 절개";
            rebornOrbExplanationText.text = "스테이지를 <color=#ff0000ff>유지하고</color> 루비를 획득";
        }
        else
        {
            rebornTitleText.text = "Reborn?";

            rebornNormalTitleText.text = "Reborn (Unlocked after Stage " + (30 + GameManager.skipStageByReborn) + ")";
            rebornNormalExplanationText.text = "Resets distance and collect Ruby";
            rebornNormalButtonText.text = "Reborn";

            rebornOrbTitleText.text = "Timespace Shift";
            rebornOrbExplanationText.text = "Keeps distance and collect Ruby Instantly";
        }
    }



    public void OpenRebornPanel()
    {
        // The panel does not open while PoroManager.malphiteOn is set.
        if(PoroManager.malphiteOn == true)
        {
            return;
        }

        SoundManager.Instance.ClickSound();

        rebornPanel.SetActive(true);

        // Saving the scale before zeroing it lets ExitRebornPanel resume at the previous speed
        // rather than at 1.
        tempTimescale = Time.timeScale;
        Time.timeScale = 0f;

        CalculateRubyByStage();
        SetText();
    }


    public void ExitRebornPanel()
    {
        rebornPanel.SetActive(false);

        Time.timeScale = tempTimescale;
    }

    /// <summary>
    /// Stages up to 30 give nothing; beyond that the level is (stage - 30) / 30 with integer
    /// division, e.g. stage 95 gives level 2 and 8 rubies.
    /// </summary>
    void CalculateRubyByStage()
    {
        rubyByStage = 0;

        if (DataManager.Instance.currentStage > 30)
        {
            rubyByStage = SetRubyAmount((DataManager.Instance.currentStage - 30) / 30);
        }
        else
        {
            rubyByStage = 0;
        }
    }


    int SetRubyAmount(int level)
    {
        return CalculateSquence(level);
    }

    /// <summary>
    /// Passes non-negative values through and replaces any negative result with 2147483640 so a
    /// negative ruby count is never stored or shown.
    /// </summary>
    int checkOverflow(int number)
    {
        if (number >= 0)
        {
            return number;
        }
        else
        {
            return 2147483647 - 7;
        }
    }


    /// <summary>
    /// Levels 0 and 1 give 2 and 4; higher levels start at 4 and add 4*i for i from 1 to level-1,
    /// i.e. 4 + 2*level*(level-1); level 3 traces 4, 8, 16.
    /// </summary>
    int CalculateSquence(int level)
    {
        if (level == 0)
        {
            return 2;
        }
        else if(level == 1)
        {
            return 4;
        }
        else
        {
            int result = 4;
            for(int i = 1; i < level; i++)
            {
                result = result + 4 * i;
            }

            return result;
        }
    }

    void SetText()
    {
        orbPriceText.text = "" + orbPrice;

        if (SaveAndLoad.languageNum == 1)
        {
            leftText.text =
                "◆ " + "적에게서 획득" +
            "\n" + "◆ " + "이동한 스테이지" +
            "\n" + "◆ " + "환생 효율" +
            "\n" + "◆ " + "총 루비 획득량" ;
        }
        else
        {
            leftText.text =
                "◆ " + "Killed Boss" +
            "\n" + "◆ " + "Distance"+
            "\n" + "◆ " + "Efficiency" +
            "\n" + "◆ " + "Total Earned";
        }


        // Rows line up with leftText: boss rubies, stage rubies, the reborn bonus as a percentage,
        // and the rounded total (boss + stage) * (1 + bonus).
        rightText.text = "" + DataManager.Instance.tempRubyByChampion +
            "\n" + rubyByStage  +
            "\n" + "<color=#F0B400FF>" + "+" + (GameManager.increaseRubyByReborn * 100).ToString("0.##") + "%" + "</color>" +
            "\n" + checkOverflow(Mathf.RoundToInt((DataManager.Instance.tempRubyByChampion + rubyByStage) * (1 + GameManager.increaseRubyByReborn)));

    }

    void TempRubyText()
    {
        CalculateRubyByStage();
        tempRubyText.text = "" + checkOverflow(Mathf.RoundToInt((DataManager.Instance.tempRubyByChampion + rubyByStage) * (1 + GameManager.increaseRubyByReborn)));
    }


    /// <summary>
    /// WaitForSecondsRealtime keeps the label updating while the panel holds Time.timeScale at 0;
    /// the first yield waits one frame before the first refresh.
    /// </summary>
    IEnumerator ResetTempRubyText()
    {
        yield return null;
        TempRubyText();


        while (true)
        {
            TempRubyText();

            yield return new WaitForSecondsRealtime(1f);
        }
    }



    public void SelectReborn()
    {
        // The stage must exceed 30 plus skipStageByReborn, stricter than the 30 used to earn stage
        // rubies.
        if(DataManager.Instance.currentStage > 30 + GameManager.skipStageByReborn)
        {
            SoundManager.Instance.ClickSound();

            DataManager.Instance.sumOfReborn++;

            // Restores the time scale before the reload, and ResetAbilityByReborn must run while
            // skipStageByReborn and increaseRubyByReborn still hold their values, since it zeroes
            // them last.
            ExitRebornPanel();
            ResetAbilityByReborn();

            Debug.Log(DataManager.Instance.currentGold);


            isReborn = true;
            SceneManager.LoadScene(1);
        }
        else
        {
            SoundManager.Instance.ErrorSound();
        }
    }


    public void SelectRebornByOrb()
    {
        if (DataManager.Instance.currentOrb >= orbPrice)
        {
            // Grants the same ruby total as a normal reborn but leaves stage, gold and items
            // untouched, and needs no scene reload.
            ExitRebornPanel();

            DataManager.Instance.sumOfReborn++;

            SoundManager.Instance.BuySound();

            DataManager.Instance.currentOrb -= orbPrice;
            // Uses the cached rubyByStage, which Start, OpenRebornPanel and the one-second
            // coroutine keep current.
            DataManager.Instance.currentRuby = checkOverflow(Mathf.RoundToInt((DataManager.Instance.tempRubyByChampion + rubyByStage) * (1 + GameManager.increaseRubyByReborn)) + DataManager.Instance.currentRuby);
            gameManager.SetText();


            rebornParticle.Play();
            SoundManager.Instance.RebornSound();

            Invoke("StopRebornAnim", 2);
        }
        else
        {
            SoundManager.Instance.ErrorSound();
        }
    }



    /// <summary>
    /// Banks the rubies, then sets the stage to 1 plus skipped stages and resets gold, items,
    /// lanterns and all GameManager stats and upgrades.
    /// </summary>
    void ResetAbilityByReborn()
    {
        DataManager.Instance.currentGold = 0;
        DataManager.Instance.currentRuby = checkOverflow(Mathf.RoundToInt((DataManager.Instance.tempRubyByChampion + rubyByStage) * (1 + GameManager.increaseRubyByReborn)) + DataManager.Instance.currentRuby);
        DataManager.Instance.tempRubyByChampion = 0;
        DataManager.Instance.currentStage = 1 + GameManager.skipStageByReborn;
        DataManager.Instance.currentNexusLevel = 1;

        if(GameManager.skipStageByReborn > 0)
        {
            for(int i = 0; i < GameManager.skipStageByReborn; i++)
            {
                // Skipped stage i adds (gold + goldWeight*i) * 400 * (1 + achieveGoldIncrease);
                // with skip 2, gold 5 and weight 1, that is 2000 + 2400 = 4400 at no bonus.
                DataManager.Instance.currentGold += (basicMinion.gold + (basicMinion.goldWeight * i)) * 400 * (1 + GameManager.achieveGoldIncrease);
            }

            
        }



        for (int i = 0; i < DataManager.Instance.itemPossess_AD.Length; i++)
        {
            DataManager.Instance.itemPossess_AD[i] = 0;
        }

        for (int i = 0; i < DataManager.Instance.itemPossess_AP.Length; i++)
        {
            DataManager.Instance.itemPossess_AP[i] = 0;
        }

        for (int i = 0; i < DataManager.Instance.itemPossess_HP.Length; i++)
        {
            DataManager.Instance.itemPossess_HP[i] = 0;
        }



        // Only lantern indices 0 and 2 are cleared; other lantern levels carry over.
        DataManager.Instance.lanternLevel[0] = 0;
        DataManager.Instance.lanternLevel[2] = 0;
        DataManager.Instance.currentLanternProducedAmount = 0;



        GameManager.HP = 200;
        GameManager.MP = 100;

        GameManager.AD = 20;
        GameManager.AP = 30;

        GameManager.multipleAD = 0;
        GameManager.multipleAP = 0;
        GameManager.multipleHP = 0;

        GameManager.defencePoint = 0;
        GameManager.criticalProbability = 0;
        GameManager.criticalAdditionalDamage = 2;

        GameManager.killBossHealAmount = 0;
        GameManager.getStatsAmount = 2;

        

        GameManager.goldPoroSpawn = 0;
        GameManager.poroSpawn = 0;

        GameManager.achieveGoldIncrease = 0;
        GameManager.bossDamageIncrease = 0;
        GameManager.doubleRuneDropRate = 0;
        GameManager.increaseBuffTime = 0;
        GameManager.manaRegeneration = 0;
        GameManager.stoneCrabSpawn = 0;
        GameManager.doubleOrbDropRate = 0;
        GameManager.skillCoolTimeDown = 0;
        GameManager.decreaseBossHp = 0;
        // Cleared after it has been read for the new stage and gold above.
        GameManager.skipStageByReborn = 0;
        GameManager.increaseGoldByStoneCrap = 0;
        GameManager.doubleRubyDropRate = 0;
        GameManager.increaseGoldByBoss = 0;
        GameManager.increaseRubyByReborn = 0;

    }

}
