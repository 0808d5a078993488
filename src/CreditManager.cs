using UnityEngine;

/// <summary>
/// The in-house game buttons of the credits panel: each opens that game's store page and grants
/// the orb reward the first time only, tracked by the DataManager getOrbBy* flags.
/// </summary>
public class CreditManager : MonoBehaviour
{
    /// <summary>
    /// Store pages by button number: 0 slime, 1 fish, 2 blitz, 3 lite, 4 cookie.
    /// </summary>
    public string[] storeLinks = new string[]
    {
        "YOUR_SLIME_STORE_URL",
        "YOUR_FISH_STORE_URL",
        "YOUR_BLITZ_STORE_URL",
        "YOUR_LITE_STORE_URL",
        "YOUR_COOKIE_STORE_URL"
    };
    public int orbReward;

    public void ClickInhouseButton(int n)
    {
        Application.OpenURL(storeLinks[n]);

        if (SetFlagFirstTime(n))
        {
            DataManager.Instance.currentOrb += orbReward;
            GameObject.Find("GameManager").GetComponent<GameManager>().SetText();
        }
    }

    /// <summary>
    /// Sets the flag of game n and returns true if it was not set before.
    /// </summary>
    private bool SetFlagFirstTime(int n)
    {
        DataManager data = DataManager.Instance;
        bool first;
        switch (n)
        {
            case 0:
                first = !data.getOrbBySlime;
                data.getOrbBySlime = true;
                break;
            case 1:
                first = !data.getOrbByFish;
                data.getOrbByFish = true;
                break;
            case 2:
                first = !data.getOrbByBlitz;
                data.getOrbByBlitz = true;
                break;
            case 3:
                first = !data.getOrbByAhriLite;
                data.getOrbByAhriLite = true;
                break;
            case 4:
                first = !data.getOrbByCookie;
                data.getOrbByCookie = true;
                break;
            default:
                first = false;
                break;
        }
        return first;
    }
}
