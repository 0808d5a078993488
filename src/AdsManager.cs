/*
 * Keeps one persistent ad object that spreads rewarded-video requests over three networks and
 * turns a finished video into a game reward. ShowRewardAds stores the reward kind and bumps a
 * counter whose remainder mod 3 picks the first network; each network method falls back to another
 * network, or to a plain AppLovin interstitial, when its video is not ready. Rewards come back
 * through AdColony's finish hook, the Unity Ads result callback and messages from the AppLovin
 * listener, and all of them end in SendReward.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;

public class AdsManager : MonoBehaviour {
    /// <summary>
    /// Incremented on every reward request; its remainder mod 3 picks the first network and also
    /// steers every fallback branch.
    /// </summary>
    int adsCount;
    private static AdsManager instance;
    public static AdsManager Instance {
        get { return AdsManager.instance; }
    }

    public string appId_Android = string.Empty;
    public string zoneString_Android = string.Empty;
    string appId = string.Empty;
    string zoneString = string.Empty;
    private BannerView bannerView;
    private InterstitialAd interstitial;
    /// <summary>
    /// Reward kind read later by SendReward; each request overwrites it, so a callback pays
    /// whatever kind was asked for last.
    /// </summary>
    int rewardNum;

    /// <summary>
    /// Set just before a fallback interstitial is shown, so RewardByFullBanner pays once when that
    /// interstitial closes, then clears it.
    /// </summary>
    bool failToShowMovieAds = false;
    // Use this for initialization
    void Awake() {
        // The first instance survives scene loads; any later copy destroys its own GameObject, so
        // Instance stays the first one.
        if (instance == null) {
            DontDestroyOnLoad(this.gameObject);
            instance = this;
        } else {
            DestroyObject(gameObject);
        }
    }

    void Start () {
        appId = appId_Android;
        zoneString = zoneString_Android;

        // The hook is assigned before Configure, so finished-video results reach ResultAdcolony.
        AdColony.OnVideoFinished = ResultAdcolony;

        AdColony.Configure("1.0", appId, new string[] { zoneString });

        this.interstitial = new InterstitialAd("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
        AdRequest.Builder builder = new AdRequest.Builder();
        AdRequest request = builder.Build();
        interstitial.LoadAd(request);

        StartCoroutine(BannerviewShow());
        AppLovin.InitializeSdk();
        AppLovin.PreloadInterstitial();
        AppLovin.LoadRewardedInterstitial();
        AppLovin.SetUnityAdListener("ApplovinListener"); 
    }
    IEnumerator BannerviewShow()
    {
        // The banner is created, loaded and shown only after a ten-second delay.
        yield return new WaitForSeconds(10f);
        this.bannerView = new BannerView("YOUR_ADMOB_BANNER_UNIT_ID", AdSize.Banner, AdPosition.Top);
        AdRequest.Builder builder = new AdRequest.Builder();
        AdRequest request = builder.Build();
        bannerView.LoadAd(request);
        bannerView.Show();

    }
    private void RewardByFullBanner()
    {
        if (failToShowMovieAds)
        {
            SendReward();
            failToShowMovieAds = false;
        }
    }
    public void ShowAdmobFullBanner()
    {
        this.interstitial.Show();
        // A new request is loaded straight after showing, so the next call has an ad to show.
        AdRequest.Builder builder = new AdRequest.Builder();
        AdRequest request = builder.Build();
        interstitial.LoadAd(request);
    }

    public void ShowRewardAds(int adsNum)
    {
        rewardNum = adsNum;
        adsCount++;
        {
            // Example: the first call makes adsCount 1 and goes to AdColony, the second 2 goes to
            // Unity Ads, the third 3 (remainder 0) goes to AppLovin, then it repeats.
            if(adsCount %3 == 1)
            {
                AdcolonyReward();
            }else if(adsCount % 3 == 2)
            {
                UnityAdsReward();
            }else
            {
                ApplovinAdsReward();
            }
        }
    }

    /// <summary>
    /// Traced through the three methods, remainder 1 tries AdColony, Unity, AppLovin, then an
    /// interstitial; remainder 2 tries Unity, AppLovin, AdColony, then an interstitial; remainder 0
    /// tries AppLovin, AdColony, Unity, then an interstitial.
    /// </summary>
    void ApplovinAdsReward()
    {
        // Check if Incentivized Interstitial is ready to be displayed
        if (AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial();
        }else if(adsCount % 3 == 1)
        {
            failToShowMovieAds = true;
            AppLovin.ShowInterstitial();
        }else if (adsCount % 3 == 2)
        {
            AdcolonyReward();
        }else if (adsCount % 3 == 0)
        {
            AdcolonyReward();
        }
    }

    void AdcolonyReward()
    {
        if (AdColony.IsVideoAvailable(zoneString))
        {
            Debug.Log(gameObject.name + " triggered playing a video ad.");
            AdColony.ShowVideoAd(zoneString);
        }else if(adsCount % 3 == 1)
        {
            UnityAdsReward();
        }else if (adsCount % 3 == 2)
        {
            failToShowMovieAds = true;
            AppLovin.ShowInterstitial();
        }else if (adsCount % 3 == 0)
        {
            UnityAdsReward();
        }
    }

    /// <summary>
    /// Pays only when AdColony reports the video as shown.
    /// </summary>
    void ResultAdcolony(bool ad_shown)
    {
        if (ad_shown)
        {
            SendReward();
        }
    }

    void UnityAdsReward()
    {
        if (UnityEngine.Advertisements.Advertisement.IsReady("rewardedVideo"))
        {
            UnityEngine.Advertisements.ShowOptions options = new UnityEngine.Advertisements.ShowOptions();
            options.resultCallback = ResultUnity;
            UnityEngine.Advertisements.Advertisement.Show("rewardedVideo", options);
        }else if (adsCount % 3 == 1)
        {
            ApplovinAdsReward();
        }else if (adsCount % 3 == 2)
        {
            ApplovinAdsReward();
        }else if (adsCount % 3 == 0)
        {
            failToShowMovieAds = true;
            AppLovin.ShowInterstitial();
        }
    }

    /// <summary>
    /// Only a finished video pays; skipped and failed results give nothing.
    /// </summary>
    void ResultUnity(UnityEngine.Advertisements.ShowResult result)
    {
        switch (result)
        {
            case UnityEngine.Advertisements.ShowResult.Finished:
                SendReward();
                break;
            case UnityEngine.Advertisements.ShowResult.Skipped:
                break;
            case UnityEngine.Advertisements.ShowResult.Failed:
                break;
        }
    }

    void SendReward()
    {
        SoundManager.Instance.SuccessSound();
        // A rewardNum outside 0 to 3 still plays the success sound but sends no reward message.
        if(rewardNum == 0)
        {
            GameObject.Find("PoroManager").SendMessage("SuccessToPoroBuffByAds");
        }else if(rewardNum == 1)
        {
            GameObject.Find("RewardManager").SendMessage("SuccessActiveSpeedUp");
        }else if (rewardNum == 2)
        {
            GameObject.Find("RewardManager").SendMessage("SuccessRewardGoldByAds");
        }else if (rewardNum == 3)
        {
            GameObject.Find("RewardManager").SendMessage("SuccessToWatchRewardByAds");
        }
    }
}
