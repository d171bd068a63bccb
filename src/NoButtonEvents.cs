/*
 * Forwards pointer down and up calls to two events that any number of handlers can subscribe to;
 * GameHost.Tap finds objects by this component and calls down, runs one frame, then calls up.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Passes a button's pointer down and up on as events.
/// </summary>
public class NoButtonEvents : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public delegate void OnAction<T>(T inT);

    public event OnAction<PointerEventData> HandlePointerDown;
    public event OnAction<PointerEventData> HandlePointerUp;

    public void OnPointerDown(PointerEventData inEventData)
    {
        // With no subscribers the event is null and the press is dropped silently.
        if (HandlePointerDown != null)
        {
            HandlePointerDown(inEventData);
        }
    }

    public void OnPointerUp(PointerEventData inEventData)
    {
        if (HandlePointerUp != null)
        {
            HandlePointerUp(inEventData);
        }
    }
}
