// Stand-in for the Unity engine (UnityEngine.TextAsset).
namespace UnityEngine
{
    public sealed class TextAsset : Object
    {
        private readonly string mText;

        public TextAsset(string inText)
        {
            mText = inText;
        }

        public string text { get { return mText; } }
    }
}
