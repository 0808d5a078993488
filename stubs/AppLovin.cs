// Stand-in for the AppLovin ad SDK: a plain stand-in, only the members the scripts call. No ads
// exist here: an ad is ready once the SDK is initialized and a load was asked for; a show uses up
// that ad (the listener asks for the next) and reports at once, as the SDK does, by SendMessage("onAppLovinEventReceived",
// event) to the listener object named by SetUnityAdListener.
using UnityEngine;

public static class AppLovin
{
    /// <summary>Test switches: false makes that kind of ad not ready, to reach the callers' fallbacks.</summary>
    public static bool RewardedReady = true;
    public static bool InterstitialReady = true;

    static bool initialized;
    static bool interstitialLoaded;
    static bool rewardedLoaded;
    static string listener;

    public static void InitializeSdk()
    {
        initialized = true;
    }

    public static void SetUnityAdListener(string gameObjectName)
    {
        listener = gameObjectName;
    }

    public static void PreloadInterstitial()
    {
        interstitialLoaded = initialized;
    }

    public static void LoadRewardedInterstitial()
    {
        rewardedLoaded = initialized;
    }

    public static bool IsIncentInterstitialReady()
    {
        return rewardedLoaded && RewardedReady;
    }

    public static void ShowRewardedInterstitial()
    {
        if (!IsIncentInterstitialReady())
            return;
        rewardedLoaded = false;
        Host.Print("[ads] AppLovin rewarded video shown");
        Send("REWARDAPPROVEDINFO");
        Send("HIDDENREWARDED");
    }

    public static void ShowInterstitial()
    {
        if (!interstitialLoaded || !InterstitialReady)
            return;
        interstitialLoaded = false;
        Host.Print("[ads] AppLovin interstitial shown");
        Send("DISPLAYEDINTER");
        Send("HIDDENINTER");
    }

    static void Send(string ev)
    {
        GameObject target = listener == null ? null : GameObject.Find(listener);
        if (target == null)
            Host.Print("[ads] AppLovin listener '" + listener + "' not found, event " + ev + " lost");
        else
            target.SendMessage("onAppLovinEventReceived", ev);
    }
}
