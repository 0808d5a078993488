using UnityEngine;
using UnityEngine.UI;

public class RuneManager : MonoBehaviour
{
    public Text runeText;                   // 남은 룬 개수 표시 (text)
    public Text runeBonusNumberText;        // 보너스 +숫자 표시 (text)

    int randomRune;                         // 획득한 룬의 돌림판 숫자
    [System.Serializable]
    public class RuneProperty
    {
        public float runeIncreasePoint;                     // 해당 룬의 가중치 (num)
        public float runeCurrentIncreasePoint;              // 현재 룬의 세팅값 (num)
    }
    [System.Serializable]
    public class RuneList
    {
        public Text runeLevelText;                      // 현재 룬의 레벨 텍스트
        public Text runeCurrentIncreasePointText;       // 현재 룬의 증가된 수치 텍스트
        public Animator runeTextAnimator;               // 룬 얻으면 올라가는 역동적 애니메이션 triger
    }

    ItemInfoManager itemInfoManager;
    MasteryInfoManager masteryInfoManager;

    public RuneProperty[] runePro = new RuneProperty[9];    // 해당 룬의 능력 수치 (num)
    public RuneList[] runeList = new RuneList[9];           // 룬 리스트

    int runeMultiplierNum;                      // 룬 보너스 증가 배율
    int tempRuneMultiplierNum;                  // 룬 보너스 증가 배율 [임시]
    float runeMultiplierIncrease;               // 룬 보너스 세트
    public float runeMultiplierRatio = 0.1f;    // 룬 보너스 가중치 (10%)


    public Text selectRandomRuneText;           // 무작위 룬 선택하기 텍스트
    public Text runeSetMultiplierText;          // 룬 세트 효율 텍스트


    void Awake()
    {
        // Both managers have to exist in the scene under these exact names, or Awake fails.
        itemInfoManager = GameObject.Find("ItemInfoManager").GetComponent<ItemInfoManager>();
        masteryInfoManager = GameObject.Find("MasteryInfoManager").GetComponent<MasteryInfoManager>();
    }

    // Start is called before the first frame update
    void Start()
    {
        // The order matters: the set multiplier and the per-rune totals are both read by
        // InitCalculatePossessRune.
        RuneSetMultiplier();            // 게임 시작시 룬 보너스 배수 계산
        CalculateRuneCurrentAbility();  // 룬 보너스 능력 수치 계산
        InitCalculatePossessRune();     // 처음 게임 시작 시 보유하고 있는 룬의 총 능력치 계산
        ResetRuneText();                // 룬 텍스트 리셋

        // 언어 세팅
        SetRuneLanguage();
    }

    void SetRuneLanguage()
    {
        // Language 1 selects Korean. Any other value falls back to English.
        if (SaveAndLoad.languageNum == 1)
        {
            // 한국어 버전
            selectRandomRuneText.text = "무작위 룬 선택하기";
            runeSetMultiplierText.text = "룬 세트 효율";
        }
        else
        {
            // 영어 버전
            selectRandomRuneText.text = "Select Random Rune";
            runeSetMultiplierText.text = "Rune Set Multiplier";
        }
    }

    /// <summary>
    /// 룬 획득하기 버튼
    /// </summary>
    public void ClickGetRuneButton()
    {
        // An empty stock plays only the error sound and changes nothing.
        if (DataManager.Instance.currentRune > 0)   // 보유한 룬이 0개보다 많으면?
        {
            SoundManager.Instance.RuneSound();      // 룬 사운드
            DataManager.Instance.currentRune--;     // 보유하고 있는 룬 1개 소모
            // The int overload of Random.Range excludes the upper bound, so the result is 0 to 8.
            // This matches the nine entries of runePro, runeList and runeLevel.
            randomRune = Random.Range(0, 9);        // 0~8까지 중에 룰렛을 돌림
            DataManager.Instance.runeLevel[randomRune]++;   // 룬 돌림판에서 표시된 숫자에 해당되는 룬의 레벨 1 증가

            // The old multiplier is saved so the set bonus is applied only when this draw
            // completes a new set. Without this comparison the catch-up bonus would be added on
            // every draw.
            tempRuneMultiplierNum = runeMultiplierNum;      // 룬 보너스 배수 [임시]저장
            RuneSetMultiplier();                            // 배수 계산
            // The set bonus must be applied before CalculateAddRune. That way the new rune's gain
            // already uses the raised runeMultiplierIncrease. The existing levels receive the
            // missing ratio share through CalculateAddBonusRune.
            if (tempRuneMultiplierNum != runeMultiplierNum)     // 달성하고 있는 보너스 세트 배수가 바뀌었다면..
            {
                // runeCurrentIncreasePoint still holds the values from before this draw, because
                // CalculateRuneCurrentAbility runs only after this step. So the drawn rune's new
                // level is not counted twice.
                CalculateAddBonusRune();                    // 추가된 보너스 세트의 능력 계산
            }
            CalculateAddRune(randomRune);                   // 방금 획득한 룬의 보너스 능력을 계산
            // This runs last, after both additive updates have read the old per-rune totals. It
            // refreshes the totals that ResetRuneText displays.
            CalculateRuneCurrentAbility();                  // 룬 능력수치 계산

            ResetRuneText();                                // 텍스트 리셋
        }
        else
        {
            SoundManager.Instance.ErrorSound();             // 에러 사운드
        }
    }

