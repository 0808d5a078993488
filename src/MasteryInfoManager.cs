/*
 * Runs the mastery screen: rubies are spent to unlock a random mastery in one of three categories
 * (AD, AP, HP) or to upgrade one already unlocked, and each change is added to running totals,
 * mostly static fields on GameManager. Progress (unlock flags, unlock counts, levels, rubies,
 * runes) lives on DataManager.Instance, while per-mastery tuning sits in the masteryPro_* arrays
 * and the matching UI rows in masteryList_*, all indexed 0-8 in step. At startup Start derives
 * each mastery's current values from its saved level, adds them for every unlocked entry, and
 * fills the texts. After that, purchases and upgrades add only the step just bought rather than
 * rebuilding the totals. Both kinds of price come from one sequence, fed by the overall purchase
 * count for new masteries and by the row's own level for upgrades.
 */
using UnityEngine;
using UnityEngine.UI;

public class MasteryInfoManager : MonoBehaviour {

	/// <summary>
	/// Both managers are found by object name in Awake and are used after each change to refresh
	/// the stat labels, item labels and HP bar.
	/// </summary>
	private GameManager gameManager;
	private ItemInfoManager itemManager;
	public float masteryPriceRatio = 0.75f;
	public Text selectNewMasteryText;
	/// <summary>
	/// Summary labels for the three multipliers and the gold bonus, rewritten as whole percentages
	/// by Mastery_ShowTextTopAbility.
	/// </summary>
	public Text mastery_AD;
	public Text mastery_AP;
	public Text mastery_HP;
	public Text mastery_GoldPoint;
	private string specialAbilityName;
	/// <summary>
	/// Per-mastery tuning edited in the inspector. The two Current fields are derived and are
	/// overwritten by CalculateMasteryAbility from the stored level.
	/// </summary>
	[System.Serializable]
	public class MasteryProperty {		//특성 정보에 대한 클래스
		public string korName;
		public string engName;
		/// <summary>
		/// The full value is added when the mastery is unlocked, and half of it for each upgrade
		/// level, matching the 0.5 factor in CalculateMasteryAbility.
		/// </summary>
		public float masteryBasicAbility;
		/// <summary>
		/// Added in full at unlock and again at each upgrade. For some rows it is a count (runes,
		/// stages) and is truncated to int when applied.
		/// </summary>
		public float masterySpecialAbility;
		/// <summary>
		/// Counts levels including the first. Stored levels run from 0 to maxLevel - 1, and both
		/// the Upgrade methods and SetMasteryText stop at maxLevel - 1.
		/// </summary>
		public int maxLevel;
		
		/// <summary>
		/// Read by InitPossessMastery at startup and by the detail texts, so they must be
		/// recalculated after any level change before either uses them.
		/// </summary>
		public float masteryCurrentBasicAbility;
		public float masteryCurrentSpecialAbility;
	}
	/// <summary>
	/// Each index lines up with the same index in DataManager's unlock and level arrays for that
	/// category, and it also selects the special effect in the switch statements below.
	/// ChooseRandomMastery only draws 0-8, so nine entries per category are assumed.
	/// </summary>
	public MasteryProperty[] masteryPro_AD = new MasteryProperty[9];
	public MasteryProperty[] masteryPro_AP = new MasteryProperty[9];
	public MasteryProperty[] masteryPro_HP = new MasteryProperty[9];

	/// <summary>
	/// New-mastery purchase buttons, one per category. SetNewMasteryOrder shows two of them while
	/// every category still has locked entries, and fewer once categories fill up.
	/// </summary>
	public GameObject newMastery_AD;
	public GameObject newMastery_AP;
	public GameObject newMastery_HP;
	public Text newMasteryPriceText;
	public Text costText;
	public Text adButtonText;
	public Text apButtonText;
	public Text hpButtonText;

	/// <summary>
	/// UI references for one mastery row. Rows whose masteryLevelText is null are skipped by
	/// SetMasteryText, and masteryGB is only activated when it is non-null.
	/// </summary>
	[System.Serializable]
	public class MasteryList {
		public GameObject masteryGB;
		public Text masteryLevelText;
		public Text titleText;
		public Text increaseBasicPointText;
		public Text increaseSpecialPointText;
		public Text purchasePriceText;
		public Text buyButtonText;
	}
	[Header("Mastery Connection")]
	public MasteryList[] masteryList_AD = new MasteryList[9];
	public MasteryList[] masteryList_AP = new MasteryList[9];
	public MasteryList[] masteryList_HP = new MasteryList[9];

	/// <summary>
	/// The lookups need objects named exactly "GameManager" and "ItemInfoManager". If either is
	/// missing, Find returns null and the GetComponent call throws. Doing this in Awake means the
	/// references exist before Start and before any button callback.
	/// </summary>
	void Awake () {
		gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		itemManager = GameObject.Find ("ItemInfoManager").GetComponent<ItemInfoManager>();
	}

	/// <summary>
	/// The order matters. Current values must be computed before InitPossessMastery adds them to
	/// GameManager's static totals and before SetMasteryText prints them. The button order and
	/// price must also be set from masteryLevel_main before the player can press anything.
	/// </summary>
	void Start () {
		Mastery_ShowTextTopAbility ();

		//능력치(값) 계산
		CalculateMasteryAbility (0);
		CalculateMasteryAbility (1);
		CalculateMasteryAbility (2);

		//신규 특성 구매 버튼 순서 설정
		SetNewMasteryOrder ();

		//currentMasteryPrice에 특성 가격 설정
		SetNewMasteryPrice ();

		//소지한 특성 효과 적용
		InitPossessMastery ();

		//자신이 소유하고 있는 특성 텍스트 설정
		SetMasteryText (0);
		SetMasteryText (1);
		SetMasteryText (2);

		//설정한 언어대로 텍스트 세팅
		SetSelectMasteryText ();

		//특성 강화 버튼 텍스트 언어 변경
		SetMasteryButtonLanguage ();
	}

	/// <summary>
	/// languageNum 1 selects Korean, and any other value falls back to English. Every row gets its
	/// label, locked rows included, and each array is walked by its own length.
	/// </summary>
	void SetMasteryButtonLanguage () {
		if (SaveAndLoad.languageNum == 1) {			//한글	
			
			for (int i = 0; i < masteryList_AD.Length; i++) {
				masteryList_AD[i].buyButtonText.text = "능력치 강화";
			}
			for (int i = 0; i < masteryList_AP.Length; i++) {
				masteryList_AP[i].buyButtonText.text = "능력치 강화";
			}
			for (int i = 0; i < masteryList_HP.Length; i++) {
				masteryList_HP[i].buyButtonText.text = "능력치 강화";
			}
		}
		else {												//영어
			for (int i = 0; i < masteryList_AD.Length; i++) {
				masteryList_AD[i].buyButtonText.text = "Upgrade";
			}
			for (int i = 0; i < masteryList_AP.Length; i++) {
				masteryList_AP[i].buyButtonText.text = "Upgrade";
			}
			for (int i = 0; i < masteryList_HP.Length; i++) {
				masteryList_HP[i].buyButtonText.text = "Upgrade";
			}
		}
	}

