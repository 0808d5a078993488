// Stand-in for the Google Mobile Ads (AdMob) SDK: a plain stand-in, only the members the scripts
// and the plug-in interfaces in src/GoogleMobileAds call. No ads exist here: a requested ad is
// loaded at once, and showing a loaded ad just prints a line.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public enum AdPosition
    {
        Top
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);

        readonly int width;
        readonly int height;

        AdSize(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public override string ToString()
        {
            return width + "x" + height;
        }
    }

    public class AdRequest
    {
        AdRequest()
        {
        }

        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = request != null;
        }

        // Shows the loaded ad once; without a loaded ad nothing happens.
        public void Show()
        {
            if (!loaded)
                return;
            loaded = false;
            Host.Print("[ads] AdMob interstitial shown (unit " + adUnitId + ")");
        }
    }

    public class BannerView
    {
        readonly string adUnitId;
        readonly AdSize adSize;
        readonly AdPosition position;
        bool loaded;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.adSize = adSize;
            this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = request != null;
        }

        public void Show()
        {
            if (loaded)
                Host.Print("[ads] AdMob banner shown (unit " + adUnitId + ", " + adSize + ", " + position + ")");
        }
    }
}
