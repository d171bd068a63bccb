// Stand-in for the Unity engine (UnityEngine.Object): base of scene objects and assets.
namespace UnityEngine
{
    public class Object
    {
        private string mName = string.Empty;

        public virtual string name
        {
            get { return mName; }
            set { mName = value; }
        }

        /// <summary>
        /// A prefab is built again from the host's factory; an asset (clip, material, text) is shared.
        /// </summary>
        public static Object Instantiate(Object inOriginal)
        {
            return EngineHost.Instantiate(inOriginal);
        }

        /// <summary>
        /// The first component of that type on an active object of the current scene, in creation order.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)(Object)EngineHost.FindObjectOfType(typeof(T));
        }

        public override string ToString()
        {
            return name;
        }
    }
}
