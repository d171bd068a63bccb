// Part of the start (host/), which plays the Unity engine's part: registers the level data under Resources in
// its plainest working form (LevelPattern, LevelSection and LevelObject prefabs).
// A bounce from a block lands about kBouncePitch further on at the same height, so every block section is
// kSectionLength long with its blocks in the middle, and the gap pattern adds kGapLength: at Level 0 a level is
// finished with no taps.
using System;
using UnityEngine;
using BlockType = LevelObjectBlockGroup.BlockType;
using DamageType = LevelObjectBlockGroup.DamageType;
using LocatorType = LevelObjectLocator.Type;

public static class HostLevel
{
    /// <summary>
    /// Horizontal distance from a takeoff block to where the bounce lands at the same height.
    /// </summary>
    public const float kBouncePitch = 8.5f;
    public const float kGapLength = 2f;
    /// <summary>
    /// 8.5 - 2 = 6.5, so a section plus one gap spans exactly one bounce: a block at kMid (3.25) in
    /// one section lands at 6.5 + 2 + 3.25 = 11.75, which is kMid in the next section.
    /// </summary>
    public const float kSectionLength = kBouncePitch - kGapLength;
    /// <summary>
    /// 3.25, the center of a plain section, where its blocks sit.
    /// </summary>
    private const float kMid = kSectionLength * 0.5f;
    /// <summary>
    /// The height of a bounce's top above the block it left, at the player's center.
    /// </summary>
    private const float kApexY = 3f;

    public static void Register()
    {
        RegisterLevelObjects();
        RegisterSections();
        RegisterPatterns();
    }

    private static void RegisterLevelObjects()
    {
        // The one-letter aliases keep the rows readable; each damage array lines up index by index
        // with its block array.
        BlockType D = BlockType.kDefault;
        DamageType N = DamageType.kNone;
        DamageType S = DamageType.kSpike;
        RegisterBlockGroup("Block3", new[] { D, D, D }, new[] { N, N, N });
        RegisterBlockGroup("Block6", new[] { D, D, D, D, D, D }, new[] { N, N, N, N, N, N });
        // Spike2 has its spike on the first of its two blocks; Spike3 has it on the middle block,
        // and Spike6 on indices 1 and 4.
        RegisterBlockGroup("Spike2", new[] { D, D }, new[] { S, N });
        RegisterBlockGroup("Spike3", new[] { D, D, D }, new[] { N, S, N });
        RegisterBlockGroup("Spike6", new[] { D, D, D, D, D, D }, new[] { N, S, N, N, S, N });
        RegisterBlockGroup("Bounce1", new[] { BlockType.kBounce }, new[] { N });
        RegisterBlockGroup("Bounce3", new[] { BlockType.kBounce, BlockType.kBounce, BlockType.kBounce }, new[] { N, N, N });
        RegisterBlockGroup("Boost1", new[] { BlockType.kBoost }, new[] { N });
        RegisterBlockGroup("Crumble1", new[] { BlockType.kCrumble }, new[] { N });

        EngineHost.RegisterPrefab("LevelObject/Death1", () =>
        {
            // A sphere trigger of type kDeath, carrying the saw spawn component.
            GameObject lGo = HostBuild.Make("Death1", null, typeof(LevelObject), typeof(LevelObjectSawSpawn));
            lGo.AddComponent<SphereCollider>().isTrigger = true;
            HostBuild.AddTrigger(lGo, TriggerType.Type.kDeath);
            return lGo;
        });
        EngineHost.RegisterPrefab("LevelObject/StarSpawn", () => HostBuild.Make("StarSpawn", null, typeof(LevelObject), typeof(LevelObjectStarSpawn)));
        for (int i = 1; i <= 3; i++)
        {
            // The loop variable is copied into a local because a C# for-loop variable is shared by
            // every iteration; without the copy each factory would see the final value 4.
            int lWidth = i;
            EngineHost.RegisterPrefab("LevelObject/SpikeStatic" + lWidth, () =>
            {
                GameObject lGo = HostBuild.Make("SpikeStatic" + lWidth, null, typeof(LevelObject), typeof(LevelObjectStaticSpike));
                // Width 1 to 3 maps to enum value 0 to 2 by subtraction, so the enum's order has
                // to follow the widths.
                lGo.GetComponent<LevelObjectStaticSpike>().mType = (LevelObjectStaticSpike.Type)(lWidth - 1);
                // A lWidth-wide box, 0.5 tall and centered 0.25 up, runs from the pivot to 0.5
                // above it.
                HostBuild.AddBox(lGo, 0f, 0.25f, lWidth, 0.5f, true);
                HostBuild.AddTrigger(lGo, TriggerType.Type.kDeath);
                return lGo;
            });
        }
    }

