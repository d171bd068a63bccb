// Stand-in for the Unity engine (UnityEngine.RectTransform): the transform of a UI element.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        internal RectTransform()
        {
        }

        /// <summary>
        /// With no layout here, the anchored position is the local position.
        /// </summary>
        public Vector3 anchoredPosition3D
        {
            get { return localPosition; }
            set { localPosition = value; }
        }
    }
}
