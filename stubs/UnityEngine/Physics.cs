// Stand-in for Unity's 2D physics, plain: bodies move by their velocity, new overlaps raise trigger
// and collision messages; a dynamic body is pushed out and bounced on the contact normal, two
// dynamic bodies trading momentum by their masses.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float drag;
        public float mass = 1;
        public bool isKinematic;
        internal bool sleeping;

        /// <summary>A force applied over one physics step.</summary>
        public void AddForce(Vector2 force) { sleeping = false; velocity += force / mass * Engine.FixedTime; }
        public void Sleep() { sleeping = true; velocity = Vector2.zero; }
        public void WakeUp() { sleeping = false; }
    }

    public class FixedJoint2D : Behaviour
    {
        /// <summary>
        /// connectedBody is only stored: nothing here holds the two bodies together, as Unity's
        /// joint does.
        /// </summary>
        public Rigidbody2D connectedBody;
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Bounds bounds => new Bounds(center, worldSize);
        /// <summary>
        /// Uses the transform's position, with no offset and no rotation, while Unity's colliders
        /// add their offset field and turn with the object.
        /// </summary>
        internal Vector2 center => transform.position;
        internal abstract Vector2 worldSize { get; }

        internal Rigidbody2D body
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody2D b = t.gameObject.GetComponent<Rigidbody2D>();
                    if (b != null) return b;
                }
                return null;
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 worldSize => new Vector2(Math.Abs(size.x * transform.localScale.x), Math.Abs(size.y * transform.localScale.y));
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal float worldRadius => radius * Math.Max(Math.Abs(transform.localScale.x), Math.Abs(transform.localScale.y));
        internal override Vector2 worldSize => new Vector2(worldRadius * 2, worldRadius * 2);
    }

    public class Collision2D
    {
        public GameObject gameObject;
        public Collider2D collider;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public struct LayerMask
    {
        internal static readonly string[] names = new string[32];
        /// <summary>
        /// Only layer 0 is named here, while Unity also names built-in layers such as "UI" and
        /// "Water".
        /// </summary>
        static LayerMask() { names[0] = "Default"; }

        public int value;
        public static implicit operator int(LayerMask m) => m.value;
        public static implicit operator LayerMask(int v) => new LayerMask { value = v };
        public static int NameToLayer(string layerName) => Array.IndexOf(names, layerName);
    }

    public static class Physics2D
    {
        static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();
        internal static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        public static void IgnoreLayerCollision(int layer1, int layer2)
        {
            ignored.Add((layer1, layer2));
            ignored.Add((layer2, layer1));
        }

        /// <summary>With a zero direction: the first collider on the mask's layers under the point.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            // direction and distance are never read: any call returns the first collider on the
            // mask that contains origin, while Unity searches along the ray.
            foreach (Collider2D c in Colliders())
                if ((layerMask & (1 << c.gameObject.layer)) != 0 && Contains(c, origin))
                    return new RaycastHit2D { collider = c };
            return new RaycastHit2D();
        }

        static bool Contains(Collider2D c, Vector2 p)
        {
            if (c is CircleCollider2D circle) return (p - c.center).magnitude <= circle.worldRadius;
            Vector2 d = p - c.center, h = c.worldSize / 2;
            return Math.Abs(d.x) <= h.x && Math.Abs(d.y) <= h.y;
        }

        static List<Collider2D> Colliders() =>
            Engine.AllComponents().OfType<Collider2D>().Where(c => c.enabled && Engine.Live(c)).ToList();

        static bool Dynamic(Rigidbody2D b) => b != null && !b.isKinematic;

        internal static void Step(float dt)
        {
            // No gravity is applied here, while in Unity a dynamic body also falls by
            // Physics2D.gravity times its gravityScale.
            foreach (Rigidbody2D b in Engine.AllComponents().OfType<Rigidbody2D>().Where(Engine.Live))
            {
                if (b.isKinematic || b.sleeping) continue;
                if (b.drag > 0)
                {
                    b.velocity *= 1f / (1f + b.drag * dt);
                    if (b.velocity.magnitude < 0.01f) b.velocity = Vector2.zero;
                }
                b.transform.position += (Vector3)(b.velocity * dt);
            }

            List<Collider2D> all = Colliders();
            contacts.RemoveWhere(p => !all.Contains(p.Item1) || !all.Contains(p.Item2));
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                    Touch(all[i], all[j]);
        }

        static void Touch(Collider2D a, Collider2D b)
        {
            Rigidbody2D ba = a.body, bb = b.body;
            if ((ba == null && bb == null) || ba == bb) return;
            if (ignored.Contains((a.gameObject.layer, b.gameObject.layer))) return;
            bool trigger = a.isTrigger || b.isTrigger;
            if (!trigger && !Dynamic(ba) && !Dynamic(bb)) return;

            var key = (a, b);
            if (!Overlap(a, b, out Vector2 normal, out float depth))
            {
                // Only trigger pairs get an exit message: collision contacts end without
                // OnCollisionExit2D, and no Stay messages are ever sent, unlike Unity.
                if (contacts.Remove(key) && trigger)
                {
                    Tell(a.gameObject, "OnTriggerExit2D", b);
                    Tell(b.gameObject, "OnTriggerExit2D", a);
                }
                return;
            }
            bool isNew = contacts.Add(key);
            if (trigger)
            {
                if (!isNew) return;
                Tell(a.gameObject, "OnTriggerEnter2D", b);
                Tell(b.gameObject, "OnTriggerEnter2D", a);
                return;
            }

            // normal points from b towards a
            if (Dynamic(ba) && Dynamic(bb)) Exchange(ba, bb, normal, depth);
            else if (Dynamic(ba)) Bounce(ba, normal, depth);
            else Bounce(bb, -normal, depth);
            if (!isNew) return;
            Tell(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject, collider = b });
            Tell(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject, collider = a });
        }

        static void Bounce(Rigidbody2D body, Vector2 normal, float depth)
        {
            body.transform.position += (Vector3)(normal * depth);
            float into = Vector2.Dot(body.velocity, normal);
            // The inward velocity is reversed in full, a perfect bounce, while Unity's default
            // material has zero bounciness.
            if (into < 0) body.velocity -= normal * (2 * into);
        }

        /// <summary>Two dynamic bodies part by their masses and, closing, trade momentum along the
        /// normal in a full bounce: the lighter one takes most of the push.</summary>
        static void Exchange(Rigidbody2D a, Rigidbody2D b, Vector2 normal, float depth)
        {
            float wa = 1 / a.mass, wb = 1 / b.mass;
            a.transform.position += (Vector3)(normal * (depth * wa / (wa + wb)));
            b.transform.position -= (Vector3)(normal * (depth * wb / (wa + wb)));
            float closing = Vector2.Dot(a.velocity - b.velocity, normal);
            if (closing >= 0) return;
            float impulse = -2 * closing / (wa + wb);
            a.velocity += normal * (impulse * wa);
            b.velocity -= normal * (impulse * wb);
        }

        static void Tell(GameObject go, string message, object arg)
        {
            if (!go.destroyed && go.activeInHierarchy) go.SendMessage(message, arg);
        }

        static bool Overlap(Collider2D a, Collider2D b, out Vector2 normal, out float depth)
        {
            if (a is CircleCollider2D ca && b is CircleCollider2D cb)
            {
                Vector2 d = a.center - b.center;
                float dist = d.magnitude;
                depth = ca.worldRadius + cb.worldRadius - dist;
                normal = dist > 1e-5f ? d / dist : Vector2.right;
                return depth > 0;
            }
            if (b is CircleCollider2D)
            {
                bool hit = Overlap(b, a, out normal, out depth);
                normal = -normal;
                return hit;
            }
            Vector2 hb = b.worldSize / 2, cB = b.center;
            if (a is CircleCollider2D circle)
            {
                Vector2 p = a.center;
                var closest = new Vector2(Mathf.Clamp(p.x, cB.x - hb.x, cB.x + hb.x), Mathf.Clamp(p.y, cB.y - hb.y, cB.y + hb.y));
                Vector2 d = p - closest;
                float dist = d.magnitude;
                if (dist > 1e-5f)
                {
                    normal = d / dist;
                    depth = circle.worldRadius - dist;
                    return depth > 0;
                }
                return BoxOverlap(p, Vector2.zero, cB, hb, circle.worldRadius, out normal, out depth);
            }
            return BoxOverlap(a.center, a.worldSize / 2, cB, hb, 0, out normal, out depth);
        }

        static bool BoxOverlap(Vector2 ca, Vector2 ha, Vector2 cb, Vector2 hb, float extra, out Vector2 normal, out float depth)
        {
            Vector2 d = ca - cb;
            float ox = ha.x + hb.x + extra - Math.Abs(d.x), oy = ha.y + hb.y + extra - Math.Abs(d.y);
            if (ox < oy) { normal = new Vector2(d.x >= 0 ? 1 : -1, 0); depth = ox; }
            else { normal = new Vector2(0, d.y >= 0 ? 1 : -1); depth = oy; }
            return ox > 0 && oy > 0;
        }
    }
}