    /// <summary>
    /// 룬 텍스트 리셋
    /// </summary>
    public void ResetRuneText()
    {
        runeText.text = "" + DataManager.Instance.currentRune;          // 룬 텍스트 표시 (보유 개수)

        // This loop assumes runeList, runePro and runeLevel each hold at least nine entries.
        for (int i = 0; i < runeList.Length; i++)   // 9개의 룬 리스트 < 룬 레벨 표시, 증가값 텍스트 표시 >
        {
            runeList[i].runeLevelText.text = "" + DataManager.Instance.runeLevel[i];
            // Stored fractions are shown as whole percentages, so 0.125 becomes "+13%".
            runeList[i].runeCurrentIncreasePointText.text = "+" + Mathf.RoundToInt(runePro[i].runeCurrentIncreasePoint * 100) + "%";
        }

        itemInfoManager.ShowTextItemTopAbility();               // 아이템 상단 능력 텍스트 가져오기
        masteryInfoManager.Mastery_ShowTextTopAbility();        // 특성 상단 능력 텍스트 가져오기
    }

    /// <summary>
    /// 룬 능력치 계산
    /// </summary>
    void CalculateRuneCurrentAbility()
    {
        for (int i = 0; i < runePro.Length; i++)
        {
            // The bonus is linear in level. A weight of 0.02 at level 5 gives 0.1, which shows as
            // "+10%".
            runePro[i].runeCurrentIncreasePoint = runePro[i].runeIncreasePoint * DataManager.Instance.runeLevel[i];
        }
    }

