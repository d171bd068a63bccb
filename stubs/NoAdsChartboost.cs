// Stand-in for the interstitial ad plug-in: no ad service here, so it prints what a person would see.
using UnityEngine;

public class NoAdsChartboost
{
    public static void ShowInterstitial()
    {
        EngineHost.Print("ad: interstitial shown");
    }
}
