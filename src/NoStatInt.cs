using UnityEngine;

/// <summary>
/// An int stat read from and written to PlayerPrefs under its name.
/// </summary>
public class NoStatInt
{
    private string mName;
    private int mDefault;

    public NoStatInt(string inName, int inDefault)
    {
        mName = inName;
        mDefault = inDefault;
    }

    public int value
    {
        get { return PlayerPrefs.GetInt(mName, mDefault); }
    }

    /// <summary>
    /// Writes to PlayerPrefs in memory; inIsSave also writes them to storage at once.
    /// </summary>
    public void SetStat(int inValue, bool inIsSave = false)
    {
        PlayerPrefs.SetInt(mName, inValue);

        if (inIsSave)
        {
            PlayerPrefs.Save();
        }
    }
}