    /// <summary>
    /// 처음 게임 시작 시 보유하고 있는 룬의 총 능력치 계산
    /// </summary>
    void InitCalculatePossessRune()
    {
        // [Rune Ability Set]    0 검투사의 흔적  | 공룡 : 광역적인 치명타 추가대미지 +a%
        GameManager.criticalAdditionalDamage        += runePro[0].runeCurrentIncreasePoint * (1 + runeMultiplierIncrease);

        // [Rune Ability Set]    1 거신의 흔적    | 공룡 : 물리공격력+주문력+a% 증가
        GameManager.multipleAD                      += runePro[1].runeCurrentIncreasePoint * (1 + runeMultiplierIncrease);
        GameManager.multipleAP                      += runePro[1].runeCurrentIncreasePoint * (1 + runeMultiplierIncrease);

        // [Rune Ability Set]    2 마탑 제자의 흔적  | 공룡 : 물리공격력 a% 증가
        GameManager.multipleAD                      += runePro[2].runeCurrentIncreasePoint * (1 +runeMultiplierIncrease);

        // [Rune Ability Set]    3 두억시니의 흔적    | 공룡 : 물리공격력+체력 a% 증가
        GameManager.multipleAD                      += runePro[3].runeCurrentIncreasePoint * (1 + runeMultiplierIncrease);
        GameManager.multipleHP                      += runePro[3].runeCurrentIncreasePoint * (1 + runeMultiplierIncrease);

        // [Rune Ability Set]    4 룬술사의 흔적      | 공룡 : 환생시 루비 획득량 a% 증가
        GameManager.increaseRubyByReborn            += runePro[4].runeCurrentIncreasePoint * (1 + runeMultiplierIncrease);

        // [Rune Ability Set]    5 유령기사의 흔적   | 공룡 : 주문력 a% 증가
        GameManager.multipleAP                      += runePro[5].runeCurrentIncreasePoint * (1 + runeMultiplierIncrease);

        // [Rune Ability Set]    6 발록의 흔적        | 공룡 : HP a% 증가
        GameManager.multipleHP                      += runePro[6].runeCurrentIncreasePoint * (1 + runeMultiplierIncrease);

        // [Rune Ability Set]    7 야수의 흔적       | 공룡 : 주문력+체력 a% 증가
        GameManager.multipleAP                      += runePro[7].runeCurrentIncreasePoint * (1 + runeMultiplierIncrease);
        GameManager.multipleHP                      += runePro[7].runeCurrentIncreasePoint * (1 + runeMultiplierIncrease);

        // [Rune Ability Set]    8 마도공학의 흔적    | 공룡 : 획득하는 골드량 a% 증가;
        GameManager.achieveGoldIncrease             += runePro[8].runeCurrentIncreasePoint * (1 + runeMultiplierIncrease);
    }
    /// <summary>
    /// 방금 획득한 룬의 능력치 계산 
    /// </summary>
    /// <param name="runeNum"></param>
    void CalculateAddRune(int runeNum)
    {
        // The trigger name has to match the parameter on that rune's Animator.
        runeList[runeNum].runeTextAnimator.SetTrigger("Get");   // 룬 몇번째 레벨 > 올라가는 역동적 애니메이션

        switch (runeNum)
        {
            case 0: GameManager.criticalAdditionalDamage += runePro[runeNum].runeIncreasePoint * (1 + runeMultiplierIncrease); break;        // Rune Ability Set : 0 검투사의 흔적 || 광역적인 치명타 추가대미지 +a%
            case 1: GameManager.multipleAD += runePro[runeNum].runeIncreasePoint * (1 + runeMultiplierIncrease); GameManager.multipleAP += runePro[runeNum].runeIncreasePoint * (1 + runeMultiplierIncrease); break;       // Rune Ability Set : 1 거신의 흔적   || 물리공격력+주문력+a%
            case 2: GameManager.multipleAD += runePro[runeNum].runeIncreasePoint * (1 + runeMultiplierIncrease); break;                                                                                                    // Rune Ability Set : 2 마탑 제자의 흔적   || 물리공격력 a% 증가
            case 3: GameManager.multipleAD += runePro[runeNum].runeIncreasePoint * (1 + runeMultiplierIncrease); GameManager.multipleHP += runePro[runeNum].runeIncreasePoint * (1 + runeMultiplierIncrease); break;       // Rune Ability Set : 3 두억시니의 흔적   || 물리공격력+체력 a% 증가
            case 4: GameManager.increaseRubyByReborn += runePro[runeNum].runeIncreasePoint * (1 + runeMultiplierIncrease); break;                                                                                            // Rune Ability Set : 4 룬술사의 흔적 || 환생시 루비 획득량 a% 증가
            case 5: GameManager.multipleAP += runePro[runeNum].runeIncreasePoint * (1 + runeMultiplierIncrease); break;                                                                                                    // Rune Ability Set : 5 유령기사의 흔적   || 주문력 a% 증가
            case 6: GameManager.multipleHP += runePro[runeNum].runeIncreasePoint * (1 + runeMultiplierIncrease); break;                                                                                                    // Rune Ability Set : 6 발록의 흔적   || HP a% 증가
            case 7: GameManager.multipleAP += runePro[runeNum].runeIncreasePoint * (1 + runeMultiplierIncrease); GameManager.multipleHP += runePro[runeNum].runeIncreasePoint * (1 + runeMultiplierIncrease); break;       // Rune Ability Set : 7 야수의 흔적 || 주문력+체력 a% 증가
            case 8: GameManager.achieveGoldIncrease += runePro[runeNum].runeIncreasePoint * (1 + runeMultiplierIncrease); break;                                                                                            // Rune Ability Set : 8 마도공학의 흔적  || 획득하는 골드량 a% 증가
            // runeNum always comes from Random.Range(0, 9), so this default branch is never
            // reached from the draw.
            default: break;
        }
    }

