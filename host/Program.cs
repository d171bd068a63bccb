// The start (host/), which plays the Unity engine's part: loads Splash and reads commands from standard input,
// one a line, until its end. Options: --editor runs as in the editor; --prefs FILE names the PlayerPrefs file
// (default: the GAME_PREFS environment variable, else PlayerPrefs.prefs in the current folder).
using System;
using UnityEngine;

public static class Program
{
    public static int Main(string[] inArgs)
    {
        string lPrefs = Environment.GetEnvironmentVariable("GAME_PREFS");
        if (string.IsNullOrEmpty(lPrefs))
        {
            lPrefs = "PlayerPrefs.prefs";
        }
        int lPrefsIndex = Array.IndexOf(inArgs, "--prefs");
        if (lPrefsIndex >= 0 && lPrefsIndex + 1 < inArgs.Length)
        {
            lPrefs = inArgs[lPrefsIndex + 1];
        }

        GameHost.Start(lPrefs, Array.IndexOf(inArgs, "--editor") >= 0);

        string lLine;
        while (!EngineHost.sIsQuit && (lLine = Console.ReadLine()) != null)
        {
            GameHost.Run(lLine);
        }

        if (!EngineHost.sIsQuit)
        {
            Application.Quit();
        }
        return 0;
    }
}
