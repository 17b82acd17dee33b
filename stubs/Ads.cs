// Stand-ins for the ad SDKs that src/ calls: AdMob's native banners (admob), Heyzap, StartApp, AppLovin and
// Unity Ads (UnityEngine.Advertisements). No ad network is reached here: each question whether an ad is
// available, ready or preloaded answers false, and each show, load or banner call prints one line naming it.
using System;

namespace admob
{
    public enum AdPosition
    {
        MIDDLE_LEFT
    }

    public class AdSize
    {
        public AdSize(int width, int height)
        {
        }
    }

    public class Admob
    {
        static readonly Admob instance = new Admob();

        public static Admob Instance()
        {
            return instance;
        }

        public void showNativeBannerRelative(AdSize size, AdPosition position, int marginY, string adUnitId, string instanceName)
        {
            Console.WriteLine("admob: show native banner " + instanceName);
        }

        public void removeNativeBanner(string instanceName)
        {
            Console.WriteLine("admob: remove native banner " + instanceName);
        }
    }
}

namespace Heyzap
{
    public static class HZInterstitialAd
    {
        public static bool isAvailable()
        {
            return false;
        }

        public static void show()
        {
            Console.WriteLine("Heyzap: show interstitial");
        }
    }
}

namespace StartApp
{
    public static class StartAppWrapper
    {
        public static void showAd()
        {
            Console.WriteLine("StartApp: show ad");
        }

        public static void loadAd()
        {
            Console.WriteLine("StartApp: load ad");
        }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady()
        {
            return false;
        }

        public static void Show()
        {
            Console.WriteLine("Unity Ads: show ad");
        }
    }
}

public static class AppLovin
{
    public static bool HasPreloadedInterstitial()
    {
        return false;
    }

    public static void ShowInterstitial()
    {
        Console.WriteLine("AppLovin: show interstitial");
    }

    public static void PreloadInterstitial()
    {
        Console.WriteLine("AppLovin: preload interstitial");
    }
}
