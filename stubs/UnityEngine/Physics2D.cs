// Stand-in for the Unity engine (not Unity itself): vectors, bodies and collider shapes. There is
// no simulation: a body keeps the values the scripts give it, and shapes only answer overlap.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###})", x, y);
    }

    public enum RigidbodyConstraints2D { None = 0, FreezeRotation = 4, FreezeAll = 7 }

    /// <summary>
    /// Bodies are never simulated here: velocity, mass and gravity scale are only stored, unlike
    /// Unity, where physics steps move them.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public RigidbodyConstraints2D constraints;
        public float mass = 1;
        public float gravityScale = 1;
    }

    public abstract class Collider2D : Component
    {
        public Vector2 offset;

        internal Vector2 Centre => new Vector2(transform.position.x + offset.x, transform.position.y + offset.y);

        /// <summary>True when the two shapes overlap; touching edges count.</summary>
        public bool IsTouching(Collider2D other)
        {
            // Overlap is computed from current positions at call time, unlike Unity, which answers
            // from the last physics step's contacts.
            if (!gameObject.activeInHierarchy || !other.gameObject.activeInHierarchy) return false;
            if (this is CircleCollider2D circle) return other.Overlaps(circle);
            if (other is CircleCollider2D otherCircle) return Overlaps(otherCircle);
            return ((BoxCollider2D)this).OverlapsBox((BoxCollider2D)other);
        }

        internal abstract bool Overlaps(CircleCollider2D circle);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool OverlapsBox(BoxCollider2D box)
        {
            return Math.Abs(Centre.x - box.Centre.x) <= (size.x + box.size.x) / 2
                && Math.Abs(Centre.y - box.Centre.y) <= (size.y + box.size.y) / 2;
        }

        internal override bool Overlaps(CircleCollider2D circle)
        {
            float dx = Math.Max(Math.Abs(circle.Centre.x - Centre.x) - size.x / 2, 0);
            float dy = Math.Max(Math.Abs(circle.Centre.y - Centre.y) - size.y / 2, 0);
            return dx * dx + dy * dy <= circle.radius * circle.radius;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override bool Overlaps(CircleCollider2D circle)
        {
            float dx = Centre.x - circle.Centre.x, dy = Centre.y - circle.Centre.y, reach = radius + circle.radius;
            return dx * dx + dy * dy <= reach * reach;
        }
    }
}
