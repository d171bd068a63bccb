// Part of the start (host/), which plays the Unity engine's part: builds the Splash, Loader and Game scenes
// with the objects, components and inspector values the scripts look up.
using UnityEngine;

public static class HostScenes
{
    /// <summary>
    /// The player rests on the Start section's blocks, half its section length in.
    /// </summary>
    public static readonly Vector3 kPlayerStart = new Vector3(HostLevel.kSectionLength * 0.5f, 0.4f, 0f);

    public static void Register()
    {
        // Each scene is registered with its builder; GameHost.Start then loads Splash by name.
        EngineHost.RegisterScene("Splash", BuildSplash);
        EngineHost.RegisterScene("Loader", BuildLoader);
        EngineHost.RegisterScene("Game", BuildGame);
    }

    private static void BuildSplash()
    {
        // The Splash scene is a single object with the Splash component.
        HostBuild.Make("Splash", null, typeof(Splash));
    }

    private static void BuildLoader()
    {
        GameObject lLoaderGo = HostBuild.Make("Loader", null, typeof(Loader));
        Transform lCanvas = HostBuild.MakeUi("Canvas", lLoaderGo.transform);
        HostBuild.MakeText("Text", lCanvas, "Loading...");

        Loader lLoader = lLoaderGo.GetComponent<Loader>();
        // Season roots are created inactive at scene root, under the names in kSeasons;
        // GameHost.Screen reports a season only when one of them is active.
        lLoader.mSummerGo = HostBuild.MakeInactive("Summer", null);
        lLoader.mFallGo = HostBuild.MakeInactive("Fall", null);
        lLoader.mWinterGo = HostBuild.MakeInactive("Winter", null);
        lLoader.mSpringGo = HostBuild.MakeInactive("Spring", null);
    }

    private static void BuildGame()
    {
        // The GameScore placed here is what GameHost.Screen finds in order to print the score,
        // which it reads from the private mScore field through reflection.
        HostBuild.Make("Game", null, typeof(Game), typeof(GameLevel), typeof(GameScore), typeof(GameReload), typeof(GameQuit),
            typeof(NoSound), typeof(NoGameCenter), typeof(NoShare));

        GameObject lLevel = HostBuild.Make("Level", null, typeof(Level), typeof(LevelBuilder), typeof(LevelFx));
        // Fall, Winter and Spring get inactive particle children of Level; no Summer particles are
        // made.
        foreach (string lSeason in new string[] { "Fall", "Winter", "Spring" })
        {
            HostBuild.MakeParticles(lSeason, lLevel.transform).gameObject.SetActive(false);
        }

        // The player starts at kPlayerStart with a Rigidbody and the player components; its
        // collider is on the child "Col".
        GameObject lPlayer = HostBuild.Make("Player", null, kPlayerStart.x, kPlayerStart.y, typeof(Player), typeof(Rigidbody),
            typeof(PlayerControl), typeof(PlayerHealth), typeof(PlayerPhysics), typeof(PlayerVis), typeof(PlayerSquash), typeof(PlayerParticles));
        HostBuild.Make("Col", lPlayer.transform, typeof(SphereCollider));

        GameObject lRig = HostBuild.Make("CameraRig", null, typeof(GameCamera), typeof(GameCameraFollow), typeof(GameCameraBackground));
        GameObject lCamera = HostBuild.Make("Camera", lRig.transform, typeof(Camera));
        // The camera sits 2 above and 10 behind its rig, and Background sits 30 in front of the
        // camera, at z 20 from the rig.
        lCamera.transform.localPosition = new Vector3(0f, 2f, -10f);
        HostBuild.Make("Background", lCamera.transform).transform.localPosition = new Vector3(0f, 0f, 30f);

        BuildHud();

        HostBuild.Make("Home", null, typeof(Home));

        // At y -12, 100000 wide and 2 tall, this box catches anything that falls to between -13
        // and -11 and treats it as a kDeath trigger.
        GameObject lKill = HostBuild.Make("KillTrigger", null, 0f, -12f);
        HostBuild.AddBox(lKill, 0f, 0f, 100000f, 2f, true);
        HostBuild.AddTrigger(lKill, TriggerType.Type.kDeath);
    }

