// Stand-in for the Unity engine, which can't run here: plain 2D physics. Bodies fall under gravity
// and rest on the top of solid colliders without a body; touching colliders get the trigger and
// collision messages; circle and ray queries by layer. Nothing else is resolved.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public float mass = 1;

        public void AddForce(Vector2 force) => velocity += force * Time.fixedDeltaTime / mass;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        internal virtual Vector2 extent => new Vector2(0, 0);
        internal Vector2 min => (Vector2)transform.position - extent * 0.5f;
        internal Vector2 max => (Vector2)transform.position + extent * 0.5f;

        internal bool Touches(Collider2D other) =>
            min.x <= other.max.x + 1e-4f && other.min.x <= max.x + 1e-4f && min.y <= other.max.y + 1e-4f && other.min.y <= max.y + 1e-4f;
    }

    /// <summary>A box centred on its object.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 extent => size;
    }

    public class Collision2D
    {
        public Collider2D collider { get; }
        internal Collision2D(Collider2D collider) => this.collider = collider;
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
        internal static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        static List<Collider2D> Colliders(int layerMask) =>
            Engine.Components().OfType<Collider2D>().Where(c => (layerMask >> c.gameObject.layer & 1) != 0).ToList();

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
            Colliders(layerMask).FirstOrDefault(c =>
                (new Vector2(Math.Clamp(point.x, c.min.x, c.max.x), Math.Clamp(point.y, c.min.y, c.max.y)) - point).magnitude <= radius);

        /// <summary>The nearest collider on the mask's layers that the ray meets within distance.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            Collider2D nearest = null;
            float nearestDistance = float.MaxValue;
            foreach (Collider2D c in Colliders(layerMask))
            {
                float enter = 0, leave = distance;
                if (Slab(origin.x, direction.x, c.min.x, c.max.x, ref enter, ref leave)
                    && Slab(origin.y, direction.y, c.min.y, c.max.y, ref enter, ref leave) && enter < nearestDistance)
                {
                    nearest = c;
                    nearestDistance = enter;
                }
            }
            return new RaycastHit2D { collider = nearest };
        }

        static bool Slab(float origin, float direction, float low, float high, ref float enter, ref float leave)
        {
            if (direction == 0)
                return origin >= low && origin <= high;
            float a = (low - origin) / direction, b = (high - origin) / direction;
            enter = Math.Max(enter, Math.Min(a, b));
            leave = Math.Min(leave, Math.Max(a, b));
            return enter <= leave;
        }

        /// <summary>One fixed step: moves the bodies, then sends the messages of contacts begun and ended.</summary>
        internal static void Simulate()
        {
            List<Collider2D> all = Colliders(~0);
            foreach (Rigidbody2D body in Engine.Components().OfType<Rigidbody2D>())
            {
                body.velocity += gravity * body.gravityScale * Time.fixedDeltaTime;
                Collider2D box = body.GetComponent<Collider2D>();
                float bottom = box ? box.min.y : 0;
                body.transform.position += (Vector3)(body.velocity * Time.fixedDeltaTime);
                if (!box || box.isTrigger || body.velocity.y > 0)
                    continue;
                foreach (Collider2D ground in all.Where(c => !c.isTrigger && !c.GetComponent<Rigidbody2D>() && c.Touches(box) && bottom >= c.max.y - 0.01f))
                {
                    body.transform.position += new Vector3(0, ground.max.y - box.min.y, 0);
                    body.velocity.y = 0;
                }
            }
            var touching = new HashSet<(Collider2D, Collider2D)>();
            foreach (Collider2D a in all)
                foreach (Collider2D b in all)
                    if (a.id < b.id && a.gameObject != b.gameObject && (a.GetComponent<Rigidbody2D>() || b.GetComponent<Rigidbody2D>()) && a.Touches(b))
                        touching.Add((a, b));
            foreach ((Collider2D, Collider2D) pair in touching.Except(contacts).ToList())
                Send(pair, "Enter");
            foreach ((Collider2D, Collider2D) pair in contacts.Except(touching).ToList())
                Send(pair, "Exit");
            contacts = touching;
        }

        static void Send((Collider2D a, Collider2D b) pair, string phase)
        {
            bool trigger = pair.a.isTrigger || pair.b.isTrigger;
            foreach ((Collider2D self, Collider2D other) in new[] { (pair.a, pair.b), (pair.b, pair.a) })
                self.gameObject.SendMessage(trigger ? "OnTrigger" + phase + "2D" : "OnCollision" + phase + "2D",
                    trigger ? other : new Collision2D(other));
        }
    }
}
