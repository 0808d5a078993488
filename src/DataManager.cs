/*
 * Holds the values of a new game in its field initialisers and is shared by reference:
 * CreditManager sets the getOrbBy flags and adds to currentOrb, GPGSManager posts furthestStage,
 * and any change is seen by every later reader of Instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lanvabex;

/// <summary>
/// Singleton that holds the player's progress. SaveAndLoad reads and writes every field; the
/// managers read and change them during play. It is created on first use, so it exists before any
/// script wakes, and it lives for the whole process.
/// </summary>
public class DataManager {
	private static DataManager instance;
	public static DataManager Instance
	{
		get
		{
			// A null field means nothing has read Instance yet; the object made then is kept for
			// every later call, and nothing here sets the field back to null.
			if (instance == null) {
				instance = new DataManager ();
			}
			return instance;
		}
	}

	/// <summary>
	/// These Money fields take int literals, which the language allows only through an implicit
	/// conversion from int that Money defines.
	/// </summary>
	public Money currentGold = 0;
	public int currentRuby;
	public int currentOrb;
	public int currentRune;
	public int tempRubyByChampion;
	/// <summary>
	/// currentStage and currentNexusLevel start at 1 in a new game, as does furthestStage below,
	/// while furthestNexus starts at 0.
	/// </summary>
	public int currentStage = 1;
	public int currentNexusLevel = 1;

	public float AD_buffTime;
	public float AP_buffTime;
	public float defence_buffTime;
	public float critical_buffTime;
	public float soraka_buffTime;

	public int rewardCount;
	public int goldBuffLevel;
	public float goldBuffLeftTime;
	public float speedUpLeftTime;

	public int masteryLevel_main;
	public int masteryUnlockCount_AD;
	public int masteryUnlockCount_AP;
	public int masteryUnlockCount_HP;

	public int skinPossessCountSum;
	public int killChampionCount;
	public int stats;

	public int furthestStage = 1;
	public int furthestNexus;

	public Money sumOfMinionKill = 0;
	public Money sumOfChampionKill = 0;
	public Money sumOfBaronKill = 0;
	public int sumOfReborn;
	public float sumOfPlayTime;

	public int currentWearSkinNum;

	public Money currentHp = 200;
	public int currentMp = 100;

	/// <summary>
	/// sfxOn, musicOn, firstTutorial and reviewPanel start true in a new game; every other bool
	/// starts false.
	/// </summary>
	public bool sfxOn = true;
	public bool musicOn = true;

	public bool firstTutorial = true;
	public bool reviewPanel = true;
	/// <summary>
	/// One flag per CreditManager button; once true, that button opens its store page but adds no
	/// orbs. The field order differs from the button order: button 3 sets getOrbByAhriLite and
	/// button 4 sets getOrbByCookie.
	/// </summary>
	public bool getOrbBySlime;
	public bool getOrbByFish;
	public bool getOrbByBlitz;
	public bool getOrbByCookie;
	public bool getOrbByAhriLite;

	public bool itemTutorialComplete;
	public bool statsTutorialComplete;
	public bool masteryTutorialComplete;
	public bool firstGetRubyTutorial;
	public bool rebornTutorialComplete;
	public bool firstGetRuneTutorial;
	public bool runeMenuTutorial;
	public bool lanternTutorialComplete;
	public bool mapTutorialComplete;

	public bool eventOrbPanel;
	public bool ahriLitePanel;
	public bool isAutoSaveOFF;

	public Money currentLanternProducedAmount = 0;
	public int orbMapLevel;

	// The lengths are fixed by the offsets that SaveAndLoad.LoadFromString reads.
	public int[] statsLevel = new int[7];
	public int[] itemPossess_AD = new int[10];
	public int[] itemPossess_AP = new int[10];
	public int[] itemPossess_HP = new int[10];
	public int[] masteryLevel_AD = new int[9];
	public int[] masteryLevel_AP = new int[9];
	public int[] masteryLevel_HP = new int[9];
	public bool[] masteryUnlock_AD = new bool[9];
	public bool[] masteryUnlock_AP = new bool[9];
	public bool[] masteryUnlock_HP = new bool[9];
	public int[] skinLevel = new int[30];
	public int[] runeLevel = new int[9];
	public int[] lanternLevel = new int[10];
}
