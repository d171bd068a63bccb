// Stand-in for the Unity engine (UnityEngine.Coroutine): a running coroutine and what it waits for.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour mOwner;
        internal readonly Stack<IEnumerator> mStack = new Stack<IEnumerator>();
        internal double mResumeTime;
        internal int mStepFrame;
        internal Coroutine mWaitFor;
        internal bool mIsDone;

        internal Coroutine(MonoBehaviour inOwner, IEnumerator inRoutine)
        {
            mOwner = inOwner;
            mStack.Push(inRoutine);
        }
    }
}
