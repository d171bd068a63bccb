/*
 * Drives the loading screen between runs. Awake picks the caption from the static sType and
 * advances the seasonal level-art rotation once the tutorial is done. It then switches on the
 * current season's object, cleans up and saves PlayerPrefs. Start waits briefly, longer for kSkip,
 * and then loads the Game scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Loader : MonoBehaviour
{
    public enum Type
    {
        kNone, kReplay, kLevelUp, kSkip
    }

    /// <summary>
    /// Loads per art season.
    /// </summary>
    const int kLevelArtCount = 5;

    /// <summary>
    /// Static, so the value outlives scene loads. It chooses the caption in Awake and the delay in
    /// Start.
    /// </summary>
    public static Type sType = Type.kNone;

    public GameObject mSummerGo;
    public GameObject mFallGo;
    public GameObject mSpringGo;
    public GameObject mWinterGo;

    void Awake()
    {
        Text lText = transform.FindChild("Canvas/Text").GetComponent<Text>();

        switch (sType)
        {
            case Type.kNone:
                {
                    lText.text = "Loading...";
                }
                break;

            case Type.kReplay:
                {
                    lText.text = "Retry";
                }
                break;

            case Type.kLevelUp:
                {
                    lText.text = "Skill Up!";
                }
                break;

            case Type.kSkip:
                {
                    lText.text = "Skill Down!";
                }
                break;
        }

        // Update art rotations

        NoStatInt lTutIndex = NoStats.Instance().GetIntStat("TutorialIndex");

        NoStatString lArt = NoStats.Instance().GetStringStat("LevelArt");
        NoStatInt lCount = NoStats.Instance().GetIntStat("LevelArtCount");
        // Rotation only counts after the tutorial index reaches the tutorial count. The counter
        // rises on every load; at kLevelArtCount it wraps to 0 and the season moves on. For
        // example, count 4 becomes 5, resets to 0, and Summer turns to Fall.
        if (lTutIndex.value >= HudTutorial.kTutorialCount)
        {
            lCount.SetStat(lCount.value + 1);
            if (lCount.value == kLevelArtCount)
            {
                lCount.SetStat(0);
                // Next level art
                switch (lArt.value)
                {
                    // Seasons cycle Summer, Fall, Winter, Spring. An unrecognized value is left
                    // unchanged.
                    case "Summer":  lArt.SetStat("Fall");    break;
                    case "Fall":    lArt.SetStat("Winter");  break;
                    case "Winter":  lArt.SetStat("Spring");  break;
                    case "Spring":  lArt.SetStat("Summer");  break;
                }
            }
        }

        // Only the current season's object is switched on, and an unrecognized art name switches
        // on none.
        switch (lArt.value)
        {
            case "Summer":  mSummerGo.SetActive(true);    break;
            case "Fall":    mFallGo.SetActive(true);    break;
            case "Winter":  mWinterGo.SetActive(true);  break;
            case "Spring":  mSpringGo.SetActive(true);  break;
        }

        NoUtil.Cleanup();
        PlayerPrefs.Save();
    }

    IEnumerator Start()
    {
        // kSkip holds the screen for 1.5 s and every other type for 0.25 s before the Game scene
        // loads.
        switch (sType)
        {
            default:
            {
                yield return new WaitForSeconds(0.25f);
            }
            break;

            case Type.kSkip:
            {
                yield return new WaitForSeconds(1.5f);
            }
            break;
        }

        Application.LoadLevel("Game");
    }
}
