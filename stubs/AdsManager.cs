// Stand-in for the ad service, which is not rebuilt here: an interstitial is only announced.
using System;

public class AdsManager
{
    public static AdsManager Instance { get; } = new AdsManager();

    public void ShowInterstitial()
    {
        Console.WriteLine("Interstitial ad shown");
    }
}
