// Stand-in for the Unity engine (UnityEngine.KeyCode): the keys the game and the host use.
namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27,
        DownArrow = 274,
        RightArrow = 275,
    }
}
