/*
 * Builds one shared registry on the first call to Instance, reading all defaults once; each stat
 * object is then made on its first request, and the same object is returned after that. A later
 * line for a name overrides an earlier one. A name with no default line throws, and so does one
 * name asked for as two types, since the cached object fails the cast.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Named stats kept in PlayerPrefs. Each name has one stat object; its default comes from the
/// "Stats" text resource, one "Name value" line each.
/// </summary>
public class NoStats
{
    private static NoStats sInstance;

    private Dictionary<string, string> mDefaults;
    private Dictionary<string, object> mStats;

    public static NoStats Instance()
    {
        if (sInstance == null)
        {
            sInstance = new NoStats();
        }

        return sInstance;
    }

    private NoStats()
    {
        mDefaults = new Dictionary<string, string>();
        mStats = new Dictionary<string, object>();

        TextAsset lText = Resources.Load("Stats") as TextAsset;
        foreach (string lLine in lText.text.Split('\n'))
        {
            // Trimming also drops a trailing '\r'; "Lives  3", with two spaces, splits into three
            // parts and is skipped.
            string[] lParts = lLine.Trim().Split(' ');
            if (lParts.Length == 2)
            {
                mDefaults[lParts[0]] = lParts[1];
            }
        }
    }

    public NoStatBool GetBoolStat(string inName)
    {
        if (!mStats.ContainsKey(inName))
        {
            mStats[inName] = new NoStatBool(inName, bool.Parse(mDefaults[inName]));
        }

        return (NoStatBool)mStats[inName];
    }

    public NoStatInt GetIntStat(string inName)
    {
        if (!mStats.ContainsKey(inName))
        {
            mStats[inName] = new NoStatInt(inName, int.Parse(mDefaults[inName]));
        }

        return (NoStatInt)mStats[inName];
    }

    public NoStatString GetStringStat(string inName)
    {
        if (!mStats.ContainsKey(inName))
        {
            mStats[inName] = new NoStatString(inName, mDefaults[inName]);
        }

        return (NoStatString)mStats[inName];
    }
}
