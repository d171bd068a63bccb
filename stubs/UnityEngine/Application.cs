// Stand-in for the Unity engine (UnityEngine.Application): scene loads, quit, URLs and the platform.
namespace UnityEngine
{
    public static class Application
    {
        /// <summary>
        /// Set by the host when it runs as in the editor.
        /// </summary>
        public static bool isEditor { get; set; }

        public static int targetFrameRate { get; set; }

        /// <summary>
        /// A desktop player here, never a phone.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        /// <summary>
        /// Loads the named scene at the end of the current frame.
        /// </summary>
        public static void LoadLevel(string inName)
        {
            EngineHost.RequestScene(inName);
        }

        /// <summary>
        /// Saves PlayerPrefs, as Unity does on quit, and stops the host.
        /// </summary>
        public static void Quit()
        {
            PlayerPrefs.Save();
            EngineHost.sIsQuit = true;
            EngineHost.Print("quit");
        }

        public static void OpenURL(string inUrl)
        {
            EngineHost.Print("url opened: " + inUrl);
        }
    }
}
