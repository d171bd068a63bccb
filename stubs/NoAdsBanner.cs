// Stand-in for the banner ad plug-in: no ad service here, so it prints what a person would see.
using UnityEngine;

public class NoAdsBanner
{
    public static void ShowBanner(bool inIsTop)
    {
        EngineHost.Print("ad: banner shown at the " + (inIsTop ? "top" : "bottom"));
    }

    public static void HideBanner()
    {
        EngineHost.Print("ad: banner hidden");
    }
}
