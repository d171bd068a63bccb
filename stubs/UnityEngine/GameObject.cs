// Stand-in for the Unity engine (UnityEngine.GameObject): a named node with components, active or not.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> mComponents = new List<Component>();
        internal bool mActiveSelf = true;
        internal bool mIsPrefab;
        internal bool mIsDestroyed;
        internal Func<GameObject> mFactory;
        private readonly Transform mTransform;

        public GameObject(string inName) : this(inName, new Type[0])
        {
        }

        /// <summary>
        /// Naming RectTransform among the types gives the object a RectTransform as its transform, as in Unity.
        /// </summary>
        public GameObject(string inName, params Type[] inComponents)
        {
            name = inName;
            mIsPrefab = EngineHost.IsBuildingPrefab;
            mTransform = Array.IndexOf(inComponents, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            mTransform.mGameObject = this;
            mComponents.Add(mTransform);
            EngineHost.Register(this);

            for (int i = 0; i < inComponents.Length; i++)
            {
                if (!typeof(Transform).IsAssignableFrom(inComponents[i]))
                {
                    AddComponent(inComponents[i]);
                }
            }
        }

        public Transform transform { get { return mTransform; } }

        public bool activeSelf { get { return mActiveSelf; } }

        public bool activeInHierarchy
        {
            get { return mActiveSelf && (mTransform.parent == null || mTransform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool inValue)
        {
            if (mActiveSelf == inValue)
            {
                return;
            }

            bool lWasActive = activeInHierarchy;
            mActiveSelf = inValue;
            if (lWasActive != activeInHierarchy)
            {
                EngineHost.OnActiveChanged(this, !lWasActive);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type inType)
        {
            Component lComponent = (Component)Activator.CreateInstance(inType, true);
            lComponent.mGameObject = this;
            mComponents.Add(lComponent);
            EngineHost.OnComponentAdded(lComponent);
            return lComponent;
        }

        /// <summary>
        /// A type that is neither a component nor an interface gives default here; Unity throws an
        /// ArgumentException for it instead.
        /// </summary>
        public T GetComponent<T>()
        {
            for (int i = 0; i < mComponents.Count; i++)
            {
                if (mComponents[i] is T)
                {
                    return (T)(object)mComponents[i];
                }
            }

            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> lResult = new List<T>();
            for (int i = 0; i < mComponents.Count; i++)
            {
                if (mComponents[i] is T)
                {
                    lResult.Add((T)(object)mComponents[i]);
                }
            }

            return lResult.ToArray();
        }
    }
}
