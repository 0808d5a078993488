// Stand-in for the AdColony ad SDK: a plain stand-in, only the members the scripts call. No ads
// exist here: a video is available once Configure has named its zone, and a show reports success
// at once through OnVideoFinished.
using UnityEngine;

public static class AdColony
{
    public delegate void VideoFinishedDelegate(bool adShown);

    /// <summary>Test switch: false makes no video available, to reach the callers' fallbacks.</summary>
    public static bool Ready = true;

    public static VideoFinishedDelegate OnVideoFinished;

    static string[] zones;

    public static void Configure(string appVersion, string appId, params string[] zoneIds)
    {
        zones = zoneIds ?? new string[0];
    }

    public static bool IsVideoAvailable(string zoneId)
    {
        return Ready && zones != null && System.Array.IndexOf(zones, zoneId) >= 0;
    }

    public static bool ShowVideoAd(string zoneId)
    {
        bool shown = IsVideoAvailable(zoneId);
        if (shown)
            Host.Print("[ads] AdColony video shown (zone " + zoneId + ")");
        if (OnVideoFinished != null)
            OnVideoFinished(shown);
        return shown;
    }
}
