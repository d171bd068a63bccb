using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game as host/ builds and runs it, with its own PlayerPrefs file. The engine is one static world, so
/// tests run one at a time.
/// </summary>
public sealed class Play : IDisposable
{
    /// <summary>
    /// Prefs of a player who has seen the title and finished the tutorial.
    /// </summary>
    public static readonly string[] kPlayed = { "IsTitleShown=1", "TutorialIndex=3" };

    public readonly List<string> mLines = new List<string>();
    private readonly string mPrefs = Path.GetTempFileName();

    public Play(bool inIsEditor, params string[] inPrefs)
    {
        File.WriteAllLines(mPrefs, inPrefs);
        EngineHost.sOut = TextWriter.Null;
        EngineHost.HandlePrinted += mLines.Add;
        Loader.sType = Loader.Type.kNone;
        UnityEngine.Random.InitState(7);
        GameHost.Start(mPrefs, inIsEditor);
    }

    public Play(params string[] inPrefs) : this(false, inPrefs)
    {
    }

    public void Dispose()
    {
        EngineHost.HandlePrinted -= mLines.Add;
        EngineHost.Reset();
        File.Delete(mPrefs);
        Assert.DoesNotContain(mLines, inLine => inLine.StartsWith("error:"));
    }

    public string Scene { get { return EngineHost.sSceneName; } }
    public Transform Player { get { return UnityEngine.Object.FindObjectOfType<Player>().transform; } }
    public Rigidbody Body { get { return Player.GetComponent<Rigidbody>(); } }
    public Transform Camera { get { return UnityEngine.Object.FindObjectOfType<Camera>().transform; } }

    public void Wait(float inSeconds) { EngineHost.RunSeconds(inSeconds); }
    public void Tap(string inName) { GameHost.Tap(inName); }
    public void Key(KeyCode inKey) { EngineHost.PressKey(inKey); }
    public int Stat(string inName) { return NoStats.Instance().GetIntStat(inName).value; }
    public string[] Saved() { return File.ReadAllLines(mPrefs); }

    /// <summary>
    /// Runs frames until the condition holds, at most inSeconds of game time.
    /// </summary>
    public void WaitUntil(Func<bool> inCondition, float inSeconds = 10f)
    {
        for (int i = 0; i < inSeconds * 60f && !inCondition(); i++)
        {
            EngineHost.Frame();
        }
        Assert.True(inCondition(), "condition not met in time");
    }

    public GameObject Find(string inName)
    {
        return EngineHost.GetSceneObjects().Find(inGo => inGo.name == inName && inGo.activeInHierarchy);
    }

    public List<string> Texts()
    {
        List<string> lTexts = new List<string>();
        foreach (GameObject lGo in EngineHost.GetSceneObjects())
        {
            if (lGo.activeInHierarchy && lGo.GetComponent<Text>() != null)
            {
                lTexts.Add(lGo.GetComponent<Text>().text);
            }
        }
        return lTexts;
    }

    /// <summary>
    /// The level's sections from left to right.
    /// </summary>
    public List<LevelSection> Sections()
    {
        List<LevelSection> lSections = new List<LevelSection>();
        foreach (GameObject lGo in EngineHost.GetSceneObjects())
        {
            if (lGo.activeInHierarchy && lGo.GetComponent<LevelSection>() != null)
            {
                lSections.Add(lGo.GetComponent<LevelSection>());
            }
        }
        lSections.Sort((inA, inB) => inA.transform.position.x.CompareTo(inB.transform.position.x));
        return lSections;
    }

    public List<string> SectionNames()
    {
        return Sections().ConvertAll(inSection => inSection.name);
    }

    /// <summary>
    /// From a finished tutorial to the launch of a round.
    /// </summary>
    public void Launch()
    {
        Wait(1.1f);
        Tap("TapButton");
    }

    /// <summary>
    /// Puts a pooled level object where the named one stood, raised by inRaise, and hides the old one.
    /// </summary>
    public GameObject Replace(string inOld, string inNew, float inRaise = 0f)
    {
        GameObject lOld = EngineHost.GetSceneObjects().Find(inGo => inGo.name == inOld && inGo.activeInHierarchy && inGo.transform.parent == null);
        lOld.SetActive(false);
        return Place(LevelObjectPool.Instance().GetGameObject(inNew), lOld.transform.position.x, lOld.transform.position.y + inRaise);
    }

    public GameObject Place(GameObject inGo, float inX, float inY)
    {
        inGo.transform.position = new Vector3(inX, inY, 0f);
        inGo.SetActive(true);
        return inGo;
    }

    /// <summary>
    /// Stomps at the top of the first bounce, so the player falls into the gap and dies.
    /// </summary>
    public void Die()
    {
        WaitUntil(() => Player.position.x >= 6.75f);
        Tap("TapButton");
        WaitUntil(() => Texts().Contains("Ouch!"));
    }
}
