/*
 * Lets a player enter a reward code until a cutoff time, once per device. A matching code wipes
 * mastery and skin progress, adds a tier of currency, records redemption under the "code1" key,
 * then saves and quits after three real seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using System;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class RewardForBug : MonoBehaviour
{
    public GameObject inputCodeGB;
    public GameObject successInputCodeGB;

    /// <summary>
    /// Parsed by Convert.ToDateTime with the current culture, so how it is read depends on the
    /// device's date format.
    /// </summary>
    public string endDateString = "05/05/2017";


    public void OpenInputCode()
    {
        var klaipeda = Convert.ToDateTime(endDateString);

        // UnbiasedTime supplies the current time for comparison; the input opens only strictly
        // before the cutoff.
        if (UnbiasedTime.Instance.Now().CompareTo(klaipeda) < 0)
        {
            // The key exists once any code was accepted, so the input never reopens after a
            // redemption.
            if (ObscuredPrefs.HasKey("code1") == false)
            {
                inputCodeGB.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Checked against three fixed codes; a non-matching string does nothing.
    /// </summary>
    public void EnterTextEnd(string password)
    {
        if(password == "<REWARD_CODE_1>")
        {
            Debug.Log("Success");
            ResetAbilityAndReward("janedoe");
            SuccessToInputCode();
        }

        if (password == "<REWARD_CODE_2>")
        {
            Debug.Log("Success");
            ResetAbilityAndReward("englishman");
            SuccessToInputCode();
        }

        if (password == "<REWARD_CODE_3>")
        {
            Debug.Log("Success");
            ResetAbilityAndReward("mushroom");
            SuccessToInputCode();
        }
    }

    void SuccessToInputCode()
    {
        // Sets the key that OpenInputCode checks before showing the input again.
        ObscuredPrefs.SetInt("code1", -1);
        successInputCodeGB.SetActive(true);
        StartCoroutine(AutoQuit());
    }

    /// <summary>
    /// Realtime wait works even if the game is paused; data is saved before the application quits.
    /// </summary>
    IEnumerator AutoQuit()
    {
        yield return new WaitForSecondsRealtime(3f);
        SaveAndLoad.Instance.SaveData();
        Application.Quit();
    }



    public void ResetAbilityAndReward(string code)
    {
        DataManager.Instance.masteryLevel_main = 0;
        DataManager.Instance.masteryUnlockCount_AD = 0;
        DataManager.Instance.masteryUnlockCount_AP = 0;
        DataManager.Instance.masteryUnlockCount_HP = 0;
        DataManager.Instance.skinPossessCountSum = 0;
        DataManager.Instance.currentWearSkinNum = 0;

        // The AD array's length drives all six mastery arrays, so AP and HP arrays must be at
        // least as long.
        for (int i = 0; i < DataManager.Instance.masteryLevel_AD.Length; i++)
        {
            DataManager.Instance.masteryLevel_AD[i] = 0;
            DataManager.Instance.masteryLevel_AP[i] = 0;
            DataManager.Instance.masteryLevel_HP[i] = 0;

            DataManager.Instance.masteryUnlock_AD[i] = false;
            DataManager.Instance.masteryUnlock_AP[i] = false;
            DataManager.Instance.masteryUnlock_HP[i] = false;
        }

        for (int i = 0; i < DataManager.Instance.skinLevel.Length; i++)
        {
            DataManager.Instance.skinLevel[i] = 0;
        }



        // The first two tiers add gold, stats, orbs and runes; the third adds only 5000 orbs.
        if (code == "janedoe")
        {
            DataManager.Instance.currentGold += new Lanvabex.Money(1d, 7u);
            DataManager.Instance.stats = DataManager.Instance.stats + 18000;
            DataManager.Instance.currentOrb = DataManager.Instance.currentOrb + 10000;
            DataManager.Instance.currentRune = DataManager.Instance.currentRune + 20000;
        }

        if (code == "englishman")
        {
            DataManager.Instance.currentGold += new Lanvabex.Money(1d, 6u);
            DataManager.Instance.stats = DataManager.Instance.stats + 10000;
            DataManager.Instance.currentOrb = DataManager.Instance.currentOrb + 7000;
            DataManager.Instance.currentRune = DataManager.Instance.currentRune + 12000;
        }

        if (code == "mushroom")
        {
            DataManager.Instance.currentOrb = DataManager.Instance.currentOrb + 5000;
        }
    }
}
