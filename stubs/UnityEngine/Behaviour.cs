// Stand-in for the Unity engine (UnityEngine.Behaviour): a component that can be enabled and disabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        private bool mEnabled = true;

        public bool enabled
        {
            get { return mEnabled; }
            set
            {
                if (mEnabled != value)
                {
                    mEnabled = value;
                    EngineHost.OnEnabledChanged(this);
                }
            }
        }
    }
}
