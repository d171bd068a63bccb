// Part of the start (host/), which plays the Unity engine's part: registers the Resources prefabs of art,
// particles, the ninja, the season backgrounds and the sounds. Art, sound and materials are blank placeholders.
using System;
using UnityEngine;

public static class HostPrefabs
{
    /// <summary>
    /// These names are used for the background prefabs and the Loader's root objects;
    /// GameHost.Screen also matches them against active root objects to report the season.
    /// </summary>
    public static readonly string[] kSeasons = { "Summer", "Fall", "Winter", "Spring" };

    public static readonly string[] kSounds =
    {
        "Whoosh", "PreHighScore", "HighScore", "Crumble", "StarSmall", "StarMed", "StarLarge", "StarSpawnSmall",
        "StarSpawnMed", "Jump", "Bounce", "Boost", "Death", "LevelFinished",
    };

    public static void Register()
    {
        foreach (string lSound in kSounds)
        {
            // Each sound is an empty AudioClip named after its key and registered under
            // "Sound/<name>".
            AudioClip lClip = new AudioClip();
            lClip.name = lSound;
            EngineHost.RegisterAsset("Sound/" + lSound, lClip);
        }

        // Shared effects, each a lone ParticleSystem object registered at Particles/<name>.
        foreach (string lName in new string[] { "Boost", "Bounce", "Dust", "Spark", "HighScore" })
        {
            RegisterParticles("Particles/" + lName, lName);
        }

        foreach (string lSeason in kSeasons)
        {
            // Every season gets its own crumble effect, e.g. "Particles/Fall/Crumble", which
            // builds an object named "FallCrumble".
            RegisterParticles("Particles/" + lSeason + "/Crumble", lSeason + "Crumble");
            string lName = lSeason;
            // A season background is a root object named after the season, with empty Front and
            // Mid children.
            EngineHost.RegisterPrefab("Background/" + lSeason, () =>
            {
                GameObject lGo = HostBuild.Make(lName, null);
                HostBuild.Make("Front", lGo.transform);
                HostBuild.Make("Mid", lGo.transform);
                return lGo;
            });
            // Bonsai art is a bare object with an empty Vis child.
            EngineHost.RegisterPrefab("LevelArt/" + lSeason + "/Bonsai", () => WithVis(HostBuild.Make(lName + "Bonsai", null)));
        }

        EngineHost.RegisterPrefab("Player/Ninja", () =>
        {
            GameObject lGo = HostBuild.Make("Ninja", null);
            HostBuild.Make("Mesh", lGo.transform);
            // The ninja's death particles sit two levels down, at Fx/DeathParticles.
            HostBuild.MakeParticles("DeathParticles", HostBuild.Make("Fx", lGo.transform).transform);
            return lGo;
        });

        RegisterArt();
    }

    private static void RegisterParticles(string inPath, string inName)
    {
        EngineHost.RegisterPrefab(inPath, () => HostBuild.MakeParticles(inName, null).gameObject);
    }

    /// <summary>
    /// Adds an empty Vis child and returns the same object, so it can wrap a Make call inline.
    /// </summary>
    private static GameObject WithVis(GameObject inGo)
    {
        HostBuild.Make("Vis", inGo.transform);
        return inGo;
    }

    private static void RegisterBlockArt(string inName, params Type[] inComponents)
    {
        EngineHost.RegisterPrefab("LevelArt/Shared/" + inName, () => WithVis(HostBuild.Make(inName, null, inComponents)));
    }

    private static void RegisterArt()
    {
        EngineHost.RegisterPrefab("LevelArt/Shared/Default", () =>
        {
            // The default block art carries glow and star-spawn components; under Vis it has Mesh,
            // an inactive MeshGlow, and Ground.
            GameObject lGo = HostBuild.Make("Default", null, typeof(LevelArt), typeof(LevelArtBlockGlow), typeof(LevelArtStarSpawn));
            Transform lVis = HostBuild.Make("Vis", lGo.transform).transform;
            HostBuild.Make("Mesh", lVis);
            HostBuild.MakeInactive("MeshGlow", lVis);

            LevelArtGroundMaterial lGround = HostBuild.Make("Ground", lVis, typeof(LevelArtGroundMaterial)).GetComponent<LevelArtGroundMaterial>();
            // Winter and fall ground and cap materials go on the component; Column and Cap get
            // their own "Ground" and "Cap" materials.
            lGround.mWinterMat = MakeMaterial("WinterGround");
            lGround.mWinterCapMat = MakeMaterial("WinterCap");
            lGround.mFallMat = MakeMaterial("FallGround");
            lGround.mFallCapMat = MakeMaterial("FallCap");
            HostBuild.Make("Column", lGround.transform, typeof(MeshRenderer)).GetComponent<MeshRenderer>().material = MakeMaterial("Ground");
            HostBuild.Make("Cap", lGround.transform, typeof(MeshRenderer)).GetComponent<MeshRenderer>().material = MakeMaterial("Cap");
            return lGo;
        });
        RegisterBlockArt("Bounce", typeof(LevelArt), typeof(LevelArtBounce), typeof(LevelArtStarSpawn));
        RegisterBlockArt("Boost", typeof(LevelArt), typeof(LevelArtBoost), typeof(LevelArtStarSpawn));
        RegisterBlockArt("Crumble", typeof(LevelArt), typeof(LevelArtCrumble), typeof(LevelArtStarSpawn));
        RegisterBlockArt("Spike", typeof(LevelArt), typeof(LevelArtSpike));
        RegisterBlockArt("Saw", typeof(LevelArtSaw));
        // SpikeStatic1 to 3 art has only the Vis child and no extra components, matching the three
        // static spike widths in HostLevel.
        for (int i = 1; i <= 3; i++)
        {
            RegisterBlockArt("SpikeStatic" + i);
        }

        RegisterStar("StarSmall", LevelArtStar.Type.kSmall);
        RegisterStar("StarMed", LevelArtStar.Type.kMed);
        RegisterStar("StarLarge", LevelArtStar.Type.kLarge);
    }

    private static void RegisterStar(string inName, LevelArtStar.Type inType)
    {
        EngineHost.RegisterPrefab("LevelArt/Shared/" + inName, () =>
        {
            GameObject lGo = WithVis(HostBuild.Make(inName, null, typeof(LevelArt), typeof(LevelArtStar)));
            lGo.GetComponent<LevelArtStar>().mType = inType;
            // A star is a sphere trigger of type kStar.
            lGo.AddComponent<SphereCollider>().isTrigger = true;
            HostBuild.AddTrigger(lGo, TriggerType.Type.kStar);
            return lGo;
        });
    }

    private static Material MakeMaterial(string inName)
    {
        // A material whose only set property is its name.
        Material lMaterial = new Material();
        lMaterial.name = inName;
        return lMaterial;
    }
}
