// Stand-in for the share plug-in: no share sheet here, so it prints what the sheet would hold.
using UnityEngine;

public class NoShare : MonoBehaviour
{
    public static NoShare sInstance;

    private void Awake()
    {
        sInstance = this;
    }

    public void Share(string inMessage, string inUrl, string inSubject, bool inIsScreenshot)
    {
        EngineHost.Print("share sheet: " + inSubject + " | " + inMessage + " | " + inUrl);
    }
}
