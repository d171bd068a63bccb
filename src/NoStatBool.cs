using UnityEngine;

/// <summary>
/// A bool stat, kept in PlayerPrefs as 1 or 0 under its name.
/// </summary>
public class NoStatBool
{
    private string mName;
    private bool mDefault;

    public NoStatBool(string inName, bool inDefault)
    {
        mName = inName;
        mDefault = inDefault;
    }

    public bool value
    {
        get { return PlayerPrefs.GetInt(mName, mDefault ? 1 : 0) != 0; }
    }

    /// <summary>
    /// Writes to PlayerPrefs in memory; inIsSave also writes them to storage at once.
    /// </summary>
    public void SetStat(bool inValue, bool inIsSave = false)
    {
        PlayerPrefs.SetInt(mName, inValue ? 1 : 0);

        if (inIsSave)
        {
            PlayerPrefs.Save();
        }
    }
}