    /// <summary>
    /// Blocks one unit apart with their tops at the pivot; "Col" is one unit deep under them, and the reflect
    /// triggers run down both sides from just under the top.
    /// </summary>
    private static void RegisterBlockGroup(string inName, BlockType[] inBlocks, DamageType[] inDamage)
    {
        EngineHost.RegisterPrefab("LevelObject/" + inName, () =>
        {
            GameObject lGo = HostBuild.Make(inName, null, typeof(LevelObject), typeof(LevelObjectBlockGroup));
            int lCount = inBlocks.Length;
            LevelObjectBlockGroup.Block[] lBlocks = new LevelObjectBlockGroup.Block[lCount];
            for (int i = 0; i < lCount; i++)
            {
                lBlocks[i] = new LevelObjectBlockGroup.Block();
                // x = i - (n - 1) / 2 centers the group on its pivot: Block3 gives -1, 0, 1 and
                // Block6 gives -2.5 through 2.5.
                lBlocks[i].mTransform = HostBuild.Make("Block" + i, lGo.transform, i - (lCount - 1) * 0.5f, 0f).transform;
                lBlocks[i].mBlockType = inBlocks[i];
                // inDamage needs at least as many entries as inBlocks.
                lBlocks[i].mDamageType = inDamage[i];
            }
            lGo.GetComponent<LevelObjectBlockGroup>().mBlocks = lBlocks;

            // A solid box centered 0.5 down and 1 tall spans from the block tops at the pivot to
            // one unit below, lCount wide; for Block3 it covers x -1.5 to 1.5.
            HostBuild.AddBox(HostBuild.Make("Col", lGo.transform), 0f, -0.5f, lCount, 1f, false);
            foreach (float lSide in new float[] { -1f, 1f })
            {
                // The triggers sit at ±(n / 2 + 0.15), just outside the collider edges; for Block3
                // that is ±1.65 against edges at ±1.5.
                GameObject lReflect = HostBuild.Make(lSide < 0f ? "ReflectLeft" : "ReflectRight", lGo.transform, lSide * (lCount * 0.5f + 0.15f), 0f);
                // 0.3 wide and 20 tall, centered 10.3 down, so each trigger spans y -0.3 to -20.3
                // and starts 0.3 under the block tops.
                HostBuild.AddBox(lReflect, 0f, -10.3f, 0.3f, 20f, true);
                HostBuild.AddTrigger(lReflect, TriggerType.Type.kReflect);
            }
            return lGo;
        });
    }

