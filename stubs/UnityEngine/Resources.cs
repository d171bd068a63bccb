// Stand-in for the Unity engine (UnityEngine.Resources): prefabs and assets the host registers by path, and the
// text files under src/Resources as TextAsset.
namespace UnityEngine
{
    public static class Resources
    {
        public static Object Load(string inPath)
        {
            return EngineHost.LoadAsset(inPath);
        }

        /// <summary>
        /// Everything in the folder and its subfolders, in the order the host registered it.
        /// </summary>
        public static Object[] LoadAll(string inPath)
        {
            return EngineHost.LoadAllAssets(inPath);
        }

        public static void UnloadUnusedAssets()
        {
        }
    }
}
