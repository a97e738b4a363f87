// Stand-in for the Unity engine: rigidbodies that move by their velocity and slow to rest, with no gravity and no collisions; it is not the engine.
namespace UnityEngine
{
    public enum ForceMode
    {
        Force = 0,
        Impulse = 1,
        Acceleration = 5
    }

    /// <summary>
    /// Each fixed step it adds the forces given since the last one, moves and turns its object by
    /// velocity and angularVelocity (radians per second, world axes), and slows both by drag and
    /// angularDrag; a speed below RestSpeed becomes exactly zero. Mass and inertia are 1, and
    /// useGravity changes nothing: there is no gravity.
    /// </summary>
    public class Rigidbody : Component
    {
        const float RestSpeed = 0.1f;

        public float drag = 0f;
        public float angularDrag = 0.05f;
        public float maxAngularVelocity = 7f;
        public bool useGravity = true;

        Vector3 m_Velocity;
        Vector3 m_AngularVelocity;
        Vector3 m_VelocityChange;
        Vector3 m_AngularVelocityChange;

        public Vector3 velocity
        {
            get { return m_Velocity; }
            set { m_Velocity = value; }
        }

        public Vector3 angularVelocity
        {
            get { return m_AngularVelocity; }
        }

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            m_VelocityChange += Change(force, mode);
        }

        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            m_AngularVelocityChange += Change(torque, mode);
        }

        public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            AddTorque(transform.rotation * torque, mode);
        }

        /// <summary>
        /// An impulse changes the speed at once; a force or an acceleration over one fixed step.
        /// </summary>
        static Vector3 Change(Vector3 amount, ForceMode mode)
        {
            return mode == ForceMode.Impulse ? amount : amount * Time.fixedDeltaTime;
        }

        Vector3 ClampAngular(Vector3 value)
        {
            return value.magnitude > maxAngularVelocity ? value.normalized * maxAngularVelocity : value;
        }

        void FixedUpdate()
        {
            float step = Time.fixedDeltaTime;
            m_Velocity += m_VelocityChange;
            m_AngularVelocity = ClampAngular(m_AngularVelocity + m_AngularVelocityChange);
            m_VelocityChange = Vector3.zero;
            m_AngularVelocityChange = Vector3.zero;

            transform.position += m_Velocity * step;
            float turn = m_AngularVelocity.magnitude * step * Mathf.Rad2Deg;
            if (turn > 0f)
            {
                transform.rotation = Quaternion.AngleAxis(turn, m_AngularVelocity) * transform.rotation;
            }

            m_Velocity = Slow(m_Velocity, drag, step);
            m_AngularVelocity = Slow(m_AngularVelocity, angularDrag, step);
        }

        static Vector3 Slow(Vector3 speed, float damping, float step)
        {
            speed *= Mathf.Max(0f, 1f - damping * step);
            return speed.magnitude < RestSpeed ? Vector3.zero : speed;
        }
    }

    /// <summary>
    /// Each fixed step it adds the forces given since the last one and moves its object by velocity;
    /// mass is 1. gravityScale changes nothing: there is no gravity.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public float gravityScale = 1f;
        public Vector2 velocity;

        Vector2 m_VelocityChange;

        public void AddForce(Vector2 force)
        {
            m_VelocityChange += force * Time.fixedDeltaTime;
        }

        void FixedUpdate()
        {
            velocity += m_VelocityChange;
            m_VelocityChange = Vector2.zero;
            transform.position += (Vector3)(velocity * Time.fixedDeltaTime);
        }
    }
}