    private static void RegisterSections()
    {
        // Its block sits at kMid, which is where kPlayerStart places the player.
        RegisterSection("Start", kSectionLength, Locator("Block3", LocatorType.kNone, kMid, 0f));
        RegisterSection("Empty2", kGapLength);
        // The star is half a pitch past the block at kApexY, x = 3.25 + 4.25 = 7.5, the top of the
        // arc; this lies in the following gap, past the section end at 6.5.
        RegisterSection("Spike3Mid", kSectionLength, Locator("Spike3", LocatorType.kSpike3, kMid, 0f), Locator("StarSpawn", LocatorType.kStarSpawn, kMid + kBouncePitch * 0.5f, kApexY));
        RegisterSection("Spike6Mid", kSectionLength, Locator("Spike6", LocatorType.kSpike6, kMid, 0f));
        // High and Low move the same Spike3 up or down by one unit, so the landing is one unit
        // higher or lower.
        RegisterSection("Spike3High", kSectionLength, Locator("Spike3", LocatorType.kSpike3, kMid, 1f));
        RegisterSection("Spike3Low", kSectionLength, Locator("Spike3", LocatorType.kSpike3, kMid, -1f));
        RegisterSection("Bounce3Mid", kSectionLength, Locator("Bounce3", LocatorType.kBounce3, kMid, 0f));
        RegisterSection("Bounce1Mid", kSectionLength, Locator("Bounce1", LocatorType.kBounce1, kMid, 0f));
        RegisterSection("Boost1Mid", kSectionLength, Locator("Boost1", LocatorType.kBoost1, kMid, 0f));
        // Three separate one-block crumble groups one unit apart, laid out like Block3, so each
        // block can crumble on its own.
        RegisterSection("Crumble3Mid", kSectionLength, Locator("Crumble1", LocatorType.kCrumble1, kMid - 1f, 0f), Locator("Crumble1", LocatorType.kCrumble1, kMid, 0f),
            Locator("Crumble1", LocatorType.kCrumble1, kMid + 1f, 0f));
        // Death1 is at the same apex point as Spike3Mid's star, x 7.5 and y 3, on the path of an
        // unaltered bounce from the block.
        RegisterSection("DeathMid", kSectionLength, Locator("Block3", LocatorType.kNone, kMid, 0f), Locator("Death1", LocatorType.kDeath1, kMid + kBouncePitch * 0.5f, kApexY));
        // x = 3.25 + 8.5 - 2.5 = 9.25 and y 1, which falls 2.5 before the next landing point at
        // 11.75 and 1 above block height.
        RegisterSection("DeathLow", kSectionLength, Locator("Block3", LocatorType.kNone, kMid, 0f), Locator("SpikeStatic2", LocatorType.kSpikeStatic2, kMid + kBouncePitch - 2.5f, 1f));

        // The finish: a long block to drop back onto, under a tall finish trigger just past the landing.
        RegisterSection("Finish", kSectionLength + 3f, Locator("Block6", LocatorType.kNone, kMid + 2f, 0f));
    }

    private static Tuple<string, LocatorType, Vector3> Locator(string inName, LocatorType inType, float inX, float inY)
    {
        // Items are the locator's object name (also the level object prefab name), its locator
        // type, and its local position.
        return Tuple.Create(inName, inType, new Vector3(inX, inY, 0f));
    }

    private static void RegisterSection(string inName, float inLength, params Tuple<string, LocatorType, Vector3>[] inLocators)
    {
        EngineHost.RegisterPrefab("LevelSection/" + inName, () =>
        {
            GameObject lGo = HostBuild.Make(inName, null, typeof(LevelSection), typeof(LevelSectionObjects), typeof(LevelSectionDeactivate));
            // The Connect child sits at x = inLength, the section's far end.
            HostBuild.Make("Connect", lGo.transform, inLength, 0f);
            foreach (Tuple<string, LocatorType, Vector3> lLocator in inLocators)
            {
                // Each locator is a child named after its level object, placed at the given local
                // position, with its type set from the tuple.
                GameObject lLocatorGo = HostBuild.Make(lLocator.Item1, lGo.transform, lLocator.Item3.x, lLocator.Item3.y, typeof(LevelObjectLocator));
                lLocatorGo.GetComponent<LevelObjectLocator>().mType = lLocator.Item2;
            }
            // The name check means only the section registered as "Finish" gets the finish
            // trigger.
            if (inName == "Finish")
            {
                // x = 3.25 + 3.5 = 6.75, past the landing at 3.25 on Block6 (centered at 5.25,
                // spanning 2.25 to 8.25); the box is 1 wide and reaches 0 to 20 above.
                GameObject lFinish = HostBuild.Make("FinishTrigger", lGo.transform, kMid + 3.5f, 0f);
                HostBuild.AddBox(lFinish, 0f, 10f, 1f, 20f, true);
                HostBuild.AddTrigger(lFinish, TriggerType.Type.kFinish);
            }
            return lGo;
        });
    }

