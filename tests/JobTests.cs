/*
 * Drives the game end to end through xUnit. Most tests open a Play session, seeded with saved stat
 * lines such as "Level=4", with Play.kPlayed, or with a flag. They step it with Wait, WaitUntil,
 * Tap, Key, Launch and Die, then assert on the scene name, the visible texts, the saved stats, the
 * player's body and transforms, and the lines logged in mLines. Every session is disposed by its
 * using, so a test that needs a second launch opens a second session after the first closes. Waits
 * are chosen to fall on either side of a transition, so one check sees the state before it and the
 * next sees the state after.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job of the design, played through the start as a player would.
/// </summary>
public class JobTests
{
    [Fact]
    public void StartAppliesMobileDefaultsAndLoadsGameAfterOneSecond()
    {
        using Play lPlay = new Play();
        // 0.95 s stops just short of the one-second load, so Splash is still current while the
        // sleep and frame-rate defaults are already in place; 0.2 s more (1.15 s in all) passes
        // it.
        lPlay.Wait(0.95f);
        Assert.Equal("Splash", lPlay.Scene);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.Equal(60, Application.targetFrameRate);
        lPlay.Wait(0.2f);
        Assert.Equal("Game", lPlay.Scene);
    }

    [Fact]
    public void TitleShowsOnFirstLaunchOnlyAndATapLeadsToTheTutorial()
    {
        using (Play lPlay = new Play())
        {
            // 1.55 s is past the load but leaves the nested Title child still scaled below 1; 0.2
            // s later, at 1.75 s, its scale is exactly 1.
            lPlay.Wait(1.55f);
            Assert.Contains("Bounce Ninja", lPlay.Texts());
            Assert.Contains("sound: Whoosh (pitch 1.00)", lPlay.mLines);
            Assert.True(lPlay.Find("Title").transform.Find("Title").localScale.x < 1f);
            lPlay.Wait(0.2f);
            Assert.Equal(1f, lPlay.Find("Title").transform.Find("Title").localScale.x);
            lPlay.Tap("TapButton");
            Assert.Contains("Land on the blocks to bounce along", lPlay.Texts());
            Assert.DoesNotContain("Bounce Ninja", lPlay.Texts());
            // Escape is pressed so that the stats are written and Saved() can show the title
            // marked as seen.
            lPlay.Key(KeyCode.Escape);
            Assert.Contains("IsTitleShown=1", lPlay.Saved());
        }

        // A second session seeded with that saved line goes straight to the tutorial text after
        // 1.1 s, without the title.
        using (Play lPlay = new Play("IsTitleShown=1"))
        {
            lPlay.Wait(1.1f);
            Assert.Contains("Land on the blocks to bounce along", lPlay.Texts());
            Assert.DoesNotContain("Bounce Ninja", lPlay.Texts());
        }
    }

    [Fact]
    public void TutorialPageBuildsItsPatternStartsAtATapAndReplaysOrMovesOn()
    {
        using Play lPlay = new Play("IsTitleShown=1");
        lPlay.Wait(1.1f);
        // The first tutorial page is a fixed five-section pattern, one Spike3Mid between two gaps.
        Assert.Equal(new[] { "Start", "Empty2", "Spike3Mid", "Empty2", "Finish" }, lPlay.SectionNames());
        lPlay.Tap("TapButton");
        // Only 0.1 s after the tap the body already moves right, and the start prompt is gone.
        lPlay.Wait(0.1f);
        Assert.True(lPlay.Body.velocity.x > 0f);
        Assert.DoesNotContain("Tap to start", lPlay.Texts());

        // WaitUntil runs the game until the end-of-page buttons exist; Replay rebuilds the same
        // page within 0.5 s.
        lPlay.WaitUntil(() => lPlay.Find("Next") != null);
        lPlay.Tap("Replay");
        lPlay.Wait(0.5f);
        Assert.Contains("Land on the blocks to bounce along", lPlay.Texts());

        lPlay.Tap("TapButton");
        lPlay.WaitUntil(() => lPlay.Find("Next") != null);
        // Next shows Loading... at once. Within 0.5 s TutorialIndex is stored as 1 and the second
        // page is up, told apart by its prompt and a Bounce1Mid section.
        lPlay.Tap("Next");
        Assert.Contains("Loading...", lPlay.Texts());
        lPlay.Wait(0.5f);
        Assert.Equal(1, lPlay.Stat("TutorialIndex"));
        Assert.Contains("Tap to stomp down", lPlay.Texts());
        Assert.Contains("Bounce1Mid", lPlay.SectionNames());
    }

    /// <summary>
    /// Seeding TutorialIndex=2 starts on the last page, so its Next leads to a normal round: the
    /// skill caption, the start prompt and a level that begins with Start.
    /// </summary>
    [Fact]
    public void LastTutorialPageLeadsToNormalPlay()
    {
        using Play lPlay = new Play("IsTitleShown=1", "TutorialIndex=2");
        lPlay.Wait(1.1f);
        lPlay.Tap("TapButton");
        lPlay.WaitUntil(() => lPlay.Find("Next") != null);
        lPlay.Tap("Next");
        lPlay.Wait(0.5f);
        Assert.Contains("Skill 1", lPlay.Texts());
        Assert.Contains("Tap to start", lPlay.Texts());
        Assert.Equal("Start", lPlay.SectionNames()[0]);
    }

    [Fact]
    public void LoaderCaptionsTheReasonShowsTheSeasonSavesAndWaits()
    {
        using Play lPlay = new Play(Play.kPlayed);
        lPlay.Launch();
        lPlay.WaitUntil(() => lPlay.Find("Play") != null);
        // Play on the results screen opens Loader at once with the skill-up caption and the Summer
        // art, and it has already saved LevelArtCount=1. Within 0.3 s the scene is Game again.
        lPlay.Tap("Play");
        Assert.Equal("Loader", lPlay.Scene);
        Assert.Contains("Skill Up!", lPlay.Texts());
        Assert.NotNull(lPlay.Find("Summer"));
        Assert.Contains("LevelArtCount=1", lPlay.Saved());
        lPlay.Wait(0.3f);
        Assert.Equal("Game", lPlay.Scene);

        lPlay.Launch();
        // After a death, Skip shows "Skill Down!". Here the scene is still Loader at 1.4 s and has
        // only become Game by 1.6 s, unlike the first pass, which was back in Game within 0.3 s.
        lPlay.Die();
        lPlay.Tap("Skip");
        Assert.Contains("Skill Down!", lPlay.Texts());
        lPlay.Wait(1.4f);
        Assert.Equal("Loader", lPlay.Scene);
        lPlay.Wait(0.2f);
        Assert.Equal("Game", lPlay.Scene);
    }

    [Fact]
    public void LevelIsStartThenGapAndPatternPerLengthThenGapAndFinishChainedAtConnect()
    {
        using Play lPlay = new Play(Play.kPlayed.Append("LevelLength=3").ToArray());
        lPlay.Wait(1.1f);
        System.Collections.Generic.List<LevelSection> lSections = lPlay.Sections();
        // With LevelLength=3 there is one gap-plus-Spike3Mid pair per unit of length between Start
        // and a closing gap and Finish: 1 + 3·2 + 2 = 9 sections.
        Assert.Equal(new[] { "Start", "Empty2", "Spike3Mid", "Empty2", "Spike3Mid", "Empty2", "Spike3Mid", "Empty2", "Finish" }, lPlay.SectionNames());
        for (int i = 1; i < lSections.Count; i++)
        {
            // Each section's origin must lie on the previous section's Connect child. Assert.Equal
            // goes through Vector3.Equals, so this match is exact, not the tolerant ==.
            Assert.Equal(lSections[i - 1].transform.Find("Connect").position, lSections[i].transform.position);
        }
        // The Spike3 locator in the third section (the first Spike3Mid) must have an active,
        // pooled Spike3 object at its position; == allows the 1e-5 tolerance.
        Transform lLocator = lSections[2].transform.Find("Spike3");
        Assert.Contains(EngineHost.GetSceneObjects(), inGo => inGo.name == "Spike3" && inGo.activeSelf && inGo.transform.position == lLocator.position);
    }

    [Fact]
    public void RoundShowsTheSkillAndTheFirstTapShowsScoreZeroAndLaunches()
    {
        using Play lPlay = new Play(Play.kPlayed.Append("Level=4").ToArray());
        lPlay.Wait(1.1f);
        // A saved Level of 4 is shown as "Skill 5". Before the first tap the body is kinematic, so
        // it cannot move.
        Assert.Contains("Skill 5", lPlay.Texts());
        Assert.Contains("Tap to start", lPlay.Texts());
        Assert.True(lPlay.Body.isKinematic);
        lPlay.Tap("TapButton");
        Assert.DoesNotContain("Tap to start", lPlay.Texts());
        Assert.Contains("0", lPlay.Texts());
        // The first tap sets the horizontal speed to exactly 10 and lifts the player above
        // HostScenes.kPlayerStart in the same step. The score text "0" appears at that moment.
        Assert.Equal(10f, lPlay.Body.velocity.x);
        Assert.True(lPlay.Player.position.y > HostScenes.kPlayerStart.y);
    }

    [Fact]
    public void TapStompsAndLandingOnABlockBounces()
    {
        using Play lPlay = new Play(Play.kPlayed);
        lPlay.Launch();
        // Waiting for a fall and then a rise catches the first landing. Dust is logged at the
        // block, and the velocity is (10, 12.5, 0) within Vector3's tolerance.
        lPlay.WaitUntil(() => lPlay.Body.velocity.y < 0f);
        lPlay.WaitUntil(() => lPlay.Body.velocity.y > 0f);
        Assert.Contains("particles: Dust(Clone) at (11.75, 0.40, -1.00)", lPlay.mLines);
        Assert.True(lPlay.Body.velocity == new Vector3(10f, 12.5f, 0f));
        Assert.Contains(lPlay.mLines, inLine => inLine.StartsWith("sound: Jump"));

        // A tap 0.1 s into the bounce stomps: the vertical speed is at once -30 or lower, and the
        // Whoosh sound plays.
        lPlay.Wait(0.1f);
        lPlay.Tap("TapButton");
        Assert.True(lPlay.Body.velocity.y <= -30f);
        Assert.Contains("sound: Whoosh (pitch 1.00)", lPlay.mLines);
    }

    [Fact]
    public void BounceBlockSuperBouncesAndGlides()
    {
        using Play lPlay = new Play(Play.kPlayed);
        lPlay.Launch();
        // The Spike3 group is swapped for a Bounce1 group, so the first landing gives a vertical
        // speed above the plain bounce's 12.5, here more than 15.
        lPlay.Replace("Spike3", "Bounce1");
        lPlay.WaitUntil(() => lPlay.mLines.Contains("sound: Bounce (pitch 1.00)"));
        lPlay.Wait(0.05f);
        Assert.True(lPlay.Body.velocity.y > 15f);
        lPlay.WaitUntil(() => lPlay.Body.velocity.y < 0f);
        // Half a second after the rise turns into a fall, the vertical speed is still above -2,
        // which is the glide the test name refers to.
        lPlay.Wait(0.5f);
        Assert.True(lPlay.Body.velocity.y > -2f);
        Assert.Contains("particles: Bounce(Clone) at (11.75, 0.00, -1.00)", lPlay.mLines);
    }

    [Fact]
    public void BoostBlockSpeedsUpOnce()
    {
        using Play lPlay = new Play(Play.kPlayed);
        lPlay.Launch();
        lPlay.Replace("Spike3", "Boost1");
        // At the rise after the block near x 11.75, the speed has gone from 10 to 12. Calling
        // FireBoost again by hand must not log a second Boost sound, because Assert.Single needs
        // exactly one.
        lPlay.WaitUntil(() => lPlay.Body.velocity.y > 0f && lPlay.Player.position.x > 11f);
        Assert.Equal(12f, lPlay.Body.velocity.x);
        lPlay.Player.GetComponent<Player>().FireBoost();
        Assert.Single(lPlay.mLines, "sound: Boost (pitch 1.00)");
    }

    [Fact]
    public void CrumbleBlockHidesAndDropsTheGroupCollider()
    {
        using Play lPlay = new Play(Play.kPlayed);
        lPlay.Launch();
        // Replace returns the new group, so its Col collider and the block's Crumble/Vis can be
        // checked once the crumble sound is logged.
        GameObject lGroup = lPlay.Replace("Spike3", "Crumble1");
        lPlay.WaitUntil(() => lPlay.mLines.Any(inLine => inLine.StartsWith("sound: Crumble")));
        Assert.False(lGroup.transform.Find("Col").gameObject.activeSelf);
        Assert.False(lGroup.transform.Find("Block0/Crumble/Vis").gameObject.activeSelf);
        Assert.Contains("particles: SummerCrumble(Clone) at (11.75, 0.00, -1.00)", lPlay.mLines);
        // 0.05 s after the crumble the player is rising, so the landing still bounced before the
        // collider went.
        lPlay.Wait(0.05f);
        Assert.True(lPlay.Body.velocity.y > 0f);
    }

    [Fact]
    public void ReflectTriggerTurnsThePlayerItsVisAndTheCameraLead()
    {
        using Play lPlay = new Play(Play.kPlayed);
        lPlay.Launch();
        // The spike group is replaced by Spike3 again, with 3 as an extra argument. The test then
        // waits for the horizontal speed to turn negative.
        lPlay.Replace("Spike3", "Spike3", 3f);
        lPlay.WaitUntil(() => lPlay.Body.velocity.x < 0f);
        // 0.2 s after the turn, the Vis is mirrored with an x scale of -1, and the camera has
        // moved to the player's left, leading in the new direction.
        lPlay.Wait(0.2f);
        Assert.Equal(-1f, lPlay.Player.Find("Vis").localScale.x);
        Assert.True(lPlay.Camera.position.x < lPlay.Player.position.x);
    }

    [Fact]
    public void DeathHidesTheNinjaPlaysParticlesShakesTheCameraAndEndsTheRound()
    {
        using Play lPlay = new Play(Play.kPlayed);
        lPlay.Launch();
        // A stomp started at x 6.75 is what leads to this death.
        lPlay.WaitUntil(() => lPlay.Player.position.x >= 6.75f);
        lPlay.Tap("TapButton");
        lPlay.WaitUntil(() => lPlay.mLines.Contains("sound: Death (pitch 1.00)"));
        Assert.False(lPlay.Player.Find("Vis").gameObject.activeSelf);
        Assert.Contains(lPlay.mLines, inLine => inLine.StartsWith("particles: DeathParticles"));
        // 0.05 s after the death sound the camera's y is off its rest height of 2, which is the
        // shake. By 0.35 s it is back at exactly 2, and by 0.55 s the round shows "Ouch!".
        lPlay.Wait(0.05f);
        Assert.NotEqual(2f, lPlay.Camera.position.y);
        lPlay.Wait(0.3f);
        Assert.Equal(2f, lPlay.Camera.position.y);
        lPlay.Wait(0.2f);
        Assert.Contains("Ouch!", lPlay.Texts());
    }

    /// <summary>
    /// Each case puts a pooled object in the path: a Death1 at (7.5, 3) or a SpikeStatic1 at
    /// (11.75, 0). The only check is that WaitUntil sees the death sound, with 2 as its second
    /// argument.
    /// </summary>
    [Theory]
    [InlineData("Death1", 7.5f, 3f)]
    [InlineData("SpikeStatic1", 11.75f, 0f)]
    public void SawsAndStaticSpikesKill(string inName, float inX, float inY)
    {
        using Play lPlay = new Play(Play.kPlayed);
        lPlay.Launch();
        lPlay.Place(LevelObjectPool.Instance().GetGameObject(inName), inX, inY);
        lPlay.WaitUntil(() => lPlay.mLines.Contains("sound: Death (pitch 1.00)"), 2f);
    }

    [Fact]
    public void StarsGiveTheirPointsSparksAndBounceTheScore()
    {
        using Play lPlay = new Play(Play.kPlayed);
        lPlay.Launch();
        // A small and a medium star are placed along the arc of the first jump. The score must
        // reach 6 and later 16.
        lPlay.Place(LevelArtPool.Instance().GetGameObject("StarSmall"), 5.25f, 2.3f);
        lPlay.Place(LevelArtPool.Instance().GetGameObject("StarMed"), 6.25f, 2.8f);
        lPlay.WaitUntil(() => lPlay.Texts().Contains("6"));
        // Right after a pickup the score text is scaled below 1. 0.25 s after the second pickup it
        // is back at exactly 1.
        RectTransform lScore = lPlay.Find("ScoreText").GetComponent<RectTransform>();
        Assert.True(lScore.localScale.x < 1f);
        Assert.Contains(lPlay.mLines, inLine => inLine.StartsWith("particles: Spark(Clone)"));
        lPlay.WaitUntil(() => lPlay.Texts().Contains("16"));
        Assert.Contains("sound: StarLarge (pitch 1.00)", lPlay.mLines);
        lPlay.Wait(0.25f);
        Assert.Equal(1f, lScore.localScale.x);
    }

    [Fact]
    public void BlocksSpawnAMediumStarOnTheGroupsFirstHitAndASmallOneOnAStomp()
    {
        using Play lPlay = new Play(Play.kPlayed);
        lPlay.Launch();
        // The first hit on a block group spawns a StarMed at exactly (11.75, 0.5, 0).
        lPlay.WaitUntil(() => lPlay.mLines.Contains("sound: StarSpawnMed (pitch 1.00)"));
        Assert.Equal(new Vector3(11.75f, 0.5f, 0f), lPlay.Find("StarMed").transform.position);

        // A stomp started at x 19.5 spawns a small star. The medium spawn sound must still appear
        // once only, because the group's first hit has already passed.
        lPlay.WaitUntil(() => lPlay.Player.position.x >= 19.5f);
        lPlay.Tap("TapButton");
        lPlay.WaitUntil(() => lPlay.mLines.Contains("sound: StarSpawnSmall (pitch 1.00)"));
        Assert.Single(lPlay.mLines, "sound: StarSpawnMed (pitch 1.00)");
    }

    [Fact]
    public void GameOverAddsTheScoreToStarsRaisesTheHighScoreAndReportsIt()
    {
        using Play lPlay = new Play(Play.kPlayed.Append("StarCount=7").ToArray());
        lPlay.Wait(1.1f);
        // Opening the leaderboard before play logs the current best. Its last word is parsed into
        // lBest, which int.TryParse leaves at 0 if it is not a number.
        NoGameCenter.sInstance.OpenLeaderboard(string.Empty, LeaderboardTimeScope.AllTime);
        int.TryParse(lPlay.mLines.Last().Split(' ').Last(), out int lBest);
        lPlay.Tap("TapButton");
        lPlay.WaitUntil(() => lPlay.Find("Leaderboard") != null);
        // 7 saved stars plus the round's 10 points give 17, and the high score becomes 10. The
        // leaderboard then reports the greater of the earlier best and 10.
        Assert.Equal(17, lPlay.Stat("StarCount"));
        Assert.Equal(10, lPlay.Stat("HighScore"));
        lPlay.Tap("Leaderboard");
        Assert.Equal("leaderboard '' (AllTime): best " + System.Math.Max(lBest, 10), lPlay.mLines.Last());
    }

    [Fact]
    public void ResultsShowTheScoreAndNewHighWithFanfareAndOfferPlayShareAndMore()
    {
        using Play lPlay = new Play(Play.kPlayed);
        lPlay.Launch();
        lPlay.WaitUntil(() => lPlay.Find("Play") != null);
        // The exact strings matter, including the space before the line break in "New High \n10".
        Assert.Contains("I got 10!", lPlay.Texts());
        Assert.Contains("New High \n10", lPlay.Texts());
        Assert.Contains("ad: interstitial shown", lPlay.mLines);
        // The high-score sound and particles come 0.2 s after the results screen opens.
        lPlay.Wait(0.2f);
        Assert.Contains("sound: HighScore (pitch 1.00)", lPlay.mLines);
        Assert.Contains(lPlay.mLines, inLine => inLine.StartsWith("particles: HighScore(Clone)"));

        // Share opens a share sheet whose text holds the score, and MoreGames opens a URL with the
        // prefix checked. Play then starts the skill-up loader.
        lPlay.Tap("Share");
        Assert.Contains(lPlay.mLines, inLine => inLine.StartsWith("share sheet: ") && inLine.Contains("I scored 10"));
        lPlay.Tap("MoreGames");
        Assert.Contains(lPlay.mLines, inLine => inLine.StartsWith("url opened: market://"));
        lPlay.Tap("Play");
        Assert.Contains("Skill Up!", lPlay.Texts());
    }

    [Fact]
    public void ReplayAfterDeathRetriesTheSameLevelOrSkipsDown()
    {
        using Play lPlay = new Play(Play.kPlayed.Append("Level=4").Append("LevelLength=5").ToArray());
        lPlay.Launch();
        System.Collections.Generic.List<string> lLevel = lPlay.SectionNames();
        lPlay.Die();
        lPlay.Wait(0.5f);
        Assert.Contains("ad: interstitial shown", lPlay.mLines);
        lPlay.Tap("Leaderboard");
        Assert.Contains(lPlay.mLines, inLine => inLine.StartsWith("leaderboard "));
        // Replay shows "Retry" and, within 0.3 s, rebuilds the same sections with IsReplay set.
        lPlay.Tap("Replay");
        Assert.Contains("Retry", lPlay.Texts());
        lPlay.Wait(0.3f);
        Assert.Equal(lLevel, lPlay.SectionNames());
        Assert.True(NoStats.Instance().GetBoolStat("IsReplay").value);

        // Dying again and choosing Skip lowers Level from 4 to 3 and clears IsReplay.
        lPlay.Launch();
        lPlay.Die();
        lPlay.Tap("Skip");
        Assert.Equal(3, lPlay.Stat("Level"));
        Assert.False(NoStats.Instance().GetBoolStat("IsReplay").value);
    }

    [Fact]
    public void FinishedLevelRaisesLevelAndLengthOnceAndTutorialRoundsNeither()
    {
        using (Play lPlay = new Play(Play.kPlayed))
        {
            lPlay.Launch();
            lPlay.WaitUntil(() => lPlay.Find("Play") != null);
            // The extra second on the results screen checks that Level and LevelLength were raised
            // only once, from 0 to 1 and from 1 to 2.
            lPlay.Wait(1f);
            Assert.Equal(1, lPlay.Stat("Level"));
            Assert.Equal(2, lPlay.Stat("LevelLength"));
        }

        // A finished tutorial page leaves both stats at their starting values, 0 and 1.
        using (Play lPlay = new Play("IsTitleShown=1"))
        {
            lPlay.Wait(1.1f);
            lPlay.Tap("TapButton");
            lPlay.WaitUntil(() => lPlay.Find("Next") != null);
            Assert.Equal(0, lPlay.Stat("Level"));
            Assert.Equal(1, lPlay.Stat("LevelLength"));
        }
    }

    [Fact]
    public void CameraFollowsWithALeadWithinTheLevelAndTheBackgroundMovesForParallax()
    {
        using Play lPlay = new Play(Play.kPlayed);
        lPlay.Launch();
        Transform lFront = lPlay.Find("Front").transform;
        Transform lMid = lPlay.Find("Mid").transform;
        lPlay.Wait(0.5f);
        // 0.5 s into the round the camera leads the player by between 2 and 3 units.
        float lLead = lPlay.Camera.position.x - lPlay.Player.position.x;
        Assert.True(lLead > 2f && lLead < 3f);
        // The Front layer has moved further left than the Mid layer, and both sit left of their
        // origins, which gives the parallax.
        Assert.True(lFront.localPosition.x < lMid.localPosition.x && lMid.localPosition.x < 0f);
        lPlay.WaitUntil(() => lPlay.Find("Play") != null);
        // At the end the camera stops short of the last Connect. For example, with the end at 40
        // and a lead of 2.5, its x may be at most 36.51.
        float lEnd = lPlay.Sections().Last().transform.Find("Connect").position.x;
        Assert.True(lPlay.Camera.position.x <= lEnd - 1f - lLead + 0.01f);
    }

    [Fact]
    public void SeasonArtComesFromTheSeasonAndSharedFolders()
    {
        using Play lPlay = new Play(Play.kPlayed.Append("LevelArt=Winter").ToArray());
        lPlay.Wait(1.1f);
        // With LevelArt=Winter the season's particles, bonsai clone and ground materials come from
        // the Winter art, and the pool also serves WinterBonsai.
        Assert.Contains(lPlay.mLines, inLine => inLine.StartsWith("particles: Winter at"));
        Assert.NotNull(lPlay.Find("WinterBonsai(Clone)"));
        Assert.Equal("WinterCap", lPlay.Find("Default").transform.Find("Vis/Ground/Cap").GetComponent<MeshRenderer>().material.name);
        Assert.Equal("WinterGround", lPlay.Find("Default").transform.Find("Vis/Ground/Column").GetComponent<MeshRenderer>().material.name);
        Assert.NotNull(LevelArtPool.Instance().GetGameObject("WinterBonsai"));
        // After the first tap a crumble group is swapped in, so that its landing logs the Winter
        // crumble particles.
        lPlay.Tap("TapButton");
        lPlay.Replace("Spike3", "Crumble1");
        lPlay.WaitUntil(() => lPlay.mLines.Any(inLine => inLine.StartsWith("particles: WinterCrumble(Clone)")));
    }

    [Fact]
    public void PlayerWearsTheNinjaSquashesOnLandingAndRaisesDust()
    {
        using Play lPlay = new Play(Play.kPlayed);
        lPlay.Launch();
        Transform lVis = lPlay.Player.Find("Vis");
        Assert.NotNull(lVis.Find("Mesh"));
        lPlay.WaitUntil(() => lPlay.Body.velocity.y > 0f && lPlay.Player.position.x > 11f);
        // On the rise after the first block the Vis is squashed or stretched on y. Assert.Equal
        // then needs it back at exactly one, compared component by component, 0.2 s later.
        Assert.True(lVis.localScale.y > 1f || lVis.localScale.y < 1f);
        Assert.Contains("particles: Dust(Clone) at (11.75, 0.40, -1.00)", lPlay.mLines);
        lPlay.Wait(0.2f);
        Assert.Equal(Vector3.one, lVis.localScale);
    }

    [Fact]
    public void EscapeReleasedQuitsAndSaves()
    {
        using Play lPlay = new Play(Play.kPlayed);
        lPlay.Wait(1.1f);
        // Escape quits, logs "quit" and saves the stats, including TutorialIndex=3 for this seeded
        // session.
        lPlay.Key(KeyCode.Escape);
        Assert.True(EngineHost.sIsQuit);
        Assert.Contains("quit", lPlay.mLines);
        Assert.Contains("TutorialIndex=3", lPlay.Saved());
    }

    [Fact]
    public void EditorKeysTapOnEveryScreenAndSkipOnReplay()
    {
        using Play lPlay = new Play(true);
        // With the flag set, each DownArrow acts as a tap: it leaves the title, starts the page,
        // and on the end-of-page screen moves on to TutorialIndex 1.
        lPlay.Wait(1.6f);
        lPlay.Key(KeyCode.DownArrow);
        Assert.Contains("Land on the blocks to bounce along", lPlay.Texts());
        lPlay.Key(KeyCode.DownArrow);
        lPlay.Wait(0.1f);
        Assert.True(lPlay.Body.velocity.x > 0f);
        lPlay.WaitUntil(() => lPlay.Find("Next") != null);
        lPlay.Key(KeyCode.DownArrow);
        Assert.Equal(1, lPlay.Stat("TutorialIndex"));

        // Setting TutorialIndex to 3 and reloading Game skips the rest of the tutorial. DownArrow
        // then starts the round, stomps at x 6.75 to die, and RightArrow on the results screen
        // acts as Skip.
        NoStats.Instance().GetIntStat("TutorialIndex").SetStat(3);
        EngineHost.LoadScene("Game");
        lPlay.Key(KeyCode.DownArrow);
        Assert.Contains("0", lPlay.Texts());
        lPlay.WaitUntil(() => lPlay.Player.position.x >= 6.75f);
        lPlay.Key(KeyCode.DownArrow);
        lPlay.WaitUntil(() => lPlay.Texts().Contains("Ouch!"));
        lPlay.Key(KeyCode.RightArrow);
        Assert.Contains("Skill Down!", lPlay.Texts());
    }

    [Fact]
    public void DownArrowDoesNothingOutsideTheEditor()
    {
        using Play lPlay = new Play();
        // Without the flag, DownArrow at 1.6 s leaves the title on screen.
        lPlay.Wait(1.6f);
        lPlay.Key(KeyCode.DownArrow);
        Assert.Contains("Bounce Ninja", lPlay.Texts());
    }

    [Fact]
    public void NoUtilAndNoUtilTimeHelpersGiveRightResults()
    {
        // Seven digits get two separators, one after each group of three counted from the right.
        Assert.Equal("1,234,567", NoUtil.GetComaSeperatedValue("1234567"));
        // (0, 1, 0) is the foot of the perpendicular from (3, 1, 0) onto the line through the
        // origin and (0, 2, 0).
        Assert.Equal(new Vector3(0f, 1f, 0f), NoUtil.GetClosestPointOnLine(Vector3.zero, new Vector3(0f, 2f, 0f), new Vector3(3f, 1f, 0f)));
        // 3725.5 s = 3600 + 2·60 + 5 + 0.5, so the parts are 1 h, 2 min, 5 s and 5 tenths, and
        // GetFloat turns them back into 3725.5.
        NoUtilTime lTime = NoUtilTime.GetTime(3725.5f);
        Assert.Equal(new[] { 1, 2, 5, 5 }, new[] { lTime.mHours, lTime.mMinutes, lTime.mSeconds, lTime.mTenths });
        Assert.Equal(3725.5f, NoUtilTime.GetFloat(lTime));
    }
}
