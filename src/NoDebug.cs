using UnityEngine;

/// <summary>
/// Logs its parts on one line, separated by spaces.
/// </summary>
public class NoDebug
{
    public static void Log(params string[] inParts)
    {
        Debug.Log(string.Join(" ", inParts));
    }
}
