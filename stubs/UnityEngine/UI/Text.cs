// Stand-in for the Unity engine (UnityEngine.UI.Text): a UI label's text; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;
    }
}