    private static void BuildHud()
    {
        GameObject lHud = HostBuild.Make("Hud", null, typeof(Hud), typeof(HudTitle), typeof(HudTutorial), typeof(HudInGame), typeof(HudReplay), typeof(HudResults));
        Transform lCanvas = HostBuild.MakeUi("Canvas", lHud.transform);

        Transform lTitle = HostBuild.MakeUi("Title", lCanvas);
        HostBuild.MakeText("Title", lTitle, "Bounce Ninja");
        // Button names repeat across panels (TapButton three times; Replay, MoreGames and
        // Leaderboard twice each), and GameHost.Tap presses the first active match, so the panel
        // that is active decides which one is pressed.
        HostBuild.MakeButton("TapButton", lTitle, "Tap to start");
        // The Title panel starts inactive, so its button cannot be tapped until it is shown.
        lTitle.gameObject.SetActive(false);

        Transform lTutorial = HostBuild.MakeUi("Tutorial", lCanvas);
        string[] lPages = { "Land on the blocks to bounce along", "Tap to stomp down", "Stomp on a block to arm its spikes" };
        for (int i = 0; i < lPages.Length; i++)
        {
            // Each page is a UI object named Page0 to Page2, holding a Text child.
            HostBuild.MakeText("Text", HostBuild.MakeUi("Page" + i, lTutorial), lPages[i]);
        }
        HostBuild.MakeButton("TapButton", lTutorial, "Tap to play");
        Transform lTutorialReplay = HostBuild.MakeUi("Replay", lTutorial);
        HostBuild.MakeText("Text", lTutorialReplay, "Again or next?");
        Transform lTutorialButtons = HostBuild.MakeUi("Buttons", lTutorialReplay);
        HostBuild.MakeButton("Replay", lTutorialButtons, "Replay");
        HostBuild.MakeButton("Next", lTutorialButtons, "Next");
        // The tutorial's Replay and Next prompt starts hidden.
        lTutorialReplay.gameObject.SetActive(false);

        Transform lInGame = HostBuild.MakeUi("InGame", lCanvas);
        HostBuild.MakeText("ScoreText", lInGame, "0");
        HostBuild.MakeText("TapText", lInGame, "Tap to start");
        // The in-game TapButton has an empty label, so Screen leaves its text out but still lists
        // the button.
        HostBuild.MakeButton("TapButton", lInGame, string.Empty);

        Transform lReplay = HostBuild.MakeUi("Replay", lCanvas);
        HostBuild.MakeText("Text", lReplay, "Ouch!");
        Transform lReplayRight = HostBuild.MakeUi("RightButtons", lReplay);
        HostBuild.MakeButton("Replay", lReplayRight, "Replay");
        HostBuild.MakeButton("Skip", lReplayRight, "Skip");
        Transform lReplayLeft = HostBuild.MakeUi("LeftButtons", lReplay);
        HostBuild.MakeButton("Leaderboard", lReplayLeft, "Leaderboard");
        HostBuild.MakeButton("MoreGames", lReplayLeft, "More Games");

        Transform lResults = HostBuild.MakeUi("Results", lCanvas);
        // The results texts start empty, and Screen skips empty texts until they are filled.
        HostBuild.MakeText("ShareText", lResults, string.Empty);
        HostBuild.MakeText("ScoreText", lResults, string.Empty);
        Transform lResultsLeft = HostBuild.MakeUi("LeftButtons", lResults);
        HostBuild.MakeButton("MoreGames", lResultsLeft, "More Games");
        HostBuild.MakeButton("Leaderboard", lResultsLeft, "Leaderboard");
        Transform lResultsRight = HostBuild.MakeUi("RightButtons", lResults);
        HostBuild.MakeButton("Share", lResultsRight, "Share");
        HostBuild.MakeButton("Play", lResultsRight, "Play");
    }
}
