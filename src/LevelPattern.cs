/*
 * Describes one level pattern: the intro order that unlocks it, its type, and a selection
 * probability. It also supplies the section names the pattern draws from. GetIntroOrderLevel turns
 * an intro order into a level number in steps of two. GetLevelSectionNames overrides the base
 * method and returns a fixed list of names grouped by order.
 */
using UnityEngine;

public class LevelPattern : NoPattern
{
    public enum IntroOrder
    {
        kFirst, kSecond, kThird, kForth, kFifth
    }

    public enum Type
    {
        kNormal, kStart, kFinish, kGap,   // No blocks
        kTurorial0, kTutorial1, kTutorial2, // handcrafted for tutorial
        kDebug
    }

    public IntroOrder mIntroOrder;
    public Type mType;

    public float mProbability = 1.0f;

    /// <summary>
    /// Maps kFirst through kFifth to 0, 2, 4, 6 and 8. Any other value falls through to 0.
    /// </summary>
    public static int GetIntroOrderLevel(IntroOrder inOrder)
    {
        switch (inOrder)
        {
            case IntroOrder.kFirst: return 0;
            case IntroOrder.kSecond: return 2;
            case IntroOrder.kThird: return 4;
            case IntroOrder.kForth: return 6;
            case IntroOrder.kFifth: return 8;
        }

        return 0;
    }

    /// <summary>
    /// Builds a new array on each call, with Start and Finish placed ahead of the order groups.
    /// </summary>
    public override string[] GetLevelSectionNames()
    {
        string[] lResult =
        {
            "Start", "Finish",

            // Single Order
            "Spike3Mid", // 0

            // Second Order
            "Empty3",
            "Spike6Mid",
            "Spike3High", "Spike3Low",
            "Empty1", "Empty2",

            // Third Order
            "Bounce3Mid",
            "Boost1Mid", "Crumble3Mid", "Bounce1Mid", "Spike2Mid", "Crumble2Mid",
            "Bounce1High",
            "Boost1High", "Crumble2High", "Crumble3High", "Crumble2Down", "Crumble2Up",
            "DeathMid",
            "DeathLow",
            "DeathHigh",
            "Crumble1Mid",
        };

        return lResult;
    }
}
