// Part of the start (host/), which plays the Unity engine's part: registers the scenes and Resources, loads
// Splash, and carries out the player's commands (wait, tap, key, screen).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class GameHost
{
    /// <summary>
    /// Points PlayerPrefs at inPrefsFile, registers everything and loads Splash.
    /// </summary>
    public static void Start(string inPrefsFile, bool inIsEditor)
    {
        EngineHost.Reset();
        PlayerPrefs.SetFile(inPrefsFile);
        Application.isEditor = inIsEditor;
        HostScenes.Register();
        HostPrefabs.Register();
        HostLevel.Register();
        EngineHost.LoadScene("Splash");
    }

    /// <summary>
    /// One command line: "wait S", "tap NAME", "key NAME" or "screen".
    /// </summary>
    public static void Run(string inLine)
    {
        string[] lParts = inLine.Trim().Split(new char[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        if (lParts.Length == 0)
        {
            return;
        }

        string lArg = lParts.Length > 1 ? lParts[1].Trim() : string.Empty;
        float lSeconds;
        KeyCode lKey;
        switch (lParts[0])
        {
            case "wait" when float.TryParse(lArg, NumberStyles.Float, CultureInfo.InvariantCulture, out lSeconds):
                EngineHost.RunSeconds(lSeconds);
                break;
            case "tap":
                Tap(lArg);
                break;
            case "key" when Enum.TryParse(lArg, out lKey):
                EngineHost.PressKey(lKey);
                break;
            case "screen":
                Screen();
                break;
            default:
                EngineHost.Print("unknown command: " + inLine.Trim() + " (wait S, tap NAME, key Escape|DownArrow|RightArrow, screen)");
                break;
        }
    }

    /// <summary>
    /// Presses the active button of that name for one frame and releases it the next.
    /// </summary>
    public static void Tap(string inName)
    {
        GameObject lButton = EngineHost.GetSceneObjects().Find(inGo => inGo.name == inName && inGo.activeInHierarchy && inGo.GetComponent<IPointerDownHandler>() != null);
        if (lButton == null)
        {
            EngineHost.Print("no active button: " + inName);
            return;
        }

        foreach (IPointerDownHandler lHandler in lButton.GetComponents<IPointerDownHandler>())
        {
            lHandler.OnPointerDown(new PointerEventData());
        }
        EngineHost.Frame();
        foreach (IPointerUpHandler lHandler in lButton.GetComponents<IPointerUpHandler>())
        {
            lHandler.OnPointerUp(new PointerEventData());
        }
        EngineHost.Frame();
    }

    /// <summary>
    /// The scene, its active texts and buttons, and in Game the score and the player and camera positions.
    /// </summary>
    public static void Screen()
    {
        List<string> lTexts = new List<string>();
        List<string> lButtons = new List<string>();
        string lSeason = null;
        foreach (GameObject lGo in EngineHost.GetSceneObjects())
        {
            if (!lGo.activeInHierarchy)
            {
                continue;
            }
            Text lText = lGo.GetComponent<Text>();
            if (lText != null && lText.text != string.Empty)
            {
                lTexts.Add("\"" + lText.text.Replace("\n", " ") + "\"");
            }
            if (lGo.GetComponent<NoButtonEvents>() != null)
            {
                lButtons.Add(lGo.name);
            }
            if (lGo.transform.parent == null && Array.IndexOf(HostPrefabs.kSeasons, lGo.name) >= 0)
            {
                lSeason = lGo.name;
            }
        }

        EngineHost.Print("scene: " + EngineHost.sSceneName);
        EngineHost.Print("texts: " + string.Join(", ", lTexts));
        EngineHost.Print("buttons: " + string.Join(", ", lButtons));
        if (lSeason != null)
        {
            EngineHost.Print("season: " + lSeason);
        }

        GameScore lScore = UnityEngine.Object.FindObjectOfType<GameScore>();
        if (lScore != null)
        {
            EngineHost.Print("score: " + GetScore(lScore));
            EngineHost.Print("player: " + UnityEngine.Object.FindObjectOfType<Player>().transform.position);
            EngineHost.Print("camera: " + UnityEngine.Object.FindObjectOfType<Camera>().transform.position);
        }
    }

    public static int GetScore(GameScore inScore)
    {
        return (int)typeof(GameScore).GetField("mScore", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(inScore);
    }
}
