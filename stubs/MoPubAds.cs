// Stand-in for the MoPub ad service's Unity plug-in (not the real one): the ad unit ids and the
// calls the game makes, each printing one line to standard error. No ad is fetched or shown.
using System;

public enum MoPubAdPosition
{
    TopLeft
}

public static class MoPubAds
{
    public static string _interstitialOnGpEndId = "interstitial-gameplay-end";
    public static string _interstitialOnExit = "interstitial-exit";
    public static string _bannerAdUnitId = "banner";

    public static void loadAd(string adUnitId)
    {
        Console.Error.WriteLine("ad: load " + adUnitId);
    }

    public static void showAd(string adUnitId)
    {
        Console.Error.WriteLine("ad: show " + adUnitId);
    }

    public static void initBanner(string adUnitId, MoPubAdPosition position)
    {
        Console.Error.WriteLine("ad: banner " + adUnitId + " at " + position);
    }

    public static void showBanner()
    {
        Console.Error.WriteLine("ad: show banner");
    }

    public static void hideBanner()
    {
        Console.Error.WriteLine("ad: hide banner");
    }
}