	/// <summary>
	/// Sets the category captions and each row title, wrapping the name in a rich-text color tag
	/// that is fixed per category. Titles read masteryPro_* at the masteryList_* index, so the
	/// property array must be at least as long as the list array or the lookup throws.
	/// </summary>
	void SetSelectMasteryText () {
		if (SaveAndLoad.languageNum == 1) {			//한글	
			adButtonText.text = "흉포";
			apButtonText.text = "책략";
			hpButtonText.text = "결의";
			selectNewMasteryText.text = "새로운 특성을 선택!";
			costText.text = "구매 비용";
			for (int i = 0; i < masteryList_AD.Length; i++) {
				masteryList_AD[i].titleText.text = "<color=#F14545FF>"+ masteryPro_AD[i].korName +"</color>";
			}
			for (int i = 0; i < masteryList_AP.Length; i++) {
				masteryList_AP[i].titleText.text = "<color=#4D7CF3FF>"+ masteryPro_AP[i].korName +"</color>";
			}
			for (int i = 0; i < masteryList_HP.Length; i++) {
				masteryList_HP[i].titleText.text = "<color=#39DF31FF>"+ masteryPro_HP[i].korName +"</color>";
			}
		}
		else {												//영어
			adButtonText.text = "Ferocity";
			apButtonText.text = "Cunning";
			hpButtonText.text = "Resolve";
			selectNewMasteryText.text = "Select new mastery!";
			costText.text = "Cost";
			for (int i = 0; i < masteryList_AD.Length; i++) {
				masteryList_AD[i].titleText.text = "<color=#F14545FF>"+ masteryPro_AD[i].engName +"</color>";
			}
			for (int i = 0; i < masteryList_AP.Length; i++) {
				masteryList_AP[i].titleText.text = "<color=#4D7CF3FF>"+ masteryPro_AP[i].engName +"</color>";
			}
			for (int i = 0; i < masteryList_HP.Length; i++) {
				masteryList_HP[i].titleText.text = "<color=#39DF31FF>"+ masteryPro_HP[i].engName +"</color>";
			}
		}
	}

	/// <summary>
	/// Button handler where num picks the category (0 AD, 1 AP, 2 HP). One purchase unlocks one
	/// random locked entry of that category. masteryLevel_main counts purchases across all
	/// categories and drives both the next price and which buttons SetNewMasteryOrder shows.
	/// </summary>
	public void BuyNewMastery (int num) {		//신규 특성 구매
		// Purchases stop once the count reaches the total number of level slots across the three
		// categories (27 with nine per category). Nothing happens in that case, not even the error
		// sound.
		if (DataManager.Instance.masteryLevel_main >= DataManager.Instance.masteryLevel_AD.Length + DataManager.Instance.masteryLevel_AP.Length + DataManager.Instance.masteryLevel_HP.Length) {
			return;
		}

		// The price is the sequence value at the current purchase count. The first purchase costs
		// 3, the second 6, the third 10 and the fourth 18.
		if (DataManager.Instance.currentRuby >= SetRubyPrice(DataManager.Instance.masteryLevel_main)) {
			DataManager.Instance.currentRuby -= SetRubyPrice(DataManager.Instance.masteryLevel_main);

			//구매 사운드 재생
			SoundManager.Instance.BuySound();

			// This is incremented before the category branch, so SetNewMasteryOrder and
			// SetNewMasteryPrice below already see the next purchase number. A num outside 0-2
			// still spends rubies and counts here but unlocks nothing.
			DataManager.Instance.masteryLevel_main++;

			if (num == 0) {
				int newMastery = ChooseRandomMastery(num);
				// The flag must be set before AddMastery_Special_AD_Stats runs, because that
				// method applies an effect only to unlocked entries.
				DataManager.Instance.masteryUnlock_AD[newMastery] = true;
				DataManager.Instance.masteryUnlockCount_AD++;

				if (masteryList_AD[newMastery].masteryGB != null) {
					masteryList_AD[newMastery].masteryGB.SetActive(true);
				}

				// A new entry is at stored level 0, where CalculateMasteryAbility's basic result
				// equals masteryBasicAbility, so the full value is added. The special part is
				// added with init false, which is one base step.
				GameManager.multipleAD += masteryPro_AD[newMastery].masteryBasicAbility;
				AddMastery_Special_AD_Stats (newMastery, false);				
			}
			else if (num == 1) {
				int newMastery = ChooseRandomMastery(num);
				DataManager.Instance.masteryUnlock_AP[newMastery] = true;
				DataManager.Instance.masteryUnlockCount_AP++;

				if (masteryList_AP[newMastery].masteryGB != null) {
					masteryList_AP[newMastery].masteryGB.SetActive(true);
				}

				GameManager.multipleAP += masteryPro_AP[newMastery].masteryBasicAbility;
				AddMastery_Special_AP_Stats (newMastery, false);
			}
			else if (num == 2) {
				int newMastery = ChooseRandomMastery(num);
				DataManager.Instance.masteryUnlock_HP[newMastery] = true;
				DataManager.Instance.masteryUnlockCount_HP++;

				if (masteryList_HP[newMastery].masteryGB != null) {
					masteryList_HP[newMastery].masteryGB.SetActive(true);
				}

				GameManager.multipleHP += masteryPro_HP[newMastery].masteryBasicAbility;
				AddMastery_Special_HP_Stats (newMastery, false);
			}
			
			// Refresh the buttons and the price for the new purchase count, then the stat labels
			// and the detail rows of the category just bought.
			SetNewMasteryOrder ();

			SetNewMasteryPrice();

			gameManager.SetText ();

			SetMasteryText(num);	

			Mastery_ShowTextTopAbility ();	//특성 텍스트 UI 갱신

			// After the last slot is filled, the price label is cleared, overwriting the number
			// SetNewMasteryPrice just wrote.
			if (DataManager.Instance.masteryLevel_main >= DataManager.Instance.masteryLevel_AD.Length + DataManager.Instance.masteryLevel_AP.Length + DataManager.Instance.masteryLevel_HP.Length) {
				newMasteryPriceText.text = string.Empty;
			}
		}
		else {
			//에러 사운드 재생
			SoundManager.Instance.ErrorSound();
		}
	}

	/// <summary>
	/// Button handler for one AD row, where num is the row index. Both the ruby check and the level
	/// cap must pass, otherwise only the error sound plays. The price uses the row's own stored
	/// level, so a row at level 2 costs 10 and its next step costs 18.
	/// </summary>
	public void Upgrade_AD_Mastery (int num) {
		if (DataManager.Instance.currentRuby >= SetRubyPrice(DataManager.Instance.masteryLevel_AD[num]) && DataManager.Instance.masteryLevel_AD[num] < masteryPro_AD[num].maxLevel - 1) {
			//구매 사운드 재생
			SoundManager.Instance.BuySound();

			// The price is read before the level is incremented, so the charge matches the level
			// that the check above approved.
			DataManager.Instance.currentRuby -= SetRubyPrice(DataManager.Instance.masteryLevel_AD[num]);
			DataManager.Instance.masteryLevel_AD[num]++;
			
			// Half the basic value per upgrade matches the 0.5-per-level factor in
			// CalculateMasteryAbility. With basic 0.2, unlocking adds 0.2, each upgrade adds 0.1,
			// and level 2 totals 0.4, the same as 0.2 × (0.5 × 2 + 1).
			GameManager.multipleAD += masteryPro_AD[num].masteryBasicAbility * 0.5f;		//기본 스탯 적용
			// With init false one base special step is added, matching the (level + 1) factor used
			// at startup. For the free-rune row it grants runes again on every upgrade.
			AddMastery_Special_AD_Stats (num, false);											//특수효과 스탯 적용			

			// Recalculates every AD row from the stored levels so the detail text shows the new
			// level. GameManager's totals are not rebuilt here; they were only incremented above.
			CalculateMasteryAbility (0);			//스탯 재계산
			SetMasteryText (0);						//특성 텍스트 UI 갱신
			Mastery_ShowTextTopAbility ();			//버프 텍스트 UI 갱신
			gameManager.SetText ();					//스탯 텍스트 UI 갱신

		}
		else {
			//에러 사운드 재생
			SoundManager.Instance.ErrorSound();
		}
	}

