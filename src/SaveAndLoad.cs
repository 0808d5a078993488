/*
 * Saves a game's progress, which is held in DataManager.Instance, to ObscuredPrefs and restores it
 * at startup. SaveData writes every field twice: once under its own key ("0" to "55", plus keys
 * made of index and field name for arrays), and once as a single '%'-delimited string from
 * GetSaveString under "SaveString". LoadData reads the per-key copy and falls back to
 * LoadFromString on the delimited copy when that copy is empty or throws. Saves come from a timer
 * coroutine started in Start, from the application being paused, and from outside callers of the
 * public methods. A binary-encoded timestamp under "sysString", refreshed on each save and on
 * resume, lets CalculateDifferenceTime report the seconds spent away.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Loading happens in Awake of the first instance rather than on demand, so DataManager holds the
/// saved values only once that Awake has run.
/// </summary>
public class SaveAndLoad : MonoBehaviour {
	/// <summary>
	/// Static, so it outlives scene loads and destroyed objects; it limits LoadData and SetLanguage
	/// to the first Awake of the process, even when a later instance is created.
	/// </summary>
	private static bool isNotFirst;
	/// <summary>
	/// Holds the first instance to wake; later instances destroy themselves in Awake, so Instance
	/// keeps returning that first one, and null before any Awake.
	/// </summary>
	private static SaveAndLoad instance;
	/// <summary>
	/// Only LoadFromString sets this, on an empty string or on any exception while parsing; nothing
	/// in this class sets it back to false.
	/// </summary>
	public static bool errorOccur;            // true if error occur when loading save file     
	public static SaveAndLoad Instance
	{
		get
		{
			return instance;
		}
	}

	/// <summary>
	/// Per instance; lets OnApplicationPause ignore the first resume notification this object
	/// receives.
	/// </summary>
	private bool isFirst = true;
	/// <summary>
	/// These two fields are written only by CalculateDifferenceTime and keep the values from its
	/// last call that found a stored timestamp.
	/// </summary>
	private System.DateTime currentDate;
	private System.TimeSpan difference;
	/// <summary>
	/// Set by SetLanguage to 1 when the system language is Korean and to 0 for every other
	/// language.
	/// </summary>
	public static int languageNum = 0;

	void Awake()
	{
		// The first instance survives scene loads; a later copy destroys its own GameObject, but
		// the rest of this method still runs for it.
		if (instance == null)
		{
			DontDestroyOnLoad(gameObject);
			instance = this;
		}else
		{
			DestroyObject(gameObject);
		}
		// Guarded by the static flag rather than by instance, so loading happens once per process;
		// a duplicate reaching this line finds the flag already true and loads nothing.
		if (!isNotFirst) {
			// LoadData runs in Awake, before Start schedules the first timed save, so that save
			// writes loaded values rather than DataManager's defaults.
			LoadData ();
			SetLanguage ();
			isNotFirst = true;
		}
	}

	void SetLanguage()
	{
		if (Application.systemLanguage == SystemLanguage.Korean) {
			languageNum = 1;
		} else {
			languageNum = 0;
		}
	}

	void Start() {
		// Interval 10 is compared with whole seconds counted by the coroutine, which makes the
		// first save come about 16 seconds after Start; the trace is on SaveDataByTimer.
		StartCoroutine(SaveDataByTimer(10.0f));
	}

	/// <summary>
	/// After an initial 5-second wait, timer gains 1 per real-time second, and a save fires once it
	/// exceeds interval. With interval 10, timer reaches 11 after eleven 1-second waits, and the
	/// check on the next pass saves. Timer then resets and another 5-second wait follows, so saves
	/// are about 5 s plus 11 s apart. The 5-second waits use scaled time and stall while
	/// Time.timeScale is 0; the 1-second steps use real time.
	/// </summary>
	IEnumerator SaveDataByTimer(float interval) {
		yield return new WaitForSeconds(5.0f);

		float timer = 0.0f;

		// The loop has no exit; it ends only when Unity stops the coroutine, for example when this
		// object is destroyed or deactivated.
		while (true) {
			// The comparison is strictly greater, so a save happens when timer equals interval +
			// 1, not interval.
			if (timer > interval) {
				// Nothing is saved while the player has turned auto-save off.
				if (DataManager.Instance.isAutoSaveOFF == false) {
					Debug.Log("Save");
					SaveData ();
				}
				// The reset happens even while auto-save is off, so the cycle length is the same
				// whatever the flag says.
				timer = 0.0f;

				yield return new WaitForSeconds(5.0f);
			}

			timer += 1.0f;

			yield return new WaitForSecondsRealtime(1.0f);
		}
	}

	/// <summary>
	/// Unity passes true when the app is paused or sent to the background and false when it
	/// resumes. A pause saves everything; a resume refreshes offline-gold handling and the
	/// timestamp.
	/// </summary>
	void OnApplicationPause(bool pauseStatus) {
		if (pauseStatus == true) {
			// Time.time is scaled time since startup, so a pause in roughly the first 10 seconds
			// writes nothing, not even the timestamp.
			if (Time.time > 10.0f) {
				SaveData ();
			}
		} else 
		{
			// The first false call after creation only clears isFirst; each later resume messages
			// the lantern object and then stores a new timestamp.
			if (isFirst == false) {
				// SendMessage is synchronous and runs before SaveTimeData, so a
				// CalculateDifferenceTime call made by the receiver still measures from the
				// timestamp stored at pause. GameObject.Find returns null when no active object
				// has that name, and the call then throws.
				GameObject.Find ("LanternInfoManager").SendMessage ("PauseGetGoldByLantern");
				// Overwriting the timestamp here makes any later CalculateDifferenceTime measure
				// from this resume rather than from the earlier pause.
				SaveTimeData ();
			}
			isFirst = false;
		}
	}
		
	/// <summary>
	/// The result is in seconds and is never negative. It is 0 when "sysString" was never written,
	/// and it updates currentDate and difference as a side effect.
	/// </summary>
	public float CalculateDifferenceTime() { // 오프라인 보상를 받기 위해 마지막 시간과 현재의 시간차를 계산하는 메소드
		if (ObscuredPrefs.HasKey ("sysString")) {
			currentDate = UnbiasedTime.Instance.Now();
			Debug.Log ("currentDate :" + currentDate);

			// The stored value is the decimal form of DateTime.ToBinary, so Convert.ToInt64 and
			// FromBinary restore the date together with its Kind. A value that is not a valid long
			// makes Convert.ToInt64 throw out of this method.
			long temp = System.Convert.ToInt64 (ObscuredPrefs.GetString ("sysString"));
			Debug.Log ("temp :" + temp);
			System.DateTime oldDate = System.DateTime.FromBinary (temp);
			Debug.Log ("oldDate :" + oldDate);

			// Example: a stored 10:00:00 and a current 10:05:30 give a span of 5 min 30 s, so
			// TotalSeconds is 330; a clock now reading earlier than the stored time gives a
			// negative span.
			difference = currentDate.Subtract (oldDate); // 현재 시간과 마지막 시간 과의 차이

			Debug.Log ("UnbiasedTime.Instance.Now().ToBinary().ToString()" + UnbiasedTime.Instance.Now().ToBinary().ToString());

			return Mathf.Max ((float)difference.TotalSeconds, 0.0f);  // 그 차이를 리턴하는데 0 이하 이면 0을 리턴합니다 TotalSeconds 는 초로 변환합니다.
		} else {
			return 0.0f;
		}
	}

	/// <summary>
	/// UnbiasedTime is used here and in CalculateDifferenceTime, so both ends of the away-time
	/// calculation come from the same clock source.
	/// </summary>
	public void SaveTimeData() {
		ObscuredPrefs.SetString ("sysString", UnbiasedTime.Instance.Now().ToBinary().ToString ());
	}

	/// <summary>
	/// SaveData calls this last, so the string copy and the per-key copy describe the same moment.
	/// </summary>
	public void SaveDataByString() {
		ObscuredPrefs.SetString ("SaveString", GetSaveString ());
	}

	/// <summary>
	/// Whatever is stored under "SaveString" goes straight to LoadFromString, which treats an empty
	/// value as a load error.
	/// </summary>
	public void LoadDataByString() {
		LoadFromString(ObscuredPrefs.GetString("SaveString"));
	}
		
	/// <summary>
	/// Writes the timestamp first, then each DataManager field under fixed numeric keys, then
	/// arrays under keys made of index and field name (index 2 of runeLevel goes under
	/// "2runeLevel"), and finally the delimited copy. LoadData reads each key with the matching
	/// getter, so changing a key or its value type here means changing it there too.
	/// </summary>
	public void SaveData(){
		SaveTimeData ();

		// Gold, the three kill sums, hp and the lantern amount are stored through ToString and
		// come back as strings, not as numbers.
		ObscuredPrefs.SetString ("0", DataManager.Instance.currentGold.ToString());
		ObscuredPrefs.SetInt ("1", DataManager.Instance.currentRuby);
		ObscuredPrefs.SetInt ("2", DataManager.Instance.currentOrb);
		ObscuredPrefs.SetInt ("3", DataManager.Instance.currentRune);
		ObscuredPrefs.SetInt ("4", DataManager.Instance.tempRubyByChampion);
		ObscuredPrefs.SetInt ("5", DataManager.Instance.currentStage);
		ObscuredPrefs.SetInt ("6", DataManager.Instance.currentNexusLevel);

		ObscuredPrefs.SetFloat ("7", DataManager.Instance.AD_buffTime);
		ObscuredPrefs.SetFloat ("8", DataManager.Instance.AP_buffTime);
		ObscuredPrefs.SetFloat ("9", DataManager.Instance.defence_buffTime);
		ObscuredPrefs.SetFloat ("10", DataManager.Instance.critical_buffTime);
		ObscuredPrefs.SetFloat ("11", DataManager.Instance.soraka_buffTime);

		ObscuredPrefs.SetInt ("12", DataManager.Instance.rewardCount);
		ObscuredPrefs.SetInt ("13", DataManager.Instance.goldBuffLevel);

		ObscuredPrefs.SetFloat ("14", DataManager.Instance.goldBuffLeftTime);
		ObscuredPrefs.SetFloat ("15", DataManager.Instance.speedUpLeftTime);

		ObscuredPrefs.SetInt ("16", DataManager.Instance.masteryLevel_main);
		ObscuredPrefs.SetInt ("17", DataManager.Instance.masteryUnlockCount_AD);
		ObscuredPrefs.SetInt ("18", DataManager.Instance.masteryUnlockCount_AP);
		ObscuredPrefs.SetInt ("19", DataManager.Instance.masteryUnlockCount_HP);

		ObscuredPrefs.SetInt ("20", DataManager.Instance.skinPossessCountSum);
		ObscuredPrefs.SetInt ("21", DataManager.Instance.killChampionCount);
		ObscuredPrefs.SetInt ("22", DataManager.Instance.stats);

		ObscuredPrefs.SetInt ("23", DataManager.Instance.furthestStage);
		ObscuredPrefs.SetInt ("24", DataManager.Instance.furthestNexus);

		ObscuredPrefs.SetString ("25", DataManager.Instance.sumOfMinionKill.ToString ());
		ObscuredPrefs.SetString ("26", DataManager.Instance.sumOfChampionKill.ToString ());
		ObscuredPrefs.SetString ("27", DataManager.Instance.sumOfBaronKill.ToString ());
		ObscuredPrefs.SetInt ("28", DataManager.Instance.sumOfReborn);
		ObscuredPrefs.SetFloat ("29", DataManager.Instance.sumOfPlayTime);

		ObscuredPrefs.SetInt ("30", DataManager.Instance.currentWearSkinNum);

		ObscuredPrefs.SetString ("31", DataManager.Instance.currentHp.ToString());
		ObscuredPrefs.SetInt ("32", DataManager.Instance.currentMp);

		ObscuredPrefs.SetBool ("33", DataManager.Instance.sfxOn);
		ObscuredPrefs.SetBool ("34", DataManager.Instance.musicOn);

		ObscuredPrefs.SetBool ("35", DataManager.Instance.firstTutorial);
		ObscuredPrefs.SetBool ("36", DataManager.Instance.reviewPanel);
		ObscuredPrefs.SetBool ("37", DataManager.Instance.getOrbBySlime);
		ObscuredPrefs.SetBool ("38", DataManager.Instance.getOrbByFish);
		ObscuredPrefs.SetBool ("39", DataManager.Instance.getOrbByBlitz);

		ObscuredPrefs.SetBool ("40", DataManager.Instance.itemTutorialComplete);
		ObscuredPrefs.SetBool ("41", DataManager.Instance.statsTutorialComplete);
		ObscuredPrefs.SetBool ("42", DataManager.Instance.masteryTutorialComplete);
		ObscuredPrefs.SetBool ("43", DataManager.Instance.firstGetRubyTutorial);
		ObscuredPrefs.SetBool ("44", DataManager.Instance.rebornTutorialComplete);
		ObscuredPrefs.SetBool ("45", DataManager.Instance.firstGetRuneTutorial);
		ObscuredPrefs.SetBool ("46", DataManager.Instance.runeMenuTutorial);

		// Each loop writes one key per current entry. LoadData reads back using the array lengths
		// at load time, so a shorter array there leaves keys unread and a longer one reads keys
		// this code never wrote.
		for (int i = 0; i < DataManager.Instance.statsLevel.Length; i++) {
			ObscuredPrefs.SetInt (i + "statsLevel", DataManager.Instance.statsLevel [i]);
		}

		for (int i = 0; i < DataManager.Instance.itemPossess_AD.Length; i++) {
			ObscuredPrefs.SetInt (i + "itemPossess_AD", DataManager.Instance.itemPossess_AD [i]);
		}
		for (int i = 0; i < DataManager.Instance.itemPossess_AP.Length; i++) {
			ObscuredPrefs.SetInt (i + "itemPossess_AP", DataManager.Instance.itemPossess_AP [i]);
		}
		for (int i = 0; i < DataManager.Instance.itemPossess_HP.Length; i++) {
			ObscuredPrefs.SetInt (i + "itemPossess_HP", DataManager.Instance.itemPossess_HP [i]);
		}

		for (int i = 0; i < DataManager.Instance.masteryLevel_AD.Length; i++) {
			ObscuredPrefs.SetInt (i + "masteryLevel_AD", DataManager.Instance.masteryLevel_AD [i]);
		}
		for (int i = 0; i < DataManager.Instance.masteryLevel_AP.Length; i++) {
			ObscuredPrefs.SetInt (i + "masteryLevel_AP", DataManager.Instance.masteryLevel_AP [i]);
		}
		for (int i = 0; i < DataManager.Instance.masteryLevel_HP.Length; i++) {
			ObscuredPrefs.SetInt (i + "masteryLevel_HP", DataManager.Instance.masteryLevel_HP [i]);
		}

		for (int i = 0; i < DataManager.Instance.masteryUnlock_AD.Length; i++) {
			ObscuredPrefs.SetBool (i + "masteryUnlock_AD", DataManager.Instance.masteryUnlock_AD [i]);
		}
		for (int i = 0; i < DataManager.Instance.masteryUnlock_AP.Length; i++) {
			ObscuredPrefs.SetBool (i + "masteryUnlock_AP", DataManager.Instance.masteryUnlock_AP [i]);
		}
		for (int i = 0; i < DataManager.Instance.masteryUnlock_HP.Length; i++) {
			ObscuredPrefs.SetBool (i + "masteryUnlock_HP", DataManager.Instance.masteryUnlock_HP [i]);
		}

		for (int i = 0; i < DataManager.Instance.skinLevel.Length; i++) {
			ObscuredPrefs.SetInt (i + "skinLevel", DataManager.Instance.skinLevel [i]);
		}

		for (int i = 0; i < DataManager.Instance.runeLevel.Length; i++) {
			ObscuredPrefs.SetInt (i + "runeLevel", DataManager.Instance.runeLevel [i]);
		}

		for (int i = 0; i < DataManager.Instance.lanternLevel.Length; i++) {
			ObscuredPrefs.SetInt (i + "lanternLevel", DataManager.Instance.lanternLevel [i]);
		}

		// Keys 47 to 55 are written after the arrays here. In GetSaveString, though, 47 to 50 come
		// before the arrays and 51 to 55 after them, so key numbers are not positions in the
		// delimited string.
		ObscuredPrefs.SetString ("47", DataManager.Instance.currentLanternProducedAmount.ToString());
		ObscuredPrefs.SetBool ("48", DataManager.Instance.lanternTutorialComplete);

		ObscuredPrefs.SetBool ("49", DataManager.Instance.eventOrbPanel);

		ObscuredPrefs.SetBool ("50", DataManager.Instance.getOrbByCookie);

		ObscuredPrefs.SetInt ("51", DataManager.Instance.orbMapLevel);
		ObscuredPrefs.SetBool ("52", DataManager.Instance.mapTutorialComplete);

		// Saving the auto-save flag keeps the player's choice across restarts; LoadData restores
		// it in Awake, well before the timer coroutine first reads it.
		ObscuredPrefs.SetBool ("53", DataManager.Instance.isAutoSaveOFF);

		ObscuredPrefs.SetBool ("54", DataManager.Instance.ahriLitePanel);
		ObscuredPrefs.SetBool ("55", DataManager.Instance.getOrbByAhriLite);

		SaveDataByString ();
	}

	/// <summary>
	/// Key "0" (gold) serves as the marker for a per-key save: an empty value there sends the load
	/// straight to the delimited copy. An exception while reading also falls back to that copy.
	/// Fields assigned before the exception keep their per-key values unless LoadFromString
	/// overwrites them.
	/// </summary>
	public void LoadData() {
		try {
			if (ObscuredPrefs.GetString ("0") == string.Empty) {
				LoadDataByString ();
				return;
			} else {
				DataManager.Instance.currentGold = ObscuredPrefs.GetString ("0");
				DataManager.Instance.currentRuby = ObscuredPrefs.GetInt ("1");
				DataManager.Instance.currentOrb = ObscuredPrefs.GetInt ("2");
				DataManager.Instance.currentRune = ObscuredPrefs.GetInt ("3");
				DataManager.Instance.tempRubyByChampion = ObscuredPrefs.GetInt ("4");
				DataManager.Instance.currentStage = ObscuredPrefs.GetInt ("5");
				DataManager.Instance.currentNexusLevel = ObscuredPrefs.GetInt ("6");

				DataManager.Instance.AD_buffTime = ObscuredPrefs.GetFloat ("7");
				DataManager.Instance.AP_buffTime = ObscuredPrefs.GetFloat ("8");
				DataManager.Instance.defence_buffTime = ObscuredPrefs.GetFloat ("9");
				DataManager.Instance.critical_buffTime = ObscuredPrefs.GetFloat ("10");
				DataManager.Instance.soraka_buffTime = ObscuredPrefs.GetFloat ("11");

				DataManager.Instance.rewardCount = ObscuredPrefs.GetInt ("12");
				DataManager.Instance.goldBuffLevel = ObscuredPrefs.GetInt ("13");

				DataManager.Instance.goldBuffLeftTime = ObscuredPrefs.GetFloat ("14");
				DataManager.Instance.speedUpLeftTime = ObscuredPrefs.GetFloat ("15");

				DataManager.Instance.masteryLevel_main = ObscuredPrefs.GetInt ("16");
				DataManager.Instance.masteryUnlockCount_AD = ObscuredPrefs.GetInt ("17");
				DataManager.Instance.masteryUnlockCount_AP = ObscuredPrefs.GetInt ("18");
				DataManager.Instance.masteryUnlockCount_HP = ObscuredPrefs.GetInt ("19");

				DataManager.Instance.skinPossessCountSum = ObscuredPrefs.GetInt ("20");
				DataManager.Instance.killChampionCount = ObscuredPrefs.GetInt ("21");
				DataManager.Instance.stats = ObscuredPrefs.GetInt ("22");

				DataManager.Instance.furthestStage = ObscuredPrefs.GetInt ("23");
				DataManager.Instance.furthestNexus = ObscuredPrefs.GetInt ("24");

				DataManager.Instance.sumOfMinionKill = ObscuredPrefs.GetString ("25");
				DataManager.Instance.sumOfChampionKill = ObscuredPrefs.GetString ("26");
				DataManager.Instance.sumOfBaronKill = ObscuredPrefs.GetString ("27");
				DataManager.Instance.sumOfReborn = ObscuredPrefs.GetInt ("28");
				DataManager.Instance.sumOfPlayTime = ObscuredPrefs.GetFloat ("29");

				DataManager.Instance.currentWearSkinNum = ObscuredPrefs.GetInt ("30");

				DataManager.Instance.currentHp = ObscuredPrefs.GetString ("31");
				DataManager.Instance.currentMp = ObscuredPrefs.GetInt ("32");

				DataManager.Instance.sfxOn = ObscuredPrefs.GetBool ("33");
				DataManager.Instance.musicOn = ObscuredPrefs.GetBool ("34");

				DataManager.Instance.firstTutorial = ObscuredPrefs.GetBool ("35");
				DataManager.Instance.reviewPanel = ObscuredPrefs.GetBool ("36");
				DataManager.Instance.getOrbBySlime = ObscuredPrefs.GetBool ("37");
				DataManager.Instance.getOrbByFish = ObscuredPrefs.GetBool ("38");
				DataManager.Instance.getOrbByBlitz = ObscuredPrefs.GetBool ("39");

				DataManager.Instance.itemTutorialComplete = ObscuredPrefs.GetBool ("40");
				DataManager.Instance.statsTutorialComplete = ObscuredPrefs.GetBool ("41");
				DataManager.Instance.masteryTutorialComplete = ObscuredPrefs.GetBool ("42");
				DataManager.Instance.firstGetRubyTutorial = ObscuredPrefs.GetBool ("43");
				DataManager.Instance.rebornTutorialComplete = ObscuredPrefs.GetBool ("44");
				DataManager.Instance.firstGetRuneTutorial = ObscuredPrefs.GetBool ("45");
				DataManager.Instance.runeMenuTutorial = ObscuredPrefs.GetBool ("46");

				// Values are written into DataManager's existing arrays rather than replacing
				// them, so those arrays must already be allocated at their final sizes when this
				// runs.
				for (int i = 0; i < DataManager.Instance.statsLevel.Length; i++) {
					DataManager.Instance.statsLevel [i] = ObscuredPrefs.GetInt (i + "statsLevel");
				}

				for (int i = 0; i < DataManager.Instance.itemPossess_AD.Length; i++) {
					DataManager.Instance.itemPossess_AD [i] = ObscuredPrefs.GetInt (i + "itemPossess_AD");
				}
				for (int i = 0; i < DataManager.Instance.itemPossess_AP.Length; i++) {
					DataManager.Instance.itemPossess_AP [i] = ObscuredPrefs.GetInt (i + "itemPossess_AP");
				}
				for (int i = 0; i < DataManager.Instance.itemPossess_HP.Length; i++) {
					DataManager.Instance.itemPossess_HP [i] = ObscuredPrefs.GetInt (i + "itemPossess_HP");
				}

				for (int i = 0; i < DataManager.Instance.masteryLevel_AD.Length; i++) {
					DataManager.Instance.masteryLevel_AD [i] = ObscuredPrefs.GetInt (i + "masteryLevel_AD");
				}
				for (int i = 0; i < DataManager.Instance.masteryLevel_AP.Length; i++) {
					DataManager.Instance.masteryLevel_AP [i] = ObscuredPrefs.GetInt (i + "masteryLevel_AP");
				}
				for (int i = 0; i < DataManager.Instance.masteryLevel_HP.Length; i++) {
					DataManager.Instance.masteryLevel_HP [i] = ObscuredPrefs.GetInt (i + "masteryLevel_HP");
				}

				for (int i = 0; i < DataManager.Instance.masteryUnlock_AD.Length; i++) {
					DataManager.Instance.masteryUnlock_AD [i] = ObscuredPrefs.GetBool (i + "masteryUnlock_AD");
				}
				for (int i = 0; i < DataManager.Instance.masteryUnlock_AP.Length; i++) {
					DataManager.Instance.masteryUnlock_AP [i] = ObscuredPrefs.GetBool (i + "masteryUnlock_AP");
				}
				for (int i = 0; i < DataManager.Instance.masteryUnlock_HP.Length; i++) {
					DataManager.Instance.masteryUnlock_HP [i] = ObscuredPrefs.GetBool (i + "masteryUnlock_HP");
				}

				for (int i = 0; i < DataManager.Instance.skinLevel.Length; i++) {
					DataManager.Instance.skinLevel [i] = ObscuredPrefs.GetInt (i + "skinLevel");
				}

				for (int i = 0; i < DataManager.Instance.runeLevel.Length; i++) {
					DataManager.Instance.runeLevel [i] = ObscuredPrefs.GetInt (i + "runeLevel");
				}

				for (int i = 0; i < DataManager.Instance.lanternLevel.Length; i++) {
					DataManager.Instance.lanternLevel [i] = ObscuredPrefs.GetInt (i + "lanternLevel");
				}

				DataManager.Instance.currentLanternProducedAmount = ObscuredPrefs.GetString ("47");
				DataManager.Instance.lanternTutorialComplete = ObscuredPrefs.GetBool ("48");

				DataManager.Instance.eventOrbPanel = ObscuredPrefs.GetBool ("49");

				DataManager.Instance.getOrbByCookie = ObscuredPrefs.GetBool ("50");

				DataManager.Instance.orbMapLevel = ObscuredPrefs.GetInt ("51");
				DataManager.Instance.mapTutorialComplete = ObscuredPrefs.GetBool ("52");

				DataManager.Instance.isAutoSaveOFF = ObscuredPrefs.GetBool ("53");

				DataManager.Instance.ahriLitePanel = ObscuredPrefs.GetBool ("54");
				DataManager.Instance.getOrbByAhriLite = ObscuredPrefs.GetBool ("55");
			}
		}catch(System.Exception e) {
			// Only the message is logged here; errorOccur is set only if the delimited copy also
			// fails inside LoadFromString.
			Debug.Log (e.Message);
			LoadDataByString ();
		}
	}

	/// <summary>
	/// Reads a string built by GetSaveString by fixed positions after splitting on '%'. The
	/// trailing '%' yields an empty last element that is never read. A parse failure, a missing
	/// position or an unallocated array throws into the catch, and fields assigned before the
	/// failing one keep their new values.
	/// </summary>
	public void LoadFromString(string savedData) {
		if (savedData == string.Empty) {
			errorOccur = true;
			Debug.Log ("load error");
			return;
		}

		try{
			// A '%' inside any string field, such as gold, would shift every later position by
			// one. Numbers and bools are formatted and parsed with the current culture, so a float
			// saved under one decimal separator may fail to parse under another.
			string[] data = savedData.Split('%');

			DataManager.Instance.currentGold = data[0];
			DataManager.Instance.currentRuby = int.Parse(data[1]);
			DataManager.Instance.currentOrb = int.Parse(data[2]);
			DataManager.Instance.currentRune = int.Parse(data[3]);
			DataManager.Instance.tempRubyByChampion = int.Parse(data[4]);
			DataManager.Instance.currentStage = int.Parse(data[5]);
			DataManager.Instance.currentNexusLevel = int.Parse(data[6]);

			DataManager.Instance.AD_buffTime = float.Parse (data[7]);
			DataManager.Instance.AP_buffTime = float.Parse (data[8]);
			DataManager.Instance.defence_buffTime = float.Parse (data[9]);
			DataManager.Instance.critical_buffTime = float.Parse (data[10]);
			DataManager.Instance.soraka_buffTime = float.Parse (data[11]);

			DataManager.Instance.rewardCount = int.Parse (data[12]);
			DataManager.Instance.goldBuffLevel = int.Parse (data[13]);

			DataManager.Instance.goldBuffLeftTime = float.Parse (data[14]);
			DataManager.Instance.speedUpLeftTime = float.Parse (data[15]);

			DataManager.Instance.masteryLevel_main = int.Parse (data[16]);
			DataManager.Instance.masteryUnlockCount_AD = int.Parse (data[17]);
			DataManager.Instance.masteryUnlockCount_AP = int.Parse (data[18]);
			DataManager.Instance.masteryUnlockCount_HP = int.Parse (data[19]);

			DataManager.Instance.skinPossessCountSum = int.Parse(data[20]);
			DataManager.Instance.killChampionCount = int.Parse(data[21]);
			DataManager.Instance.stats = int.Parse(data[22]);

			DataManager.Instance.furthestStage = int.Parse(data[23]);
			DataManager.Instance.furthestNexus = int.Parse(data[24]);

			DataManager.Instance.sumOfMinionKill = data[25];
			DataManager.Instance.sumOfChampionKill = data[26];
			DataManager.Instance.sumOfBaronKill = data[27];
			DataManager.Instance.sumOfReborn = int.Parse (data[28]);
			DataManager.Instance.sumOfPlayTime = float.Parse (data[29]);

			DataManager.Instance.currentWearSkinNum = int.Parse (data[30]);

			DataManager.Instance.currentHp = data[31];
			DataManager.Instance.currentMp = int.Parse (data[32]);

			DataManager.Instance.sfxOn = bool.Parse(data[33]);
			DataManager.Instance.musicOn = bool.Parse(data[34]);

			DataManager.Instance.firstTutorial = bool.Parse (data [35]);
			DataManager.Instance.reviewPanel = bool.Parse (data [36]);
			DataManager.Instance.getOrbBySlime = bool.Parse (data [37]);
			DataManager.Instance.getOrbByFish = bool.Parse (data [38]);
			DataManager.Instance.getOrbByBlitz = bool.Parse (data [39]);

			DataManager.Instance.itemTutorialComplete = bool.Parse (data [40]);
			DataManager.Instance.statsTutorialComplete = bool.Parse (data [41]);
			DataManager.Instance.masteryTutorialComplete = bool.Parse (data [42]);
			DataManager.Instance.firstGetRubyTutorial = bool.Parse (data [43]);
			DataManager.Instance.rebornTutorialComplete = bool.Parse (data [44]);
			DataManager.Instance.firstGetRuneTutorial = bool.Parse (data [45]);
			DataManager.Instance.runeMenuTutorial = bool.Parse (data [46]);


			DataManager.Instance.currentLanternProducedAmount = data [47];
			DataManager.Instance.lanternTutorialComplete = bool.Parse (data [48]);

			DataManager.Instance.eventOrbPanel = bool.Parse (data [49]);

			DataManager.Instance.getOrbByCookie = bool.Parse (data [50]);

			// Array offsets are fixed. They assume statsLevel has 7 entries (51–57), each
			// itemPossess array 10 (58–87), each masteryLevel and masteryUnlock array 9 (88–141),
			// skinLevel 30 (142–171), runeLevel 9 (172–180) and lanternLevel 10 (181–190).
			// GetSaveString writes arrays back to back at their real lengths, so any other length
			// misaligns every later block.
			for (int i = 0; i < DataManager.Instance.statsLevel.Length; i++) {
				DataManager.Instance.statsLevel [i] = int.Parse (data [i + 51]);
			}

			for (int i = 0; i < DataManager.Instance.itemPossess_AD.Length; i++) {
				DataManager.Instance.itemPossess_AD [i] = int.Parse (data [i + 58]);
			}

			for (int i = 0; i < DataManager.Instance.itemPossess_AP.Length; i++) {
				DataManager.Instance.itemPossess_AP [i] = int.Parse (data [i + 68]);
			}
			for (int i = 0; i < DataManager.Instance.itemPossess_HP.Length; i++) {
				DataManager.Instance.itemPossess_HP [i] = int.Parse (data [i + 78]);
			}

			for (int i = 0; i < DataManager.Instance.masteryLevel_AD.Length; i++) {
				DataManager.Instance.masteryLevel_AD [i] = int.Parse (data [i + 88]);
			}
			for (int i = 0; i < DataManager.Instance.masteryLevel_AP.Length; i++) {
				DataManager.Instance.masteryLevel_AP [i] = int.Parse (data [i + 97]);
			}
			for (int i = 0; i < DataManager.Instance.masteryLevel_HP.Length; i++) {
				DataManager.Instance.masteryLevel_HP [i] = int.Parse (data [i + 106]);
			}

			for (int i = 0; i < DataManager.Instance.masteryUnlock_AD.Length; i++) {
				DataManager.Instance.masteryUnlock_AD [i] = bool.Parse (data [i + 115]);
			}
			for (int i = 0; i < DataManager.Instance.masteryUnlock_AP.Length; i++) {
				DataManager.Instance.masteryUnlock_AP [i] = bool.Parse (data [i + 124]);
			}
			for (int i = 0; i < DataManager.Instance.masteryUnlock_HP.Length; i++) {
				DataManager.Instance.masteryUnlock_HP [i] = bool.Parse (data [i + 133]);
			}

			for (int i = 0; i < DataManager.Instance.skinLevel.Length; i++) {
				DataManager.Instance.skinLevel [i] = int.Parse (data [i + 142]);
			}

			for (int i = 0; i < DataManager.Instance.runeLevel.Length; i++) {
				DataManager.Instance.runeLevel [i] = int.Parse (data [i + 172]);
			}

			for (int i = 0; i < DataManager.Instance.lanternLevel.Length; i++) {
				DataManager.Instance.lanternLevel [i] = int.Parse (data [i + 181]);
			}

			// Position 191 is the first slot after lanternLevel's ten entries; these last five
			// fields follow the arrays in GetSaveString as well.
			DataManager.Instance.orbMapLevel = int.Parse (data [191]);
			DataManager.Instance.mapTutorialComplete = bool.Parse (data [192]);

			DataManager.Instance.isAutoSaveOFF = bool.Parse (data [193]);

			DataManager.Instance.ahriLitePanel = bool.Parse (data [194]);
			DataManager.Instance.getOrbByAhriLite = bool.Parse (data [195]);
		}catch(System.Exception e) {
			// The exception is not rethrown; callers learn of the failure only through errorOccur.
			Debug.Log (e.Message);
			Debug.Log ("load error111");
			errorOccur = true;
		}

	}

	/// <summary>
	/// Appends each value followed by '%' in exactly the order LoadFromString reads positions, so
	/// the two must change together. Every value, the last included, ends with '%'. Example: gold
	/// "1500", ruby 20 and orb 3 start the string as "1500%20%3%".
	/// </summary>
	public string GetSaveString() {
		string result = string.Empty;

		result += DataManager.Instance.currentGold.ToString() + '%';
		result += DataManager.Instance.currentRuby.ToString () + '%';
		result += DataManager.Instance.currentOrb.ToString () + '%';
		result += DataManager.Instance.currentRune.ToString () + '%';
		result += DataManager.Instance.tempRubyByChampion.ToString () + '%';
		result += DataManager.Instance.currentStage.ToString () + '%';
		result += DataManager.Instance.currentNexusLevel.ToString () + '%';
		result += DataManager.Instance.AD_buffTime.ToString () + '%';
		result += DataManager.Instance.AP_buffTime.ToString () + '%';
		result += DataManager.Instance.defence_buffTime.ToString () + '%';
		result += DataManager.Instance.critical_buffTime.ToString () + '%';
		result += DataManager.Instance.soraka_buffTime.ToString () + '%';
		result += DataManager.Instance.rewardCount.ToString () + '%';
		result += DataManager.Instance.goldBuffLevel.ToString () + '%';
		result += DataManager.Instance.goldBuffLeftTime.ToString () + '%';
		result += DataManager.Instance.speedUpLeftTime.ToString () + '%';

		result += DataManager.Instance.masteryLevel_main.ToString () + '%';
		result += DataManager.Instance.masteryUnlockCount_AD.ToString () + '%';
		result += DataManager.Instance.masteryUnlockCount_AP.ToString () + '%';
		result += DataManager.Instance.masteryUnlockCount_HP.ToString () + '%';

		result += DataManager.Instance.skinPossessCountSum.ToString () + '%';
		result += DataManager.Instance.killChampionCount.ToString () + '%';
		result += DataManager.Instance.stats.ToString () + '%';

		result += DataManager.Instance.furthestStage.ToString () + '%';
		result += DataManager.Instance.furthestNexus.ToString () + '%';

		result += DataManager.Instance.sumOfMinionKill.ToString () + '%';
		result += DataManager.Instance.sumOfChampionKill.ToString () + '%';
		result += DataManager.Instance.sumOfBaronKill.ToString () + '%';

		result += DataManager.Instance.sumOfReborn.ToString () + '%';
		result += DataManager.Instance.sumOfPlayTime.ToString () + '%';

		result += DataManager.Instance.currentWearSkinNum.ToString () + '%';

		result += DataManager.Instance.currentHp.ToString() + '%';
		result += DataManager.Instance.currentMp.ToString () + '%';

		result += DataManager.Instance.sfxOn.ToString () + '%';
		result += DataManager.Instance.musicOn.ToString () + '%';

		result += DataManager.Instance.firstTutorial.ToString() + '%';
		result += DataManager.Instance.reviewPanel.ToString() + '%';
		result += DataManager.Instance.getOrbBySlime.ToString() + '%';
		result += DataManager.Instance.getOrbByFish.ToString() + '%';
		result += DataManager.Instance.getOrbByBlitz.ToString() + '%';

		result += DataManager.Instance.itemTutorialComplete.ToString() + '%';
		result += DataManager.Instance.statsTutorialComplete.ToString() + '%';
		result += DataManager.Instance.masteryTutorialComplete.ToString() + '%';
		result += DataManager.Instance.firstGetRubyTutorial.ToString () + '%';
		result += DataManager.Instance.rebornTutorialComplete.ToString() + '%';
		result += DataManager.Instance.firstGetRuneTutorial.ToString() + '%';
		result += DataManager.Instance.runeMenuTutorial.ToString() + '%';

		result += DataManager.Instance.currentLanternProducedAmount.ToString() + '%';
		result += DataManager.Instance.lanternTutorialComplete.ToString() + '%';

		result += DataManager.Instance.eventOrbPanel.ToString() + '%';

		result += DataManager.Instance.getOrbByCookie.ToString() + '%';

		// No array length is written, so the reader must already know each length to find where
		// the next block starts.
		for (int i = 0; i < DataManager.Instance.statsLevel.Length; i++) {
			result += DataManager.Instance.statsLevel [i].ToString () + '%';
		}

		for (int i = 0; i < DataManager.Instance.itemPossess_AD.Length; i++) {
			result += DataManager.Instance.itemPossess_AD [i].ToString () + '%';
		}

		for (int i = 0; i < DataManager.Instance.itemPossess_AP.Length; i++) {
			result += DataManager.Instance.itemPossess_AP [i].ToString () + '%';
		}
		for (int i = 0; i < DataManager.Instance.itemPossess_HP.Length; i++) {
			result += DataManager.Instance.itemPossess_HP [i].ToString () + '%';
		}

		for (int i = 0; i < DataManager.Instance.masteryLevel_AD.Length; i++) {
			result += DataManager.Instance.masteryLevel_AD [i].ToString () + '%';
		}
		for (int i = 0; i < DataManager.Instance.masteryLevel_AP.Length; i++) {
			result += DataManager.Instance.masteryLevel_AP [i].ToString () + '%';
		}
		for (int i = 0; i < DataManager.Instance.masteryLevel_HP.Length; i++) {
			result += DataManager.Instance.masteryLevel_HP [i].ToString () + '%';
		}

		for (int i = 0; i < DataManager.Instance.masteryUnlock_AD.Length; i++) {
			result += DataManager.Instance.masteryUnlock_AD [i].ToString () + '%';
		}
		for (int i = 0; i < DataManager.Instance.masteryUnlock_AP.Length; i++) {
			result += DataManager.Instance.masteryUnlock_AP [i].ToString () + '%';
		}
		for (int i = 0; i < DataManager.Instance.masteryUnlock_HP.Length; i++) {
			result += DataManager.Instance.masteryUnlock_HP [i].ToString () + '%';
		}

		for (int i = 0; i < DataManager.Instance.skinLevel.Length; i++) {
			result += DataManager.Instance.skinLevel [i].ToString () + '%';
		}

		for (int i = 0; i < DataManager.Instance.runeLevel.Length; i++) {
			result += DataManager.Instance.runeLevel [i].ToString () + '%';
		}

		for (int i = 0; i < DataManager.Instance.lanternLevel.Length; i++) {
			result += DataManager.Instance.lanternLevel [i].ToString () + '%';
		}

		// These five come after all the arrays and land at positions 191 to 195 when the array
		// lengths match the offsets LoadFromString assumes.
		result += DataManager.Instance.orbMapLevel.ToString () + '%';
		result += DataManager.Instance.mapTutorialComplete.ToString () + '%';
		result += DataManager.Instance.isAutoSaveOFF.ToString () + '%';

		result += DataManager.Instance.ahriLitePanel.ToString () + '%';
		result += DataManager.Instance.getOrbByAhriLite.ToString () + '%';

		return result;
	}
}
