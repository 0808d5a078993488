using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the floating gold gain on the lantern light and hands the gold over, unless the lantern is
/// already full.
/// </summary>
public class LanternLightAnim : MonoBehaviour {

    /// <summary>
    /// "LanternLight" 오브젝트. 빛 반짝이 이펙트
    /// </summary>

    public Animator lightTextAnim; // 골드 증가 텍스트 애니메이터
    public Text lightText; // 골드 증가 텍스트

    private LanternInfoManager lanternInfoManager;

    void Awake()
    {
        lanternInfoManager = GameObject.Find("LanternInfoManager").GetComponent<LanternInfoManager>();
    }

    public void TextTrigger() // 온라인, 오프라인 골드 증가 텍스트
    {
        // Cap is lanternSize times (lanternSizeUpByOrb + 1); size 100 with 2 orb upgrades stops at
        // 300, so nothing is shown or moved once the stored amount reaches that.
        if (DataManager.Instance.currentLanternProducedAmount >= lanternInfoManager.lanternSize * (lanternInfoManager.lanternSizeUpByOrb + 1))
            return;

        // Shown gain is produce x (1 + efficiency) x soulNum; produce 10, efficiency 0.5 and 4
        // souls display "+60".
        lightText.text = "+" + (lanternInfoManager.lanternProduce * (1 + lanternInfoManager.lanternEfficiency) *
            lanternInfoManager.soulNum).ToString();
        lightTextAnim.SetTrigger("show");
        lanternInfoManager.MoveLanternGold();
        lanternInfoManager.ResetLanternTopChangableText(); // 랜턴 탭 1번째 텍스트 갱신
    }

}