	/// <summary>
	/// Same flow as Upgrade_AD_Mastery for the AP category, with index 1 used for recalculation and
	/// text.
	/// </summary>
	public void Upgrade_AP_Mastery (int num) {
		if (DataManager.Instance.currentRuby >= SetRubyPrice(DataManager.Instance.masteryLevel_AP[num]) && DataManager.Instance.masteryLevel_AP[num] < masteryPro_AP[num].maxLevel - 1) {
			//구매 사운드 재생
			SoundManager.Instance.BuySound();

			DataManager.Instance.currentRuby -= SetRubyPrice(DataManager.Instance.masteryLevel_AP[num]);
			DataManager.Instance.masteryLevel_AP[num]++;
			
			GameManager.multipleAP += masteryPro_AP[num].masteryBasicAbility * 0.5f;
			AddMastery_Special_AP_Stats (num, false);

			CalculateMasteryAbility (1);		//스탯 재계산
			SetMasteryText (1);					//특성 텍스트 UI 갱신
			Mastery_ShowTextTopAbility ();		//버프 텍스트 UI 갱신
			gameManager.SetText ();				//스탯 텍스트 UI 갱신

		}
		else {
			//에러 사운드 재생
			SoundManager.Instance.ErrorSound();
		}
	}

	/// <summary>
	/// Same flow as Upgrade_AD_Mastery for the HP category, with index 2 used for recalculation and
	/// text.
	/// </summary>
	public void Upgrade_HP_Mastery (int num) {
		if (DataManager.Instance.currentRuby >= SetRubyPrice(DataManager.Instance.masteryLevel_HP[num]) && DataManager.Instance.masteryLevel_HP[num] < masteryPro_HP[num].maxLevel - 1) {
			//구매 사운드 재생
			SoundManager.Instance.BuySound();

			DataManager.Instance.currentRuby -= SetRubyPrice(DataManager.Instance.masteryLevel_HP[num]);
			DataManager.Instance.masteryLevel_HP[num]++;
			
			GameManager.multipleHP += masteryPro_HP[num].masteryBasicAbility * 0.5f;
			AddMastery_Special_HP_Stats (num, false);

			CalculateMasteryAbility (2);		//스탯 재계산
			SetMasteryText (2);					//특성 텍스트 UI 갱신
			Mastery_ShowTextTopAbility ();		//버프 텍스트 UI 갱신
			gameManager.SetText ();				//스탯 텍스트 UI 갱신

		}
		else {
			//에러 사운드 재생
			SoundManager.Instance.ErrorSound();
		}
	}

	/// <summary>
	/// Refreshes the item labels and the HP bar, then prints GameManager's static multipliers as
	/// whole percentages. For example, 1.35 becomes "135%" and 0.1234 becomes "12%".
	/// </summary>
	public void Mastery_ShowTextTopAbility () {
		itemManager.ShowTextItemTopAbility ();
		gameManager.ResetHPBar ();

		//특성 능력치 표기
		mastery_AD.text = (GameManager.multipleAD * 100f).ToString("0") + "%";
		mastery_AP.text = (GameManager.multipleAP * 100f).ToString("0") + "%";
		mastery_HP.text = (GameManager.multipleHP * 100f).ToString("0") + "%";
		mastery_GoldPoint.text = (GameManager.achieveGoldIncrease * 100f).ToString("0") + "%";
	}

