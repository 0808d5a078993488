/*
 * Receives AppLovin event strings as a Unity message and reacts to three of them. A closed
 * interstitial makes AdsManager run RewardByFullBanner and preloads the next one. An approved
 * reward calls SendReward, and a closed rewarded video loads another.
 */
using UnityEngine;

public class ApplovinListener : MonoBehaviour {

    void onAppLovinEventReceived(string ev)
    {
        if(ev.Contains("DISPLAYEDINTER"))
        {

        }
        else if (ev.Contains("HIDDENINTER"))
        {
            GameObject.Find("AdsManager").SendMessage("RewardByFullBanner");
            AppLovin.PreloadInterstitial();
        }
        else if (ev.Contains("LOADEDINTER"))
        {

        }
        else if (ev.Equals("LOADINTERFAILED"))
        {

        }
        else if(ev.Contains("REWARDAPPROVEDINFO"))
        {
            GameObject.Find("AdsManager").SendMessage("SendReward");
        }
        else if (ev.Contains("LOADEDREWARDED"))
        {

        }
        else if (ev.Contains("LOADREWARDEDFAILED"))
        {

        }
        else if(ev.Contains("HIDDENREWARDED"))
        {
            AppLovin.LoadRewardedInterstitial();
        }
    }
}
