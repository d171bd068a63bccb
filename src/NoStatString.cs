using UnityEngine;

/// <summary>
/// A string stat read from and written to PlayerPrefs under its name.
/// </summary>
public class NoStatString
{
    private string mName;
    private string mDefault;

    public NoStatString(string inName, string inDefault)
    {
        mName = inName;
        mDefault = inDefault;
    }

    public string value
    {
        get { return PlayerPrefs.GetString(mName, mDefault); }
    }

    /// <summary>
    /// Writes to PlayerPrefs in memory; inIsSave also writes them to storage at once.
    /// </summary>
    public void SetStat(string inValue, bool inIsSave = false)
    {
        PlayerPrefs.SetString(mName, inValue);

        if (inIsSave)
        {
            PlayerPrefs.Save();
        }
    }
}
