// Stand-in for Unity's 2D physics: Rigidbody2D motion, box and circle overlap tests that send the
// trigger and collision messages, the layer collision matrix and raycasts. It is not Unity (nor
// Box2D): a plain replacement written from the callers in src/; bodies pass through each other.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }
    [Flags]
    public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezePosition = 3, FreezeRotation = 4, FreezeAll = 7 }

    /// <summary>A body moved by its velocity each physics step.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float drag;
        public float gravityScale = 1f;
        public RigidbodyType2D bodyType;
        public RigidbodyConstraints2D constraints;

        public bool isKinematic { get { return bodyType == RigidbodyType2D.Kinematic; } set { bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; } }
        public bool freezeRotation
        {
            get { return (constraints & RigidbodyConstraints2D.FreezeRotation) != 0; }
            set { constraints = value ? constraints | RigidbodyConstraints2D.FreezeRotation : constraints & ~RigidbodyConstraints2D.FreezeRotation; }
        }

        public void AddForce(Vector2 force)
        {
            if (bodyType != RigidbodyType2D.Dynamic) return;
            // No mass is kept, so a force acts as it would on Unity's default mass of 1. The
            // velocity also changes at once, where Unity applies the force at the next physics
            // step.
            velocity += force * Time.fixedDeltaTime;
        }

        internal void Step(float dt)
        {
            if (bodyType == RigidbodyType2D.Static) return;
            // Gravity is never added, so gravityScale has no effect here, unlike Unity, which
            // pulls dynamic bodies down by gravity times gravityScale.
            if (bodyType == RigidbodyType2D.Dynamic) velocity *= 1f / (1f + dt * drag);
            if ((constraints & RigidbodyConstraints2D.FreezePositionX) != 0) velocity.x = 0f;
            if ((constraints & RigidbodyConstraints2D.FreezePositionY) != 0) velocity.y = 0f;
            if (velocity != Vector2.zero) transform.position += (Vector3)(velocity * dt);
        }
    }

    /// <summary>A shape on an object that touches other shapes.</summary>
    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;

        public Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }
        internal Vector2 Center { get { return transform.position; } }
        internal Vector2 Scale { get { Vector3 s = transform.lossyScale; return new Vector2(Mathf.Abs(s.x), Mathf.Abs(s.y)); } }
        /// <summary>Half the size of the world box around the shape.</summary>
        internal abstract Vector2 Extents { get; }
        internal virtual bool IsCircle { get { return false; } }
        internal virtual float Radius { get { return 0f; } }
        public Bounds bounds { get { Vector2 e = Extents; return new Bounds(Center, new Vector3(e.x * 2f, e.y * 2f, 0f)); } }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        internal override Vector2 Extents
        {
            get
            {
                Vector2 half = Vector2.Scale(size, Scale) * 0.5f;
                Vector3 r = transform.right, u = transform.up;
                return new Vector2(Mathf.Abs(r.x) * half.x + Mathf.Abs(u.x) * half.y, Mathf.Abs(r.y) * half.x + Mathf.Abs(u.y) * half.y);
            }
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override bool IsCircle { get { return true; } }
        internal override float Radius { get { Vector2 s = Scale; return radius * Mathf.Max(s.x, s.y); } }
        internal override Vector2 Extents { get { return new Vector2(Radius, Radius); } }
    }

    /// <summary>What a collision message tells about the other party.</summary>
    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public Rigidbody2D rigidbody { get; internal set; }
        public GameObject gameObject { get { return rigidbody != null ? rigidbody.gameObject : collider.gameObject; } }
    }

    public struct Ray2D
    {
        public Vector2 origin;
        public Vector2 direction;
        public Ray2D(Vector2 origin, Vector2 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector2 GetPoint(float distance) { return origin + direction * distance; }
    }

    /// <summary>
    /// Unlike Unity's RaycastHit2D, this struct has no implicit conversion to bool, so a miss shows
    /// only as a null collider. It also lacks normal and fraction.
    /// </summary>
    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    /// <summary>The physics step, the layer collision matrix and queries.</summary>
    public static class Physics2D
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();
        static Dictionary<(Collider2D, Collider2D), bool> contacts = new Dictionary<(Collider2D, Collider2D), bool>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            var key = (Math.Min(layer1, layer2), Math.Max(layer1, layer2));
            if (ignore) ignoredLayers.Add(key); else ignoredLayers.Remove(key);
        }
        public static bool GetIgnoreLayerCollision(int layer1, int layer2) { return ignoredLayers.Contains((Math.Min(layer1, layer2), Math.Max(layer1, layer2))); }

        internal static void Reset()
        {
            ignoredLayers.Clear();
            contacts.Clear();
        }

        static List<Collider2D> Colliders()
        {
            var list = new List<Collider2D>();
            foreach (GameObject go in Engine.SceneObjects(false))
                foreach (Component c in go.components)
                    if (c is Collider2D col && !col.destroyed && col.enabled) list.Add(col);
            return list;
        }

        /// <summary>Moves the bodies, then sends Enter, Stay and Exit messages for the pairs that touch.</summary>
        internal static void Simulate(float dt)
        {
            foreach (GameObject go in Engine.SceneObjects(false))
                foreach (Component c in go.components.ToArray())
                    if (c is Rigidbody2D rb && !rb.destroyed) rb.Step(dt);

            List<Collider2D> colliders = Colliders();
            var now = new Dictionary<(Collider2D, Collider2D), bool>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if ((ra == null && rb == null) || ra == rb) continue;
                    if (GetIgnoreLayerCollision(a.gameObject.layer, b.gameObject.layer)) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (!trigger && !IsDynamic(ra) && !IsDynamic(rb)) continue;
                    if (!Overlap(a, b)) continue;
                    now[(a, b)] = trigger;
                }
            var before = contacts;
            contacts = now;
            foreach (var pair in now)
                Send(pair.Key.Item1, pair.Key.Item2, pair.Value, before.ContainsKey(pair.Key) ? "Stay2D" : "Enter2D");
            foreach (var pair in before)
                if (!now.ContainsKey(pair.Key)) Send(pair.Key.Item1, pair.Key.Item2, pair.Value, "Exit2D");
        }

        static bool IsDynamic(Rigidbody2D rb) { return rb != null && rb.bodyType == RigidbodyType2D.Dynamic; }

        internal static void Forget(Component c)
        {
            if (!(c is Collider2D col)) return;
            foreach (var key in contacts.Keys.Where(k => k.Item1 == (object)col || k.Item2 == (object)col).ToArray())
            {
                bool trigger = contacts[key];
                contacts.Remove(key);
                Collider2D other = key.Item1 == (object)col ? key.Item2 : key.Item1;
                if (!other.destroyed) Deliver(other, col, trigger, "Exit2D");
            }
        }

        static void Send(Collider2D a, Collider2D b, bool trigger, string phase)
        {
            if (a.destroyed || b.destroyed) return;
            Deliver(a, b, trigger, phase);
            Deliver(b, a, trigger, phase);
        }

        static void Deliver(Collider2D self, Collider2D other, bool trigger, string phase)
        {
            object arg = other;
            if (!trigger) arg = new Collision2D { collider = other, rigidbody = other.attachedRigidbody };
            string message = (trigger ? "OnTrigger" : "OnCollision") + phase;
            GameObject target = self.gameObject;
            target.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
            Rigidbody2D body = self.attachedRigidbody;
            if (body != null && body.gameObject != target) body.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            Vector2 ca = a.Center, cb = b.Center;
            if (a.IsCircle && b.IsCircle) return (ca - cb).sqrMagnitude <= (a.Radius + b.Radius) * (a.Radius + b.Radius);
            if (a.IsCircle || b.IsCircle)
            {
                Collider2D circle = a.IsCircle ? a : b, box = a.IsCircle ? b : a;
                Vector2 cc = circle.Center, bc = box.Center, e = box.Extents;
                var closest = new Vector2(Mathf.Clamp(cc.x, bc.x - e.x, bc.x + e.x), Mathf.Clamp(cc.y, bc.y - e.y, bc.y + e.y));
                return (closest - cc).sqrMagnitude <= circle.Radius * circle.Radius;
            }
            // Boxes are compared by their axis-aligned bounds from Extents, so a rotated box
            // touches more than it would in Unity, which tests the true oriented shape.
            Vector2 ea = a.Extents, eb = b.Extents;
            return Mathf.Abs(ca.x - cb.x) <= ea.x + eb.x && Mathf.Abs(ca.y - cb.y) <= ea.y + eb.y;
        }

        internal static bool Contains(Collider2D c, Vector2 p)
        {
            if (c.IsCircle) return (p - c.Center).sqrMagnitude <= c.Radius * c.Radius;
            Vector2 d = p - c.Center, e = c.Extents;
            return Mathf.Abs(d.x) <= e.x && Mathf.Abs(d.y) <= e.y;
        }

        /// <summary>Distance along the ray to the shape, or -1 when the ray misses it.</summary>
        static float Intersect(Collider2D c, Vector2 origin, Vector2 dir, float maxDistance)
        {
            if (Contains(c, origin)) return 0f;
            Vector2 center = c.Center;
            if (c.IsCircle)
            {
                Vector2 m = origin - center;
                float b = Vector2.Dot(m, dir), cc = m.sqrMagnitude - c.Radius * c.Radius;
                float disc = b * b - cc;
                if (disc < 0f) return -1f;
                float t = -b - Mathf.Sqrt(disc);
                return t >= 0f && t <= maxDistance ? t : -1f;
            }
            Vector2 e = c.Extents;
            float tMin = 0f, tMax = maxDistance;
            for (int axis = 0; axis < 2; axis++)
            {
                float o = Axis(origin, axis), d = Axis(dir, axis), lo = Axis(center, axis) - Axis(e, axis), hi = Axis(center, axis) + Axis(e, axis);
                if (Mathf.Abs(d) < 1e-8f) { if (o < lo || o > hi) return -1f; continue; }
                float t1 = (lo - o) / d, t2 = (hi - o) / d;
                if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
                tMin = Mathf.Max(tMin, t1);
                tMax = Mathf.Min(tMax, t2);
                if (tMin > tMax) return -1f;
            }
            return tMin;
        }

        static float Axis(Vector2 v, int axis) { return axis == 0 ? v.x : v.y; }

        static IEnumerable<RaycastHit2D> Cast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            Vector2 dir = direction.normalized;
            foreach (Collider2D c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                float t = Intersect(c, origin, dir, distance);
                if (t < 0f) continue;
                yield return new RaycastHit2D { collider = c, distance = t, point = origin + dir * t };
            }
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            return Cast(origin, direction, distance, layerMask).OrderBy(h => h.distance).FirstOrDefault();
        }
        public static RaycastHit2D[] LinecastAll(Vector2 start, Vector2 end, int layerMask = DefaultRaycastLayers)
        {
            return Cast(start, end - start, (end - start).magnitude, layerMask).OrderBy(h => h.distance).ToArray();
        }
    }
}
