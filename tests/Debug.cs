using Xunit;
using UnityEngine;
public class DebugTests
{
    [Fact]
    public void Dbg()
    {
        using Play lPlay = new Play(Play.kPlayed);
        lPlay.Launch();
        GameObject g = lPlay.Replace("Spike3", "Boost1");
        System.Console.Error.WriteLine("placed " + g.name + " " + g.transform.position + " col " + g.transform.Find("Col").GetComponent<BoxCollider>().WorldMin() );
        for (int i = 0; i < 80; i++) { lPlay.Wait(1/60f); System.Console.Error.WriteLine(lPlay.Player.position + " " + lPlay.Body.velocity); }
        foreach (var l in lPlay.mLines) System.Console.Error.WriteLine(l);
    }
}
