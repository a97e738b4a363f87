// Stand-in for the Unity engine: colliders and the contacts the host reports (no collision detection); it is not the engine.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
    }

    public class SphereCollider : Collider
    {
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
    }

    /// <summary>
    /// What OnCollisionEnter receives: the other object and its collider.
    /// </summary>
    public class Collision
    {
        readonly GameObject other;

        internal Collision(GameObject other, Collider collider)
        {
            this.other = other;
            this.collider = collider;
        }

        public Collider collider { get; }

        public GameObject gameObject
        {
            get { return other; }
        }
    }

    /// <summary>
    /// What OnCollisionEnter2D receives: the other object.
    /// </summary>
    public class Collision2D
    {
        readonly GameObject other;

        internal Collision2D(GameObject other)
        {
            this.other = other;
        }

        public GameObject gameObject
        {
            get { return other; }
        }

        public Transform transform
        {
            get { return other.transform; }
        }
    }
}
