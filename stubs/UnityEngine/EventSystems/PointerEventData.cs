// Stand-in for the Unity engine (UnityEngine.EventSystems.PointerEventData): a tap's data.
namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }
}
