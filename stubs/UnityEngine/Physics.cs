// Stand-in for the Unity engine (UnityEngine.dll): a plain rigid body and the collider that a trigger
// message carries. It detects no collisions: the host delivers the trigger messages. Not the real engine.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public float mass = 1;
        public Vector3 velocity, angularVelocity;
        public bool useGravity = true;

        /// <summary>Changes the velocity by force over mass times the fixed step.</summary>
        public void AddForce(Vector3 force) => velocity += force / mass * Time.fixedDeltaTime;
        public void AddRelativeForce(Vector3 force) => AddForce(transform.rotation * force);
        public void AddRelativeTorque(float x, float y, float z) => angularVelocity += transform.rotation * new Vector3(x, y, z) / mass * Time.fixedDeltaTime;

        /// <summary>The physics step: gravity, then the move by the velocity.</summary>
        internal void Step()
        {
            if (useGravity)
                velocity.y -= 9.81f * Time.fixedDeltaTime;
            transform.position += velocity * Time.fixedDeltaTime;
        }
    }

    public class Collider : Component { }
}
