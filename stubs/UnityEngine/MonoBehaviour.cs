// Stand-in for the Unity engine (UnityEngine.MonoBehaviour): a script that gets Unity's messages and runs coroutines.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool mIsAwake;
        internal bool mIsStarted;
        internal bool mIsEnableSent;

        /// <summary>
        /// Runs at once to the first yield; gives null on an inactive object, where Unity refuses it.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator inRoutine)
        {
            return EngineHost.StartCoroutine(this, inRoutine);
        }
    }
}
