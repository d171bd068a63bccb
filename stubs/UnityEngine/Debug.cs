// Stand-in for the Unity engine (UnityEngine.Debug): prints the text.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object inMessage)
        {
            EngineHost.Print(inMessage == null ? "Null" : inMessage.ToString());
        }
    }
}
