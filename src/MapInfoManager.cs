/*
 * Shows the two enterable maps and starts entry into one of them. EnterMap returns at once if a
 * static blocking flag in PoroManager or GameManager is set or a map is already active. Otherwise
 * it disables both entry buttons, passes the chosen map index to BGChanger.changeBGFlag and hands
 * off to GameManager to fade and enter. inMap is static, so it blocks re-entry from any instance
 * until something clears it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapInfoManager : MonoBehaviour
{

    [System.Serializable]
    public class MapList
    {
        public Text mapLevelText;
        public Text mapTitleText;
        public Text mapExplanationText;
        public Button button;
        public Text buttonText;
    }
    /// <summary>
    /// Index 0 is the rift tunnel and index 1 is the orb mine. The index order matches the mapNum
    /// passed to EnterMap.
    /// </summary>
    public MapList[] mapList = new MapList[2];

    public static int enterMapCount = 0;
    public static bool inMap;

    GameManager gameManager;

    private void Awake()
    {
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    void Start()
    {
        SetRiftText();
    }

    public void EnterMap(int mapNum)
    {
        if(PoroManager.malphiteOn || GameManager.ahriDie || inMap)
        {
            return;
        }
        // Both buttons are disabled so that no second entry can start during the transition.
        mapList[0].button.interactable = false;
        mapList[1].button.interactable = false;
        inMap = true;
        // The background changer reads this flag to pick the map's background before the fade
        // runs.
        BGChanger.changeBGFlag = mapNum;
        gameManager.FadeOutBGByMap();
        gameManager.EnterTheMap();
    }

    public void SetRiftText()
    {
        if(SaveAndLoad.languageNum == 1)
        {
            mapList[0].mapTitleText.text = "협곡 터널";
            // The target stage is computed each time this text is set, so it tracks the current
            // stage.
            mapList[0].mapExplanationText.text = "협곡의 정령을 처치하면\n<color=#E4BE25FF>" + SetNextRiftStage() + " 스테이지</color>에 즉시 도달합니다.";
            mapList[0].buttonText.text = "입장";

            mapList[1].mapLevelText.text = "Lv. " + DataManager.Instance.orbMapLevel;
            mapList[1].mapTitleText.text = "점화석 광산";
            mapList[1].mapExplanationText.text = "원석 숙주를 처치하면\n<color=#E4BE25FF>오브</color>를 획득합니다.";
            mapList[1].buttonText.text = "입장";
        }
        else
        {
            mapList[0].mapTitleText.text = "Rift Tunnel";
            mapList[0].mapExplanationText.text = "Defeat Rift Herald to reach\n<color=#E4BE25FF>Stage " + SetNextRiftStage() + " </color>Instantly.";
            mapList[0].buttonText.text = "Enter";

            mapList[1].mapLevelText.text = "Lv. " + DataManager.Instance.orbMapLevel;
            mapList[1].mapTitleText.text = "Kindlegem Mine";
            mapList[1].mapExplanationText.text = "Defeat Orb Mother and gain \n<color=#E4BE25FF>Orb.</color>";
            mapList[1].buttonText.text = "Enter";
        }
    }

    int SetNextRiftStage()
    {
        // Returns the next multiple of 30 above the current stage, plus 1. Stage 29 gives 31, and
        // both stage 30 and stage 45 give 61.
        return ((DataManager.Instance.currentStage / 30) + 1) * 30 + 1;
    }
}
