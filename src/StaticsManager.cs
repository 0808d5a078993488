/*
 * Builds a two-column statistics panel and counts play time. Start launches a coroutine that adds
 * one second at a time to DataManager's play-time total, and SetStaticsText formats that total as
 * hours and minutes. The left text holds labels in Korean or English, chosen by
 * SaveAndLoad.languageNum, and the right text holds the matching values. Both columns pair up line
 * by line, so a new label needs a value with the same newline layout.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StaticsManager : MonoBehaviour
{
    public Text statics_leftText;       // 통계 왼쪽 텍스트 모음
    public Text statics_rightText;      // 통계 오른쪽 텍스트 모음

    int hours;
    int minutes;

    void Start()
    {
        StartCoroutine(CalculatePlayTime());
    }

    // (통계) UI 활성화 __ 통계 텍스트값 설정_1
    public void SetStaticsText()
    {
        if (SaveAndLoad.languageNum == 1)
        {
            // 한국어
            statics_leftText.text = "공격력\n주문력\n체력\n골드수급\n\n가장 멀리간 스테이지\n가장 멀리간 넥서스\n가장 멀리간 소환사의 협곡\n" +
                                    "가장 멀리간 평행 우주\n\n총 미니언 처치 수\n총 챔피언 처치 수\n총 바론 처치 수\n\n환생 횟수\n플레이 타임\n\n추방된 소환사 찾기";
        }
        else
        {
            // 영어
            statics_leftText.text = "All Attack Damage\nAll Ability Power\nAll Health\nGold Drop Multiplier\n\nFurthest Stage\nFurthest Nexus\n" +
                                    "Furthest Summoner's Rift\nFurthest Parralle Space\n\nTotal Minion Killed\nTotal Champion Killed\nTotal Baron Killed\n\n" +
                                    "Total Reborn\nTotal Play time\n\nFound Exiled Summoner";
        }

        // Multipliers are stored as fractions and shown as percentages with up to two decimals, so
        // 0.125 becomes "12.5%". The Summoner's Rift, parallel space and exiled summoner rows are
        // fixed "0".
        statics_rightText.text = string.Empty + (GameManager.multipleAD * 100).ToString("0.##") + "%" + "\n" +
                                                (GameManager.multipleAP * 100).ToString("0.##") + "%" + "\n" +
                                                (GameManager.multipleHP * 100).ToString("0.##") + "%" + "\n" +
                                                (GameManager.achieveGoldIncrease * 100).ToString("0.##") + "%" + "\n\n" +
                                                DataManager.Instance.furthestStage.ToString("0") + "\n" +
                                                DataManager.Instance.furthestNexus.ToString("0") + "\n" +
                                                "0" + "\n" +
                                                "0" + "\n\n" +
                                                DataManager.Instance.sumOfMinionKill.ToString("0.##") + "\n" +
                                                DataManager.Instance.sumOfChampionKill.ToString("0.##") + "\n" +
                                                DataManager.Instance.sumOfBaronKill.ToString("0.##") + "\n\n" +
                                                DataManager.Instance.sumOfReborn.ToString("0") + "\n" +
                                                SetHoursAndMinutes(DataManager.Instance.sumOfPlayTime) + "\n\n" +
                                                "0";
    }

    // 플레이 타임 초를 "시간/분" 으로 만들어주기
    string SetHoursAndMinutes(float restTime)
    {
        hours = (int)restTime / 3600;
        // For 3725 seconds, hours is 1 and minutes is 125 / 60 = 2, giving "01:02". The int cast
        // drops fractional seconds, and hours above 99 print more than two digits.
        minutes = ((int)restTime % 3600) / 60;
        return hours.ToString("00") + ":" + minutes.ToString("00");
    }

    IEnumerator CalculatePlayTime()
    {
        while (true)
        {
            DataManager.Instance.sumOfPlayTime++;
            // Real-time waiting ignores Time.timeScale, so pausing or speeding up the game does
            // not change the count.
            yield return new WaitForSecondsRealtime(1);
        }
    }
}
