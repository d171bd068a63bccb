// Stand-in for the Unity engine (UnityEngine.Rigidbody): a body moved by its velocity each fixed step.
// There is no built-in gravity; the scripts apply it.
namespace UnityEngine
{
    public sealed class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
        public RigidbodyConstraints constraints;

        private Vector3 mAcceleration;
        private Vector3 mVelocityChange;

        /// <summary>
        /// Forces wait for the next physics step, as in Unity; a kinematic body ignores them. The mass is 1.
        /// </summary>
        public void AddForce(Vector3 inForce, ForceMode inMode)
        {
            if (isKinematic)
            {
                return;
            }

            switch (inMode)
            {
                case ForceMode.Force: mAcceleration += inForce; break;
                case ForceMode.Acceleration: mAcceleration += inForce; break;
                case ForceMode.Impulse: mVelocityChange += inForce; break;
                case ForceMode.VelocityChange: mVelocityChange += inForce; break;
            }
        }

        public void AddForce(float inX, float inY, float inZ, ForceMode inMode)
        {
            AddForce(new Vector3(inX, inY, inZ), inMode);
        }

        public void MovePosition(Vector3 inPosition)
        {
            transform.position = inPosition;
        }

        internal void Integrate(float inDeltaTime)
        {
            if (!isKinematic)
            {
                velocity += mVelocityChange + mAcceleration * inDeltaTime;
                if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) velocity.x = 0f;
                if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) velocity.y = 0f;
                if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) velocity.z = 0f;
                transform.position += velocity * inDeltaTime;
            }

            mAcceleration = Vector3.zero;
            mVelocityChange = Vector3.zero;
        }
    }
}