    private static void RegisterPatterns()
    {
        // Start, Finish and Gap each wrap a single section.
        RegisterPattern("Start", LevelPattern.Type.kStart, LevelPattern.IntroOrder.kFirst, "Start");
        RegisterPattern("Finish", LevelPattern.Type.kFinish, LevelPattern.IntroOrder.kFirst, "Finish");
        RegisterPattern("Gap", LevelPattern.Type.kGap, LevelPattern.IntroOrder.kFirst, "Empty2");

        // Tutorial patterns are whole levels in one pattern, Start through Finish, with an Empty2
        // gap between each pair of sections.
        RegisterPattern("Tutorial0", LevelPattern.Type.kTurorial0, LevelPattern.IntroOrder.kFirst, "Start", "Empty2", "Spike3Mid", "Empty2", "Finish");
        RegisterPattern("Tutorial1", LevelPattern.Type.kTutorial1, LevelPattern.IntroOrder.kFirst, "Start", "Empty2", "Bounce1Mid", "Empty2", "Spike6Mid", "Empty2", "Finish");
        RegisterPattern("Tutorial2", LevelPattern.Type.kTutorial2, LevelPattern.IntroOrder.kFirst, "Start", "Empty2", "Spike6Mid", "Empty2", "Finish");

        // Normal patterns hold one section each; they differ only in section and intro order.
        RegisterPattern("Spike3Mid", LevelPattern.Type.kNormal, LevelPattern.IntroOrder.kFirst, "Spike3Mid");
        RegisterPattern("Spike6Mid", LevelPattern.Type.kNormal, LevelPattern.IntroOrder.kSecond, "Spike6Mid");
        RegisterPattern("Spike3High", LevelPattern.Type.kNormal, LevelPattern.IntroOrder.kSecond, "Spike3High");
        RegisterPattern("Spike3Low", LevelPattern.Type.kNormal, LevelPattern.IntroOrder.kSecond, "Spike3Low");
        RegisterPattern("Bounce3Mid", LevelPattern.Type.kNormal, LevelPattern.IntroOrder.kThird, "Bounce3Mid");
        RegisterPattern("Boost1Mid", LevelPattern.Type.kNormal, LevelPattern.IntroOrder.kThird, "Boost1Mid");
        RegisterPattern("Crumble3Mid", LevelPattern.Type.kNormal, LevelPattern.IntroOrder.kThird, "Crumble3Mid");
        RegisterPattern("DeathMid", LevelPattern.Type.kNormal, LevelPattern.IntroOrder.kForth, "DeathMid");
        RegisterPattern("DeathLow", LevelPattern.Type.kNormal, LevelPattern.IntroOrder.kForth, "DeathLow");
    }

    /// <summary>
    /// One row for each section, each with one column.
    /// </summary>
    private static void RegisterPattern(string inName, LevelPattern.Type inType, LevelPattern.IntroOrder inOrder, params string[] inSections)
    {
        EngineHost.RegisterPrefab("LevelPattern/" + inName, () =>
        {
            GameObject lGo = HostBuild.Make(inName, null, typeof(LevelPattern));
            LevelPattern lPattern = lGo.GetComponent<LevelPattern>();
            lPattern.mType = inType;
            lPattern.mIntroOrder = inOrder;
            // Rows store section indexes into GetLevelSectionNames rather than names; a name
            // absent from that list would be stored as -1 by Array.IndexOf.
            string[] lNames = lPattern.GetLevelSectionNames();
            lPattern.mRows = new NoPattern.Row[inSections.Length];
            for (int i = 0; i < inSections.Length; i++)
            {
                lPattern.mRows[i] = new NoPattern.Row();
                lPattern.mRows[i].mColumns = new int[] { Array.IndexOf(lNames, inSections[i]) };
            }
            return lGo;
        });
    }
}
