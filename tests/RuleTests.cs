/*
 * Each test builds a Play with the prefs it needs, steps the game by frames or taps, then checks
 * printed lines, stats, saved prefs or scene texts. The deck, float-string and texture-stamp tests
 * call those classes directly and build no Play.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on, and the mends of the slips.
/// </summary>
public class RuleTests
{
    /// <summary>
    /// Each row gives the x of an optional first tap and of a second tap. Only the row with taps at
    /// 10 and 12.5 expects the death sound; a first x of 0 skips the first tap.
    /// </summary>
    [Theory]
    [InlineData(10f, 12.5f, true)]
    [InlineData(10f, 12.65f, false)]
    [InlineData(10f, 12.3f, false)]
    [InlineData(0f, 12.7f, false)]
    public void SpikeArmsOnAStompOnAnotherBlockAndSparesAPlayerNearAHarmlessNeighbour(float inFirstStompX, float inSecondStompX, bool inIsDeath)
    {
        using Play lPlay = new Play(Play.kPlayed);
        lPlay.Launch();
        // Spike6 from the pool stands where Spike3 was, so the stomps land on the new block.
        lPlay.Replace("Spike3", "Spike6");
        if (inFirstStompX > 0f)
        {
            lPlay.WaitUntil(() => lPlay.Player.position.x >= inFirstStompX);
            lPlay.Tap("TapButton");
        }
        // Waits for the player to be rising past x 9 before it aims the second tap.
        lPlay.WaitUntil(() => lPlay.Body.velocity.y > 0f && lPlay.Player.position.x > 9f);
        lPlay.WaitUntil(() => lPlay.Player.position.x >= inSecondStompX);
        lPlay.Tap("TapButton");
        lPlay.Wait(0.3f);
        // Every row, including the one-tap row, must print exactly two dust particle lines.
        Assert.Equal(2, lPlay.mLines.Count(inLine => inLine.StartsWith("particles: Dust")));
        Assert.Equal(inIsDeath, lPlay.mLines.Contains("sound: Death (pitch 1.00)"));
    }

    [Fact]
    public void OnlyPatternsOfAllowedIntroOrdersAreDrawnAndTheLengthIsCappedAtFifty()
    {
        // A saved length of 80 yields 52 even-indexed sections, 50 of them Spike3Mid.
        using (Play lPlay = new Play(Play.kPlayed.Append("LevelLength=80").ToArray()))
        {
            lPlay.Wait(0.02f);
            EngineHost.LoadScene("Game");
            lPlay.Wait(0.02f);
            // Sections come sorted by x, so keeping indices 0, 2, 4 and so on keeps every other
            // section from the left.
            List<string> lBody = lPlay.SectionNames().Where((inName, inIndex) => inIndex % 2 == 0).ToList();
            Assert.Equal(52, lBody.Count);
            Assert.Equal(50, lBody.Count(inName => inName == "Spike3Mid"));
        }

        // At Level 2, Spike6Mid must be drawn and none of the three other named patterns may be.
        using (Play lPlay = new Play(Play.kPlayed.Append("LevelLength=40").Append("Level=2").ToArray()))
        {
            EngineHost.LoadScene("Game");
            lPlay.Wait(0.02f);
            List<string> lNames = lPlay.SectionNames();
            Assert.Contains("Spike6Mid", lNames);
            Assert.DoesNotContain("Bounce3Mid", lNames);
            Assert.DoesNotContain("Boost1Mid", lNames);
            Assert.DoesNotContain("Crumble3Mid", lNames);
        }
    }

    /// <summary>
    /// Rows trace the rule: level 2 and length 3 both drop by one, to 1 and 2, while level 0 and
    /// length 1 stay unchanged.
    /// </summary>
    [Theory]
    [InlineData(2, 3, 1, 2)]
    [InlineData(0, 1, 0, 1)]
    public void SkipLowersLevelAndLengthTogetherButNeverBelowZero(int inLevel, int inLength, int inLevelAfter, int inLengthAfter)
    {
        using Play lPlay = new Play(Play.kPlayed.Append("Level=" + inLevel).Append("LevelLength=" + inLength).ToArray());
        lPlay.Launch();
        // Dying first makes the Skip button reachable for the tap below.
        lPlay.Die();
        lPlay.Tap("Skip");
        Assert.Equal(inLevelAfter, lPlay.Stat("Level"));
        Assert.Equal(inLengthAfter, lPlay.Stat("LevelLength"));
    }

    /// <summary>
    /// Rows: with TutorialIndex 3, a count of 4 moves Summer to Fall and resets the count to 0, and
    /// a count of 1 keeps Winter and becomes 2. With TutorialIndex 2, a count of 4 stays 4 and
    /// Summer stays.
    /// </summary>
    [Theory]
    [InlineData(3, 4, "Summer", "Fall", 0)]
    [InlineData(3, 1, "Winter", "Winter", 2)]
    [InlineData(2, 4, "Summer", "Summer", 4)]
    public void SeasonRotatesOnEveryFifthLoadOnceTheTutorialIsDone(int inTutorialIndex, int inCount, string inArt, string inArtAfter, int inCountAfter)
    {
        using Play lPlay = new Play("TutorialIndex=" + inTutorialIndex, "LevelArtCount=" + inCount, "LevelArt=" + inArt);
        // Loading the Loader scene is what makes the season and the saved count change.
        EngineHost.LoadScene("Loader");
        Assert.NotNull(lPlay.Find(inArtAfter));
        Assert.Contains("LevelArt=" + inArtAfter, lPlay.Saved());
        Assert.Contains("LevelArtCount=" + inCountAfter, lPlay.Saved());
    }

    [Fact]
    public void HighScoreRisesOnlyForAHigherScore()
    {
        using Play lPlay = new Play(Play.kPlayed.Append("HighScore=50").ToArray());
        lPlay.Launch();
        // An active object named Play marks the end of the round.
        lPlay.WaitUntil(() => lPlay.Find("Play") != null);
        lPlay.Wait(0.3f);
        Assert.Equal(50, lPlay.Stat("HighScore"));
        Assert.Contains("High \n50", lPlay.Texts());
        Assert.DoesNotContain("sound: HighScore (pitch 1.00)", lPlay.mLines);
    }

    [Fact]
    public void TweenStartsAtItsCurveStartAndEndsOnExactlyOne()
    {
        using Play lPlay = new Play();
        // A 0.2 s tween inside 0.5 s of frames must report 0 first, 1 last, and at least one value
        // between them.
        foreach (NoTween.Type lType in new[] { NoTween.Type.kBounce, NoTween.Type.kEaseIn })
        {
            List<float> lValues = new List<float>();
            NoTween.Instance().AddTween(lType, 0.2f, lValues.Add);
            lPlay.Wait(0.5f);
            Assert.Equal(0f, lValues[0]);
            Assert.Equal(1f, lValues[lValues.Count - 1]);
            Assert.Contains(lValues, inValue => inValue > 0f && inValue < 1f);
        }
    }

    [Fact]
    public void DeckDrawsCardsByWeightAndKeepsThemOnlyWhenReturned()
    {
        // The seed makes the counts below repeat from run to run.
        UnityEngine.Random.InitState(3);
        NoMathDeck lDeck = new NoMathDeck();
        lDeck.AddCard(1f);
        lDeck.AddCard(0f);
        // The weights 1, 0 and 3 sum to 4. Card 2 should come up about 3/4 of 4000 draws, or 3000
        // within 200, and the zero-weight card never.
        lDeck.AddCard(3f);
        int[] lCounts = new int[3];
        for (int i = 0; i < 4000; i++)
        {
            lCounts[lDeck.GetCard(true)]++;
        }
        Assert.Equal(0, lCounts[1]);
        Assert.InRange(lCounts[2], 2800, 3200);

        // A card drawn with false must not come back in the next 100 draws made with true.
        int lTaken = lDeck.GetCard(false);
        for (int i = 0; i < 100; i++)
        {
            Assert.NotEqual(lTaken, lDeck.GetCard(true));
        }
    }

    [Fact]
    public void PoolHandsOutAReturnedInstanceWhereItWasAndNullForAnUnknownName()
    {
        using Play lPlay = new Play(Play.kPlayed);
        lPlay.Wait(1.1f);
        GameObject lStar = lPlay.Place(LevelArtPool.Instance().GetGameObject("StarSmall"), 30f, 9f);
        Assert.Null(lStar.transform.parent);
        lStar.GetComponent<NoPoolInstance>().ReturnToPool();
        Assert.False(lStar.activeSelf);
        Assert.Equal(new Vector3(30f, 9f, 0f), lStar.transform.position);
        // The first get after a return yields the same instance. The second yields a different
        // one, because that instance is out again.
        Assert.Same(lStar, LevelArtPool.Instance().GetGameObject("StarSmall"));
        Assert.NotSame(lStar, LevelArtPool.Instance().GetGameObject("StarSmall"));
        Assert.Null(LevelArtPool.Instance().GetGameObject("NoSuchArt"));
    }

    [Fact]
    public void SecondReflectTurnsTheVisBack()
    {
        using Play lPlay = new Play(Play.kPlayed);
        lPlay.Launch();
        lPlay.Wait(0.3f);
        Player lPlayer = lPlay.Player.GetComponent<Player>();
        // Two reflects must bring the scale's x back to 1 and leave z at 350 degrees.
        lPlayer.FireReflect();
        lPlayer.FireReflect();
        Assert.Equal(1f, lPlay.Player.Find("Vis").localScale.x);
        Assert.Equal(350f, lPlay.Player.Find("Vis").localEulerAngles.z, 3);
    }

    [Fact]
    public void FloatStringKeepsTheDecimalsAskedFor()
    {
        // Asking for 2 decimals caps the digits but adds no padding, so 2.5 stays "2.5".
        Assert.Equal("3.14", NoUtil.GetFloatString(3.14159f, 2));
        Assert.Equal("2.5", NoUtil.GetFloatString(2.5f, 2));
    }

    [Fact]
    public void StampCutAtTheRightEdgeKeepsItsRows()
    {
        // The texture is 3 by 2 and the stamp is 2 by 2 at x 2, so only the stamp's first column
        // fits. Its 0.1 lands at index 2 and its 0.3 at 1*3+2 = 5, while index 4 is left
        // untouched.
        Color[] lTexture = new Color[6];
        Color[] lStamp = { new Color(0.1f, 0f, 0f, 1f), new Color(0.2f, 0f, 0f, 1f), new Color(0.3f, 0f, 0f, 1f), new Color(0.4f, 0f, 0f, 1f) };
        NoUtil.StampTextureColors(ref lTexture, 3, 2, ref lStamp, 2, 2, 2, 0);
        Assert.Equal(0.1f, lTexture[2].r);
        Assert.Equal(0.3f, lTexture[5].r);
        Assert.Equal(0f, lTexture[4].r);
    }

    [Fact]
    public void AngleBetweenTwoPointsTakesTheOffsetAsADirection()
    {
        using Play lPlay = new Play();
        Transform lFrom = new GameObject("From").transform;
        Transform lTo = new GameObject("To").transform;
        lTo.position = new Vector3(1f, 1f, 0f);
        Assert.Equal(45f, NoUtil.GetAngleBetweenTwoPoints(lFrom, lTo), 3);
        // Turning To by 45 degrees without moving it brings the result to 0, so To's rotation
        // counts in the angle.
        lTo.Rotate(0f, 0f, 45f);
        Assert.Equal(0f, NoUtil.GetAngleBetweenTwoPoints(lFrom, lTo), 3);
    }
}