    /// <summary>
    /// 룬 보너스 증가 능력치 계산
    /// </summary>
    void CalculateAddBonusRune()
    {
        //[Rune Bonus Set]    0 검투사의 흔적    | 룬 보너스 : 광역적인 치명타 추가대미지 +a%
        GameManager.criticalAdditionalDamage        += runePro[0].runeCurrentIncreasePoint * runeMultiplierRatio;

        //[Rune Bonus Set]    1 거신의 흔적    | 룬 보너스 : 물리공격력+주문력+a% 증가
        GameManager.multipleAD                      += runePro[1].runeCurrentIncreasePoint * runeMultiplierRatio;
        GameManager.multipleAP                      += runePro[1].runeCurrentIncreasePoint * runeMultiplierRatio;

        //[Rune Bonus Set]    2 마탑 제자의 흔적   | 룬 보너스 : 물리공격력 a% 증가
        GameManager.multipleAD                      += runePro[2].runeCurrentIncreasePoint * runeMultiplierRatio;

        //[Rune Bonus Set]    3 두억시니의 흔적    | 룬 보너스 : 물리공격력+체력 a% 증가
        GameManager.multipleAD                      += runePro[3].runeCurrentIncreasePoint * runeMultiplierRatio;
        GameManager.multipleHP                      += runePro[3].runeCurrentIncreasePoint * runeMultiplierRatio;

        //[Rune Bonus Set]    4 룬술사의 흔적      | 룬 보너스 : 환생시 루비 획득량 a% 증가
        GameManager.increaseRubyByReborn            += runePro[4].runeCurrentIncreasePoint * runeMultiplierRatio;

        //[Rune Bonus Set]    5 유령기사의 흔적   | 룬 보너스 : 주문력 a% 증가
        GameManager.multipleAP                      += runePro[5].runeCurrentIncreasePoint * runeMultiplierRatio;

        //[Rune Bonus Set]    6 발록의 흔적        | 룬 보너스 : HP a% 증가
        GameManager.multipleHP                      += runePro[6].runeCurrentIncreasePoint * runeMultiplierRatio;

        //[Rune Bonus Set]    7 야수의 흔적       | 룬 보너스 : 주문력+체력 a% 증가
        GameManager.multipleAP                      += runePro[7].runeCurrentIncreasePoint * runeMultiplierRatio;
        GameManager.multipleHP                      += runePro[7].runeCurrentIncreasePoint * runeMultiplierRatio;

        //[Rune Bonus Set]    8 마도공학의 흔적    | 룬 보너스 : 획득하는 골드량 a% 증가
        GameManager.achieveGoldIncrease             += runePro[8].runeCurrentIncreasePoint * runeMultiplierRatio;
    }

    /// <summary>
    /// 룬 보너스 세트 배율 계산
    /// </summary>
    void RuneSetMultiplier()
    {
        runeMultiplierNum = 0;  // 룬 보너스 배율 계산

        // The loop counts how many whole sets are complete: the result is the lowest of the nine
        // rune levels, capped at 2000. For example, levels {3,5,4,3,7,3,6,3,9} give 3. If any rune
        // is at level 0, the result is 0.
        for (int i = 0; i < 2000; i++)
        {
            if (DataManager.Instance.runeLevel[0] > i && DataManager.Instance.runeLevel[1] > i && DataManager.Instance.runeLevel[2] > i &&
                DataManager.Instance.runeLevel[3] > i && DataManager.Instance.runeLevel[4] > i && DataManager.Instance.runeLevel[5] > i &&
                DataManager.Instance.runeLevel[6] > i && DataManager.Instance.runeLevel[7] > i && DataManager.Instance.runeLevel[8] > i)
            {
                runeMultiplierNum++;
            }
            else
                break;
        }
        // The set bonus grows linearly, one ratio step per complete set. With the 0.1 ratio and 3
        // sets it is 0.3, which shows as "+30%" and scales every rune bonus by 1.3.
        runeMultiplierIncrease = this.runeMultiplierRatio * runeMultiplierNum;  // 룬 보너스 세트 = 10% 가중치 * 배율
        runeBonusNumberText.text = "+" + Mathf.RoundToInt(runeMultiplierIncrease * 100) + "%"; // 룬 보너스 가시화
    }
}