	/// <summary>
	/// Rebuilds the mastery share of GameManager's static totals from the saved unlocks. It adds
	/// accumulated current values (init true), so CalculateMasteryAbility must have run first.
	/// Every step uses +=, so running it a second time would count each mastery twice. Free-rune
	/// rows add nothing here, so loading does not grant their runes again.
	/// </summary>
	void InitPossessMastery () {
		// The loop bound comes from DataManager's unlock array, while masteryPro_AD and
		// masteryList_AD are indexed with the same i, so all three must be at least as long.
		for(int i = 0; i < DataManager.Instance.masteryUnlock_AD.Length; i++) {
			if (DataManager.Instance.masteryUnlock_AD[i] == true) {
				//기본 스탯 적용
				GameManager.multipleAD += masteryPro_AD[i].masteryCurrentBasicAbility;
				//특수효과 스탯 적용
				AddMastery_Special_AD_Stats (i, true);
				if (masteryList_AD[i].masteryGB != null) {
					masteryList_AD[i].masteryGB.SetActive(true);
				}
			}
		}

		for(int i = 0; i < DataManager.Instance.masteryUnlock_AP.Length; i++) {
			if (DataManager.Instance.masteryUnlock_AP[i] == true) {
				//기본 스탯 적용
				GameManager.multipleAP += masteryPro_AP[i].masteryCurrentBasicAbility;
				//특수효과 스탯 적용
				AddMastery_Special_AP_Stats (i, true);
				if (masteryList_AP[i].masteryGB != null) {
					masteryList_AP[i].masteryGB.SetActive(true);
				}
			}
		}

		for(int i = 0; i < DataManager.Instance.masteryUnlock_HP.Length; i++) {
			if (DataManager.Instance.masteryUnlock_HP[i] == true) {
				//기본 스탯 적용
				GameManager.multipleHP += masteryPro_HP[i].masteryCurrentBasicAbility;
				//특수효과 스탯 적용
				AddMastery_Special_HP_Stats (i, true);
				if (masteryList_HP[i].masteryGB != null) {
					masteryList_HP[i].masteryGB.SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Picks a locked entry by rejection sampling. Random.Range(0, 9) with int arguments returns 0
	/// to 8, and draws repeat until one lands on a false unlock flag. If the category's unlock
	/// count already reaches its array length, it returns 0 without drawing.
	/// </summary>
	private int ChooseRandomMastery (int num) {		//신규 특성 무작위 배열
		// 0 흉포		1 책략		2 결의
		//9개 모두 언락되었을 때
		int newMastery = 0;

		if (num == 0) {
			if (DataManager.Instance.masteryUnlockCount_AD >= DataManager.Instance.masteryUnlock_AD.Length) {
				return 0;
			}

			// The loop only exits by drawing a false flag, so it relies on masteryUnlockCount_AD
			// matching the number of true flags. With one locked entry left, it takes nine draws
			// on average.
			while (true) {
				newMastery = Random.Range(0, 9);
				if (DataManager.Instance.masteryUnlock_AD [newMastery] == false) {
					return newMastery;
				}
			}	
		}
		else if (num == 1) {
			if (DataManager.Instance.masteryUnlockCount_AP >= DataManager.Instance.masteryUnlock_AP.Length) {
				return 0;
			}

			while (true) {
				newMastery = Random.Range(0, 9);
				if (DataManager.Instance.masteryUnlock_AP [newMastery] == false) {
					return newMastery;
				}
			}
		}
		else if (num == 2) {
			if (DataManager.Instance.masteryUnlockCount_HP >= DataManager.Instance.masteryUnlock_HP.Length) {
				return 0;
			}

			while (true) {
				newMastery = Random.Range(0, 9);
				if (DataManager.Instance.masteryUnlock_HP [newMastery] == false) {
					return newMastery;
				}
			}
		}

		// Reached only when num is outside 0-2.
		return 0;
	}

	/// <summary>
	/// Shows the price of the next new-mastery purchase based on masteryLevel_main. Concatenating
	/// string.Empty with the int simply converts the number to text.
	/// </summary>
	private void SetNewMasteryPrice() {
		newMasteryPriceText.text = string.Empty + SetRubyPrice(DataManager.Instance.masteryLevel_main);
	}

	/// <summary>
	/// Decides which new-mastery buttons are visible. While all three categories have locked
	/// entries, masteryLevel_main % 3 rotates the offered pair: 0 gives AD and AP, 1 gives AP and
	/// HP, and 2 gives AD and HP. For example, after four purchases 4 % 3 = 1, so AP and HP are
	/// offered. Once a category is full, its button is hidden and every other category is shown.
	/// </summary>
	private void SetNewMasteryOrder () {
		//신규 특성 버튼 순서 재배치
		if (DataManager.Instance.masteryUnlockCount_AD < DataManager.Instance.masteryUnlock_AD.Length && DataManager.Instance.masteryUnlockCount_AP < DataManager.Instance.masteryUnlock_AP.Length && DataManager.Instance.masteryUnlockCount_HP < DataManager.Instance.masteryUnlock_HP.Length) {
			// SetAsLastSibling and SetAsFirstSibling move the HP button to the end or start of its
			// parent's child list, which sets its draw and layout order. Remainder 1 makes no
			// move, so HP keeps the position left by the last reordering.
			if (DataManager.Instance.masteryLevel_main % 3 == 0) {
				newMastery_HP.transform.SetAsLastSibling();	

				newMastery_AD.SetActive(true);
				newMastery_AP.SetActive(true);
				newMastery_HP.SetActive(false);
			}
			else if (DataManager.Instance.masteryLevel_main % 3 == 1) {
				newMastery_AD.SetActive(false);
				newMastery_AP.SetActive(true);
				newMastery_HP.SetActive(true);
			}
			else if (DataManager.Instance.masteryLevel_main % 3 == 2) {
				newMastery_HP.transform.SetAsFirstSibling();

				newMastery_AD.SetActive(true);
				newMastery_AP.SetActive(false);
				newMastery_HP.SetActive(true);
			}
		}
		else if (DataManager.Instance.masteryUnlockCount_AD >= DataManager.Instance.masteryUnlock_AD.Length && DataManager.Instance.masteryUnlockCount_AP < DataManager.Instance.masteryUnlock_AP.Length && DataManager.Instance.masteryUnlockCount_HP < DataManager.Instance.masteryUnlock_HP.Length) {
			newMastery_AD.SetActive(false);
			newMastery_AP.SetActive(true);
			newMastery_HP.SetActive(true);
		}
		else if (DataManager.Instance.masteryUnlockCount_AD < DataManager.Instance.masteryUnlock_AD.Length && DataManager.Instance.masteryUnlockCount_AP >= DataManager.Instance.masteryUnlock_AP.Length && DataManager.Instance.masteryUnlockCount_HP < DataManager.Instance.masteryUnlock_HP.Length) {
			newMastery_AD.SetActive(true);
			newMastery_AP.SetActive(false);
			newMastery_HP.SetActive(true);
		}
		else if (DataManager.Instance.masteryUnlockCount_AD < DataManager.Instance.masteryUnlock_AD.Length && DataManager.Instance.masteryUnlockCount_AP < DataManager.Instance.masteryUnlock_AP.Length && DataManager.Instance.masteryUnlockCount_HP >= DataManager.Instance.masteryUnlock_HP.Length) {
			newMastery_AD.SetActive(true);
			newMastery_AP.SetActive(true);
			newMastery_HP.SetActive(false);
		}
		else if (DataManager.Instance.masteryUnlockCount_AD >= DataManager.Instance.masteryUnlock_AD.Length && DataManager.Instance.masteryUnlockCount_AP >= DataManager.Instance.masteryUnlock_AP.Length && DataManager.Instance.masteryUnlockCount_HP < DataManager.Instance.masteryUnlock_HP.Length) {
			newMastery_AD.SetActive(false);
			newMastery_AP.SetActive(false);
			newMastery_HP.SetActive(true);
		}
		else if (DataManager.Instance.masteryUnlockCount_AD >= DataManager.Instance.masteryUnlock_AD.Length && DataManager.Instance.masteryUnlockCount_AP < DataManager.Instance.masteryUnlock_AP.Length && DataManager.Instance.masteryUnlockCount_HP >= DataManager.Instance.masteryUnlock_HP.Length) {
			newMastery_AD.SetActive(false);
			newMastery_AP.SetActive(true);
			newMastery_HP.SetActive(false);
		}
		else if (DataManager.Instance.masteryUnlockCount_AD < DataManager.Instance.masteryUnlock_AD.Length && DataManager.Instance.masteryUnlockCount_AP >= DataManager.Instance.masteryUnlock_AP.Length && DataManager.Instance.masteryUnlockCount_HP >= DataManager.Instance.masteryUnlock_HP.Length) {
			newMastery_AD.SetActive(true);
			newMastery_AP.SetActive(false);
			newMastery_HP.SetActive(false);
		}
		else if (DataManager.Instance.masteryUnlockCount_AD >= DataManager.Instance.masteryUnlock_AD.Length && DataManager.Instance.masteryUnlockCount_AP >= DataManager.Instance.masteryUnlock_AP.Length && DataManager.Instance.masteryUnlockCount_HP >= DataManager.Instance.masteryUnlock_HP.Length) {
			newMastery_AD.SetActive(false);
			newMastery_AP.SetActive(false);
			newMastery_HP.SetActive(false);
		}
	}

	/// <summary>
	/// Recomputes one category's derived values from the stored levels: current basic = basic ×
	/// (0.5 × level + 1), and current special = special × (level + 1). For basic 0.1 and special
	/// 0.02 at level 2, this gives 0.2 and 0.06. Locked rows are computed too, from whatever level
	/// DataManager holds.
	/// </summary>
	private void CalculateMasteryAbility (int ability) {
		// 0 AD		1 AP		2 HP
		if (ability == 0) {
			for (int i = 0; i < masteryPro_AD.Length; i++) {
				masteryPro_AD[i].masteryCurrentBasicAbility = masteryPro_AD[i].masteryBasicAbility * (0.5f * DataManager.Instance.masteryLevel_AD [i] + 1);
				masteryPro_AD[i].masteryCurrentSpecialAbility = masteryPro_AD[i].masterySpecialAbility * (DataManager.Instance.masteryLevel_AD [i] + 1);
			}
		}
		else if (ability == 1) {
			for (int i = 0; i < masteryPro_AP.Length; i++) {
				masteryPro_AP[i].masteryCurrentBasicAbility = masteryPro_AP[i].masteryBasicAbility * (0.5f * DataManager.Instance.masteryLevel_AP [i] + 1);
				masteryPro_AP[i].masteryCurrentSpecialAbility = masteryPro_AP[i].masterySpecialAbility * (DataManager.Instance.masteryLevel_AP [i] + 1);
			}
		}
		else if (ability == 2) {
			for (int i = 0; i < masteryPro_HP.Length; i++) {
				masteryPro_HP[i].masteryCurrentBasicAbility = masteryPro_HP[i].masteryBasicAbility * (0.5f * DataManager.Instance.masteryLevel_HP [i] + 1);
				masteryPro_HP[i].masteryCurrentSpecialAbility = masteryPro_HP[i].masterySpecialAbility * (DataManager.Instance.masteryLevel_HP [i] + 1);
			}
		}
	}

	/// <summary>
	/// Rewrites the detail texts of one category's unlocked rows. Locked rows and rows without a
	/// level label keep their current text. Stored levels are 0-based, so the label shows level +
	/// 1.
	/// </summary>
	private void SetMasteryText (int ability) {		//특성 상세 텍스트 설정
		// 0 AD		1 AP		2 HP
		if (ability == 0) {
			for (int i = 0; i < masteryList_AD.Length; i++) {
				if (masteryList_AD [i].masteryLevelText != null) {
					if (DataManager.Instance.masteryUnlock_AD [i] == true) {	//구매했을 때만 관련 텍스트 재설정
						masteryList_AD [i].masteryLevelText.text = "Lv. " + (DataManager.Instance.masteryLevel_AD [i] + 1);
						// This uses the same cap as the Upgrade methods. With maxLevel 5 the
						// stored level runs 0-4, the label reaches Lv. 5, and at stored level 4
						// the price reads MAX.
						if (DataManager.Instance.masteryLevel_AD [i] < masteryPro_AD [i].maxLevel - 1) {
							masteryList_AD [i].purchasePriceText.text = string.Empty + SetRubyPrice (DataManager.Instance.masteryLevel_AD [i]);
						} 
						else {
							masteryList_AD [i].purchasePriceText.text = "MAX";
						}
						if (SaveAndLoad.languageNum == 1) {
							// The current basic value is printed as a percentage with up to two
							// decimals, so 0.125 becomes +12.5%.
							masteryList_AD [i].increaseBasicPointText.text = "<color=#ffff00ff>+" + ((masteryPro_AD [i].masteryCurrentBasicAbility) * 100).ToString ("0.##") + "%</color> 공격력";
						}
						else {
							masteryList_AD [i].increaseBasicPointText.text = "<color=#ffff00ff>+" + ((masteryPro_AD [i].masteryCurrentBasicAbility) * 100).ToString ("0.##") + "%</color> Attack Damage";
						}
						// Runs last for the row so its special-effect line is written from the
						// same freshly computed current values.
						SetMastery_Special_AD_StatsText(i);
					}
				}
			}
		}
		else if (ability == 1) {
			for (int i = 0; i < masteryList_AP.Length; i++) {
				if (masteryList_AP [i].masteryLevelText != null) {
					if (DataManager.Instance.masteryUnlock_AP [i] == true) {	//구매했을 때만 관련 텍스트 재설정
						masteryList_AP [i].masteryLevelText.text = "Lv. " + (DataManager.Instance.masteryLevel_AP [i] + 1);
						if (DataManager.Instance.masteryLevel_AP [i] < masteryPro_AP [i].maxLevel - 1) {
							masteryList_AP [i].purchasePriceText.text = string.Empty + SetRubyPrice (DataManager.Instance.masteryLevel_AP [i]);
						} 
						else {
							masteryList_AP [i].purchasePriceText.text = "MAX";
						}
						if (SaveAndLoad.languageNum == 1) {
							masteryList_AP [i].increaseBasicPointText.text = "<color=#ffff00ff>+" + ((masteryPro_AP [i].masteryCurrentBasicAbility) * 100).ToString ("0.##") + "%</color> 주문력";
						}
						else {
							masteryList_AP [i].increaseBasicPointText.text = "<color=#ffff00ff>+" + ((masteryPro_AP [i].masteryCurrentBasicAbility) * 100).ToString ("0.##") + "%</color> Ability Power";
						}
						SetMastery_Special_AP_StatsText(i);
					}
				}
			}
		}
		else if (ability == 2) {
			for (int i = 0; i < masteryList_HP.Length; i++) {
				if (masteryList_HP [i].masteryLevelText != null) {
					if (DataManager.Instance.masteryUnlock_HP [i] == true) {	//구매했을 때만 관련 텍스트 재설정
						masteryList_HP [i].masteryLevelText.text = "Lv. " + (DataManager.Instance.masteryLevel_HP [i] + 1);
						if (DataManager.Instance.masteryLevel_HP [i] < masteryPro_HP [i].maxLevel - 1) {
							masteryList_HP [i].purchasePriceText.text = string.Empty + SetRubyPrice (DataManager.Instance.masteryLevel_HP [i]);
						} 
						else {
							masteryList_HP [i].purchasePriceText.text = "MAX";
						}
						if (SaveAndLoad.languageNum == 1) {
							masteryList_HP [i].increaseBasicPointText.text = "<color=#ffff00ff>+" + ((masteryPro_HP [i].masteryCurrentBasicAbility) * 100).ToString ("0.##") + "%</color> 체력";
						}
						else {
							masteryList_HP [i].increaseBasicPointText.text = "<color=#ffff00ff>+" + ((masteryPro_HP [i].masteryCurrentBasicAbility) * 100).ToString ("0.##") + "%</color> Health";
						}
						SetMastery_Special_HP_StatsText(i);
					}
				}
			}
		}
	}

	/// <summary>
	/// Writes the special-effect line for AD row type. The case numbers must stay in step with
	/// AddMastery_Special_AD_Stats so the text describes the stat that is actually changed. Values
	/// are shown × 100 as percentages, while the free-rune and no-effect cases use fixed text.
	/// </summary>
	private void SetMastery_Special_AD_StatsText (int type) {		//흉포
		if (SaveAndLoad.languageNum == 1) {		//한글	
			#region 흉포 특수효과 텍스트
			switch (type) {
			case 0:		//흡혈
				masteryList_AD [type].increaseSpecialPointText.text = "<color=#ffff00ff>+"+((masteryPro_AD[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> 보스 처치 시 체력 회복";
				break;
			case 1:		//치명타
				masteryList_AD[type].increaseSpecialPointText.text = "<color=#ffff00ff>+"+((masteryPro_AD[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> 크리티컬 확률";
				break;
			case 2:		//포로킹 확률
				masteryList_AD[type].increaseSpecialPointText.text = "<color=#ffff00ff>+"+((masteryPro_AD[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> 금색 포로 소환 확률";
				break;
			case 3:		//무료 룬
				// This text is fixed and does not read masterySpecialAbility, so it stays the same
				// if the granted amount is changed in the inspector.
				masteryList_AD [type].increaseSpecialPointText.text = "즉시 무작위 룬 9개 획득";
				break;
			case 4:		//치명타 피해
				masteryList_AD [type].increaseSpecialPointText.text = "<color=#ffff00ff>+"+((masteryPro_AD[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> 크리티컬 피해량";
				break;
			case 5:		//골드 수급
				masteryList_AD [type].increaseSpecialPointText.text = "<color=#ffff00ff>+"+((masteryPro_AD[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> 골드 수급량";
				break;
			case 6:		//출혈
				masteryList_AD [type].increaseSpecialPointText.text = "없음";
				break;
			case 7:		//보스킬러
				masteryList_AD [type].increaseSpecialPointText.text = "<color=#ffff00ff>+"+((masteryPro_AD[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> 보스 피해";
				break;
			case 8:		//룬 2배
				masteryList_AD [type].increaseSpecialPointText.text = "<color=#ffff00ff>+"+((masteryPro_AD[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> 더블 룬 드랍률";
				break;
			default:
				break;
			}
			#endregion
		}
		else {		//영어
			#region 흉포 특수효과 텍스트
			switch (type) {
			case 0:		//흡혈
				masteryList_AD [type].increaseSpecialPointText.text = "Heal <color=#ffff00ff>+"+((masteryPro_AD[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> total health when killing Boss";
				break;
			case 1:		//치명타
				masteryList_AD[type].increaseSpecialPointText.text = "<color=#ffff00ff>+"+((masteryPro_AD[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> Critical Rate";
				break;
			case 2:		//포로킹 확률
				masteryList_AD[type].increaseSpecialPointText.text = "<color=#ffff00ff>+"+((masteryPro_AD[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> Golden Poro summon rate";
				break;
			case 3:		//무료 룬
				masteryList_AD [type].increaseSpecialPointText.text = "Instantly collect 9 Rune";
				break;
			case 4:		//치명타 피해
				masteryList_AD [type].increaseSpecialPointText.text = "<color=#ffff00ff>+"+((masteryPro_AD[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> Critical Damage";
				break;
			case 5:		//골드 수급
				masteryList_AD [type].increaseSpecialPointText.text = "<color=#ffff00ff>+"+((masteryPro_AD[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> Gold Drop";
				break;
			case 6:		//출혈
				masteryList_AD [type].increaseSpecialPointText.text = "None";
				break;
			case 7:		//보스킬러
				masteryList_AD [type].increaseSpecialPointText.text = "<color=#ffff00ff>+"+((masteryPro_AD[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> Boss Damage";
				break;
			case 8:		//룬 2배
				masteryList_AD [type].increaseSpecialPointText.text = "<color=#ffff00ff>"+((masteryPro_AD[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> Double Rune Drop";
				break;
			default:
				break;
			}
			#endregion
		}
	}

	/// <summary>
	/// Same layout as the AD version, applied to the AP rows. Case 8 prints a minus sign, matching
	/// the skillCoolTimeDown total its value feeds.
	/// </summary>
	private void SetMastery_Special_AP_StatsText (int type) {		//책략
		if (SaveAndLoad.languageNum == 1) {		//한글	
			#region 책략 특수효과 텍스트
			switch (type) {
			case 0:		//무료 룬
				masteryList_AP [type].increaseSpecialPointText.text = "즉시 무작위 룬 9개 획득";
				break;
			case 1:		//포로 소환
				masteryList_AP[type].increaseSpecialPointText.text = "<color=#ffff00ff>+"+((masteryPro_AP[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> 포로 소환 확률";
				break;
			case 2:		//버프 지속시간
				masteryList_AP[type].increaseSpecialPointText.text = "<color=#ffff00ff>+"+((masteryPro_AP[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> 버프 유지 시간 증가";
				break;
			case 3:		//마나젠
				masteryList_AP [type].increaseSpecialPointText.text = "<color=#ffff00ff>+"+((masteryPro_AP[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> 마나 재생량";
				break;
			case 4:		//골드 수급
				masteryList_AP [type].increaseSpecialPointText.text = "<color=#ffff00ff>+"+((masteryPro_AP[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> 골드 수급량";
				break;
			case 5:		//바위 게
				masteryList_AP [type].increaseSpecialPointText.text = "<color=#ffff00ff>+"+((masteryPro_AP[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> 바위 게 소환 확률";
				break;
			case 6:
				masteryList_AP [type].increaseSpecialPointText.text = "없음";
				break;
			case 7:		//구슬 2배
				masteryList_AP [type].increaseSpecialPointText.text = "<color=#ffff00ff>+"+((masteryPro_AP[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> 더블 오브 드랍률";
				break;
			case 8:		//스킬 쿨타임
				masteryList_AP [type].increaseSpecialPointText.text = "<color=#ffff00ff>-"+((masteryPro_AP[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> 스킬 쿨타임";
				break;
			default:
				break;
			}
			#endregion
		}
		else {		//영어
			#region 책략 특수효과 텍스트
			switch (type) {
			case 0:		//무료 룬
				masteryList_AP [type].increaseSpecialPointText.text = "Instantly collect 9 Rune";
				break;
			case 1:		//포로 소환
				masteryList_AP[type].increaseSpecialPointText.text = "<color=#ffff00ff>+"+((masteryPro_AP[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> Poro summon rate";
				break;
			case 2:		//버프 지속시간
				masteryList_AP[type].increaseSpecialPointText.text = "<color=#ffff00ff>+"+((masteryPro_AP[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> Buff Duration";
				break;
			case 3:		//마나젠
				masteryList_AP [type].increaseSpecialPointText.text = "<color=#ffff00ff>+"+((masteryPro_AP[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> Mana Regeneration";
				break;
			case 4:		//골드 수급
				masteryList_AP [type].increaseSpecialPointText.text = "<color=#ffff00ff>+"+((masteryPro_AP[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> Gold Drop";
				break;
			case 5:		//바위 게
				masteryList_AP [type].increaseSpecialPointText.text = "<color=#ffff00ff>+"+((masteryPro_AP[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> Rift Scuttler summon rate";
				break;
			case 6:
				masteryList_AP [type].increaseSpecialPointText.text = "None";
				break;
			case 7:		//구슬 2배
				masteryList_AP [type].increaseSpecialPointText.text = "<color=#ffff00ff>+"+((masteryPro_AP[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> Double Orb Drop";
				break;
			case 8:		//스킬 쿨타임
				masteryList_AP [type].increaseSpecialPointText.text = "<color=#ffff00ff>-"+((masteryPro_AP[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> Skill Cooltime";
				break;
			default:
				break;
			}
			#endregion
		}
	}

	/// <summary>
	/// Same layout for the HP rows. Case 0 prints a minus sign to match decreaseBossHp, and case 4
	/// prints the raw value because it feeds a stage count.
	/// </summary>
	private void SetMastery_Special_HP_StatsText (int type) {		//결의
		if (SaveAndLoad.languageNum == 1) {		//한글	
			#region 결의 특수효과 텍스트
			switch (type) {
			case 0:		//보스 강인함 감소
				masteryList_HP [type].increaseSpecialPointText.text = "<color=#ffff00ff>-"+((masteryPro_HP[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> 보스 최대 체력 감소";
				break;
			case 1:		//무료 룬
				masteryList_HP [type].increaseSpecialPointText.text = "즉시 무작위 룬 9개 획득";
				break;
			case 2:
				masteryList_HP [type].increaseSpecialPointText.text = "없음";
				break;
			case 3:		//바위 게 골드
				masteryList_HP [type].increaseSpecialPointText.text = "<color=#ffff00ff>+"+((masteryPro_HP[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> 바위 게 골드 수급량 증가";
				break;
			case 4:		//티어 건너 뛰기
				// The stage count is printed as is, without the × 100 used for percentage rows.
				masteryList_HP [type].increaseSpecialPointText.text = "환생 시 <color=#ffff00ff>+"+ masteryPro_HP[type].masteryCurrentSpecialAbility.ToString("0.##")+"</color> 스테이지 만큼 추가 스킵";
				break;
			case 5:		//루비 2배
				masteryList_HP [type].increaseSpecialPointText.text = "<color=#ffff00ff>+"+((masteryPro_HP[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> 더블 루비 드랍률";
				break;
			case 6:		//환생 루비
				masteryList_HP [type].increaseSpecialPointText.text = "환생 시, <color=#ffff00ff>+"+((masteryPro_HP[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> 루비 추가 획득";
				break;
			case 7:		//보스 골드
				masteryList_HP [type].increaseSpecialPointText.text = "<color=#ffff00ff>+"+((masteryPro_HP[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> 보스 골드 수급량";
				break;
			case 8:		//방어력
				masteryList_HP [type].increaseSpecialPointText.text = "<color=#ffff00ff>+"+((masteryPro_HP[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> 방어력";
				break;
			default:
				break;
			}
			#endregion
		}
		else {		//영어
			#region 결의 특수효과 텍스트
			switch (type) {
			case 0:		//보스 강인함 감소
				masteryList_HP [type].increaseSpecialPointText.text = "<color=#ffff00ff>-"+((masteryPro_HP[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> Boss Health";
				break;
			case 1:		//무료 룬
				masteryList_HP [type].increaseSpecialPointText.text = "Instantly collect 9 Rune";
				break;
			case 2:
				masteryList_HP [type].increaseSpecialPointText.text = "None";
				break;
			case 3:		//바위 게 골드
				masteryList_HP [type].increaseSpecialPointText.text = "<color=#ffff00ff>+"+((masteryPro_HP[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> Rift Scuttler Gold Drop";
				break;
			case 4:		//티어 건너 뛰기
				masteryList_HP [type].increaseSpecialPointText.text = "Skip <color=#ffff00ff>+"+ masteryPro_HP[type].masteryCurrentSpecialAbility.ToString("0.##")+"</color> stages when Reborn";
				break;
			case 5:		//루비 2배
				masteryList_HP [type].increaseSpecialPointText.text = "<color=#ffff00ff>+"+((masteryPro_HP[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> Double Ruby Drop";
				break;
			case 6:		//환생 루비
				masteryList_HP [type].increaseSpecialPointText.text = "Gain <color=#ffff00ff>+"+((masteryPro_HP[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> additional Ruby when Reborn";
				break;
			case 7:		//보스 골드
				masteryList_HP [type].increaseSpecialPointText.text = "<color=#ffff00ff>+"+((masteryPro_HP[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> Boss Gold Drop";
				break;
			case 8:		//방어력
				masteryList_HP [type].increaseSpecialPointText.text = "<color=#ffff00ff>+"+((masteryPro_HP[type].masteryCurrentSpecialAbility)*100).ToString("0.##") +"%</color> Armor";
				break;
			default:
				break;
			}
			#endregion
		}
	}

	/// <summary>
	/// Applies one AD row's special effect to the static totals, but only for unlocked rows. With
	/// init true it adds the accumulated current value (startup), and with init false it adds one
	/// base step (new unlock or upgrade). Either way the total after level L is special × (L + 1),
	/// except where an int cast truncates.
	/// </summary>
	private void AddMastery_Special_AD_Stats (int type, bool init) {	//흉포
		switch (type) {
		case 0:		//흡혈
			if (DataManager.Instance.masteryUnlock_AD [type]) {
				if (init == true) {
					GameManager.killBossHealAmount += masteryPro_AD [type].masteryCurrentSpecialAbility;
				} 
				else {
					GameManager.killBossHealAmount += masteryPro_AD [type].masterySpecialAbility;
				}
			}
			break;
		case 1:		//치명타
			if (DataManager.Instance.masteryUnlock_AD [type]) {
				if (init == true) {
					GameManager.criticalProbability += masteryPro_AD [type].masteryCurrentSpecialAbility;
				} 
				else {
					GameManager.criticalProbability += masteryPro_AD [type].masterySpecialAbility;
				}
			}
			break;
		case 2:		//포로킹 확률
			if (DataManager.Instance.masteryUnlock_AD [type]) {
				if (init == true) {
					GameManager.goldPoroSpawn += masteryPro_AD [type].masteryCurrentSpecialAbility;
				} 
				else {
					GameManager.goldPoroSpawn += masteryPro_AD [type].masterySpecialAbility;
				}
			}
			break;
		// Runes are only granted with init false, that is, on purchase and on each upgrade. The
		// float is truncated toward zero by the int cast, so a value of 9.9 grants 9.
		case 3:		//무료 룬
			if (DataManager.Instance.masteryUnlock_AD [type]) {
				if (init == true) {
				} 
				else {
					DataManager.Instance.currentRune += (int)masteryPro_AD [type].masterySpecialAbility;
				}
			}
			break;
		case 4:		//치명타 피해
			if (DataManager.Instance.masteryUnlock_AD [type]) {
				if (init == true) {
					GameManager.criticalAdditionalDamage += masteryPro_AD [type].masteryCurrentSpecialAbility;
				} 
				else {
					GameManager.criticalAdditionalDamage += masteryPro_AD [type].masterySpecialAbility;
				}
			}
			break;
		case 5:		//골드 수급
			if (DataManager.Instance.masteryUnlock_AD [type]) {
				if (init == true) {
					GameManager.achieveGoldIncrease += masteryPro_AD [type].masteryCurrentSpecialAbility;
				} 
				else {
					GameManager.achieveGoldIncrease += masteryPro_AD [type].masterySpecialAbility;
				}
			}
			break;
		// This row changes no stat; its text reads None.
		case 6:		//출혈
			break;
		case 7:		//보스킬러
			if (DataManager.Instance.masteryUnlock_AD [type]) {
				if (init == true) {
					GameManager.bossDamageIncrease += masteryPro_AD [type].masteryCurrentSpecialAbility;
				} 
				else {
					GameManager.bossDamageIncrease += masteryPro_AD [type].masterySpecialAbility;
				}
			}
			break;
		case 8:		//룬 2배
			if (DataManager.Instance.masteryUnlock_AD [type]) {
				if (init == true) {
					GameManager.doubleRuneDropRate += masteryPro_AD [type].masteryCurrentSpecialAbility;
				} 
				else {
					GameManager.doubleRuneDropRate += masteryPro_AD [type].masterySpecialAbility;
				}
			}
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Same pattern as the AD version. Row 0 is the free-rune entry, and row 6 changes nothing.
	/// </summary>
	private void AddMastery_Special_AP_Stats (int type, bool init) {		//책략
		switch (type) {
		case 0:		//무료 룬
			if (DataManager.Instance.masteryUnlock_AP [type]) {
				if (init == true) {
				} 
				else {
					DataManager.Instance.currentRune += (int)masteryPro_AP [type].masterySpecialAbility;
				}
			}
			break;
		case 1:		//포로 소환
			if (DataManager.Instance.masteryUnlock_AP [type]) {
				if (init == true) {
					GameManager.poroSpawn += masteryPro_AP [type].masteryCurrentSpecialAbility;
				} 
				else {
					GameManager.poroSpawn += masteryPro_AP [type].masterySpecialAbility;
				}
			}
			break;
		case 2:		//버프 지속시간
			if (DataManager.Instance.masteryUnlock_AP [type]) {
				if (init == true) {
					GameManager.increaseBuffTime += masteryPro_AP [type].masteryCurrentSpecialAbility;
				} 
				else {
					GameManager.increaseBuffTime += masteryPro_AP [type].masterySpecialAbility;
				}
			}
			break;
		case 3:		//마나젠
			if (DataManager.Instance.masteryUnlock_AP [type]) {
				if (init == true) {
					GameManager.manaRegeneration += masteryPro_AP [type].masteryCurrentSpecialAbility;
				} 
				else {
					GameManager.manaRegeneration += masteryPro_AP [type].masterySpecialAbility;
				}
			}
			break;
		// Adds to achieveGoldIncrease, which AD row 5 also feeds, so both show up together in the
		// gold percentage label.
		case 4:		//골드 수급
			if (DataManager.Instance.masteryUnlock_AP [type]) {
				if (init == true) {
					GameManager.achieveGoldIncrease += masteryPro_AP [type].masteryCurrentSpecialAbility;
				} 
				else {
					GameManager.achieveGoldIncrease += masteryPro_AP [type].masterySpecialAbility;
				}
			}
			break;
		case 5:		//바위 게
			if (DataManager.Instance.masteryUnlock_AP [type]) {
				if (init == true) {
					GameManager.stoneCrabSpawn += masteryPro_AP [type].masteryCurrentSpecialAbility;
				} 
				else {
					GameManager.stoneCrabSpawn += masteryPro_AP [type].masterySpecialAbility;
				}
			}
			break;
		case 6:
			break;
		case 7:		//구슬2배
			if (DataManager.Instance.masteryUnlock_AP [type]) {
				if (init == true) {
					GameManager.doubleOrbDropRate += masteryPro_AP [type].masteryCurrentSpecialAbility;
				} 
				else {
					GameManager.doubleOrbDropRate += masteryPro_AP [type].masterySpecialAbility;
				}
			}
			break;
		case 8:		//스킬 쿨타임
			if (DataManager.Instance.masteryUnlock_AP [type]) {
				if (init == true) {
					GameManager.skillCoolTimeDown += masteryPro_AP [type].masteryCurrentSpecialAbility;
				} 
				else {
					GameManager.skillCoolTimeDown += masteryPro_AP [type].masterySpecialAbility;
				}
			}
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Same pattern as the AD version. Row 1 grants runes, row 2 changes nothing, and row 4 adds a
	/// whole number of stages.
	/// </summary>
	private void AddMastery_Special_HP_Stats (int type, bool init) {		//결의
		switch (type) {
		case 0:		//보스 강인함 감소
			if (DataManager.Instance.masteryUnlock_HP [type]) {
				if (init == true) {
					GameManager.decreaseBossHp += masteryPro_HP [type].masteryCurrentSpecialAbility;
				} 
				else {
					GameManager.decreaseBossHp += masteryPro_HP [type].masterySpecialAbility;
				}
			}
			break;
		case 1:		//무료 룬
			if (DataManager.Instance.masteryUnlock_HP [type]) {
				if (init == true) {
				} 
				else {
					DataManager.Instance.currentRune += (int)masteryPro_HP [type].masterySpecialAbility;
				}
			}
			break;
		case 2:
			if (DataManager.Instance.masteryUnlock_HP [type]) {
			}
			break;
		case 3:		//바위 게 골드
			if (DataManager.Instance.masteryUnlock_HP [type]) {
				if (init == true) {
					GameManager.increaseGoldByStoneCrap += masteryPro_HP [type].masteryCurrentSpecialAbility;
				} 
				else {
					GameManager.increaseGoldByStoneCrap += masteryPro_HP [type].masterySpecialAbility;
				}
			}
			break;
		case 4:		//티어 건너 뛰기
			// The int cast truncates, so a value of 2.7 adds 2 stages.
			if (DataManager.Instance.masteryUnlock_HP [type]) {
				if (init == true) {
					GameManager.skipStageByReborn += (int)masteryPro_HP [type].masteryCurrentSpecialAbility;
				} 
				else {
					GameManager.skipStageByReborn += (int)masteryPro_HP [type].masterySpecialAbility;
				}
			}
			break;
		case 5:		//루비 2배
			if (DataManager.Instance.masteryUnlock_HP [type]) {
				if (init == true) {
					GameManager.doubleRubyDropRate += masteryPro_HP [type].masteryCurrentSpecialAbility;
				} 
				else {
					GameManager.doubleRubyDropRate += masteryPro_HP [type].masterySpecialAbility;
				}
			}
			break;
		case 6:		//환생 루비
			if (DataManager.Instance.masteryUnlock_HP [type]) {
				if (init == true) {
					GameManager.increaseRubyByReborn += masteryPro_HP [type].masteryCurrentSpecialAbility;
				} 
				else {
					GameManager.increaseRubyByReborn += masteryPro_HP [type].masterySpecialAbility;
				}
			}
			break;
		case 7:		//보스 골드
			if (DataManager.Instance.masteryUnlock_HP [type]) {
				if (init == true) {
					GameManager.increaseGoldByBoss += masteryPro_HP [type].masteryCurrentSpecialAbility;
				} 
				else {
					GameManager.increaseGoldByBoss += masteryPro_HP [type].masterySpecialAbility;
				}
			}
			break;
		case 8:		//방어력
			if (DataManager.Instance.masteryUnlock_HP [type]) {
				if (init == true) {
					GameManager.defencePoint += masteryPro_HP [type].masteryCurrentSpecialAbility;
				} 
				else {
					GameManager.defencePoint += masteryPro_HP [type].masterySpecialAbility;
				}
			}
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Gives the price for a level or purchase count: the value from CalculateSquence, with a
	/// negative result replaced by checkOverflow.
	/// </summary>
	private int SetRubyPrice (int level) {		//레벨에 따른 가격 책정
		return checkOverflow (CalculateSquence (level));
	}
	
	/// <summary>
	/// When int arithmetic is unchecked, a sum past int.MaxValue wraps to a negative number. Any
	/// negative input is mapped to 2147483640, seven below int.MaxValue, so the price stays
	/// positive.
	/// </summary>
	private int checkOverflow(int number) {	//가격 오버플로우 방지
		if(number >= 0)
		{
			return number;
		}
		else
		{
			return 2147483640;
		}
	}

	/// <summary>
	/// Level 0 costs 3 and level 1 costs 6. From level 2 on, each level adds 4 × (level − 1),
	/// giving 6 + 2 × L × (L − 1): level 2 costs 10, level 3 costs 18 and level 4 costs 30. A
	/// negative level skips the loop and returns 6.
	/// </summary>
	private int CalculateSquence (int level) {		//등차수열
		if (level == 0) {
			return 3;
		}
		else if (level == 1){
			return 6;
		}
		else {
			int price = 6;
			for(int i = 1; i < level; i++) {
				price += ((4*i));
			}
			return price;
		}
	}
}
