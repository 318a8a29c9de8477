// Stand-in for the Unity engine's physics (not the engine): plain 2D bodies with gravity, contact
// messages between axis-aligned boxes, resting on static ground, and raycasts.
// Nothing else pushes anything.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float mass = 1;
        public RigidbodyType2D bodyType;
        public bool freezeRotation;

        public void AddForce(Vector2 force) { velocity = velocity + force * (Time.fixedDeltaTime / mass); }
        /// <summary>
        /// Torque is divided by mass, where Unity divides it by the body's rotational inertia.
        /// </summary>
        public void AddTorque(float torque) { if (!freezeRotation) angularVelocity += torque * Time.fixedDeltaTime / mass; }
        public void AddForceAtPosition(Vector2 force, Vector2 position)
        {
            AddForce(force);
            Vector2 r = position - (Vector2)transform.position;
            AddTorque(r.x * force.y - r.y * force.x);
        }
    }

    /// <summary>
    /// No gravity acts and the stored angular velocity never turns the body, unlike Unity's 3D
    /// rigidbody, which by default falls under gravity and spins.
    /// </summary>
    public class Rigidbody : Component
    {
        Vector3 velocity, angularVelocity;
        public void AddForce(Vector3 force) { velocity = velocity + force * Time.fixedDeltaTime; }
        public void AddTorque(Vector3 torque) { angularVelocity = angularVelocity + torque * Time.fixedDeltaTime; }
        internal void Step() { transform.position = transform.position + velocity * Time.fixedDeltaTime; }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        /// <summary>
        /// Extents ignore the transform's scale and rotation, which Unity applies to collider
        /// shapes.
        /// </summary>
        internal virtual Vector2 half { get { return Vector2.zero; } }
        internal Vector2 min { get { return (Vector2)transform.position - half; } }
        internal Vector2 max { get { return (Vector2)transform.position + half; } }
        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody2D>() is Rigidbody2D rb) return rb;
                return null;
            }
        }
        internal bool Overlaps(Collider2D o) { return min.x <= o.max.x && o.min.x <= max.x && min.y <= o.max.y && o.min.y <= max.y; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 half { get { return size * 0.5f; } }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        /// <summary>
        /// A circle is tested as a square whose sides are twice the radius, where Unity tests a
        /// true circle.
        /// </summary>
        internal override Vector2 half { get { return new Vector2(radius, radius); } }
    }

    /// <summary>
    /// Carries no data; Unity's Collision2D reports the other collider, its rigidbody and the
    /// contact points.
    /// </summary>
    public class Collision2D { }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
    }

    public static class Physics2D
    {
        static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static void IgnoreLayerCollision(int layer1, int layer2)
        {
            ignored.Add((layer1, layer2));
            ignored.Add((layer2, layer1));
        }

        static List<Collider2D> Colliders()
        {
            return Engine.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = ~(1 << 2))
        {
            Vector2 d = direction.normalized;
            var hit = new RaycastHit2D();
            float best = distance;
            foreach (Collider2D c in Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                float near = 0, far = float.PositiveInfinity;
                float[] o = { origin.x, origin.y }, dir = { d.x, d.y }, lo = { c.min.x, c.min.y }, hi = { c.max.x, c.max.y };
                for (int i = 0; i < 2 && near <= far; i++)
                {
                    if (Math.Abs(dir[i]) < 1e-9) { if (o[i] < lo[i] || o[i] > hi[i]) near = float.PositiveInfinity; continue; }
                    float t1 = (lo[i] - o[i]) / dir[i], t2 = (hi[i] - o[i]) / dir[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near <= best) { best = near; hit.collider = c; hit.point = origin + d * near; }
            }
            return hit;
        }

        internal static void Step()
        {
            float dt = Time.fixedDeltaTime;
            foreach (GameObject g in Engine.all.Where(g => g.activeInHierarchy).ToList())
            {
                if (g.GetComponent<Rigidbody>() is Rigidbody body) body.Step();
                var rb = g.GetComponent<Rigidbody2D>();
                // Only parentless Dynamic bodies move; Unity also moves Kinematic bodies by their
                // velocity.
                if (g.transform.parent != null || rb == null || rb.bodyType != RigidbodyType2D.Dynamic) continue;
                rb.velocity.y -= 9.81f * dt;
                g.transform.position = g.transform.position + (Vector3)rb.velocity * dt;
                g.transform.eulerAngles = g.transform.eulerAngles + new Vector3(0, 0, rb.angularVelocity * dt);
            }

            List<Collider2D> cols = Colliders();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider2D a = cols[i], b = cols[j];
                    if (a.transform.root == b.transform.root || (!a.attachedRigidbody && !b.attachedRigidbody)
                        || ignored.Contains((a.gameObject.layer, b.gameObject.layer)) || !a.Overlaps(b)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    // Only enter messages are sent; Unity also sends stay and exit messages.
                    bool trigger = a.isTrigger || b.isTrigger;
                    Touch(a.gameObject, trigger, b);
                    Touch(b.gameObject, trigger, a);
                }
            touching = now;

            foreach (Rigidbody2D rb in cols.Select(c => c.attachedRigidbody).Where(rb => rb && rb.transform.parent == null && rb.bodyType == RigidbodyType2D.Dynamic).Distinct().ToList())
            {
                float lift = 0;
                foreach (Collider2D c in cols.Where(c => !c.isTrigger && c.transform.root == rb.transform))
                    foreach (Collider2D s in cols.Where(s => !s.isTrigger && !s.attachedRigidbody && s.max.y < rb.transform.position.y && s.Overlaps(c)))
                        lift = Math.Max(lift, s.max.y - c.min.y);
                if (lift <= 0) continue;
                rb.transform.position = rb.transform.position + new Vector3(0, lift, 0);
                if (rb.velocity.y < 0) rb.velocity.y = 0;
            }
        }

        static void Touch(GameObject g, bool trigger, Collider2D other)
        {
            if (!g.activeInHierarchy) return;
            foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
            {
                if (trigger) Engine.Send(mb, "OnTriggerEnter2D", other);
                else Engine.Send(mb, "OnCollisionEnter2D", new Collision2D());
            }
        }
    }

    public class MeshCollider : Component { }
    public class WheelJoint2D : Component { }
}
