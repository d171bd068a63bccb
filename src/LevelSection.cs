/*
 * Lets other components of a level section subscribe to its activation and deactivation.
 * FireActivate and FireDeactivate call the subscribers and do nothing when there are none.
 */
using UnityEngine;

public class LevelSection : MonoBehaviour
{
    public delegate void OnAction();

    public event OnAction HandleActivate;

    public event OnAction HandleDeactivate;

    public void FireActivate()
    {
        if (HandleActivate != null)
        {
            HandleActivate();
        }
    }

    public void FireDeactivate()
    {
        if (HandleDeactivate != null)
        {
            HandleDeactivate();
        }
    }
}
