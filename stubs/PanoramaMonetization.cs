// Stand-in for the ad service: it shows no ads, it prints the one it was asked for.
using System;

public class PanoramaMonetization
{
    public static readonly PanoramaMonetization Instance = new PanoramaMonetization();

    public void ShowBannerAd() => Console.WriteLine("ad: banner");

    public void ShowInterstitial() => Console.WriteLine("ad: interstitial");
}
