// Stand-in for UnityEngine (the Unity host is not available here): colliders as plain shapes, the scene queries (ray, sphere cast,
// overlap) against them by layer mask, and a character controller that stops at them and tells the trigger colliders it
// enters or leaves (OnTriggerEnter/OnTriggerExit, to both). Rigidbodies keep their data: nothing is simulated and no
// collision message is sent.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }
    public enum CollisionDetectionMode { Discrete = 0, Continuous = 1, ContinuousDynamic = 2 }

    [Flags]
    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4, CollidedSides = 1, CollidedAbove = 2, CollidedBelow = 4 }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
        FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    [Serializable]
    public struct LayerMask
    {
        int mask;

        public int value { get => mask; set => mask = value; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
        public Transform transform => collider != null ? collider.transform : null;
    }

    public struct ContactPoint
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
    }

    public class Collision
    {
        public Collider collider { get; set; }
        public GameObject gameObject => collider != null ? collider.gameObject : null;
        public ContactPoint[] contacts { get; set; } = new ContactPoint[0];
    }

    public class ControllerColliderHit
    {
        public CharacterController controller { get; set; }
        public Collider collider { get; set; }
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public Vector3 moveDirection { get; set; }
    }

    public abstract class Collider : Component
    {
        protected Collider() { Physics.colliders.Add(this); }

        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public virtual Vector3 center { get; set; }
        public Bounds bounds => Shape.Bounds;
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) => Physics.Cast(this, ray, 0f, distance, out hitInfo);

        // the collider in world space, as a core (segment or box) grown by a radius
        internal abstract Shape Shape { get; }
        internal static float Abs(Vector3 scale, int axis) => Math.Abs(axis == 0 ? scale.x : axis == 1 ? scale.y : scale.z);
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
        internal override Shape Shape => Shape.Box(transform.TransformPoint(center), transform.rotation, Vector3.Scale(size, transform.lossyScale) * 0.5f);
    }

    public sealed class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
        internal override Shape Shape
        {
            get
            {
                Vector3 c = transform.TransformPoint(center), s = transform.lossyScale;
                return new Shape { a = c, b = c, radius = radius * Math.Max(Abs(s, 0), Math.Max(Abs(s, 1), Abs(s, 2))) };
            }
        }
    }

    public sealed class CapsuleCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public int direction { get; set; } = 1;
        internal override Shape Shape
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector3 axis = direction == 0 ? Vector3.right : direction == 1 ? Vector3.up : Vector3.forward;
                float r = radius * Math.Max(Abs(s, (direction + 1) % 3), Abs(s, (direction + 2) % 3));
                return Shape.Capsule(transform.TransformPoint(center), transform.rotation * axis, height * Abs(s, direction), r);
            }
        }
    }

    /// <summary>
    /// An upright capsule moved by Move: it stops at the solid colliders around it (other than
    /// its own object's), slides along them and is grounded when its bottom rests on one. Slope
    /// limit and step offset are kept but not applied.
    /// </summary>
    public sealed class CharacterController : Collider
    {
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public float slopeLimit { get; set; } = 45f;
        public float stepOffset { get; set; } = 0.3f;
        /// <summary>
        /// Nothing in this stub reads this value, whereas in Unity turning it off stops other
        /// rigidbodies and controllers from colliding with this controller.
        /// </summary>
        public bool detectCollisions { get; set; } = true;
        public bool isGrounded { get; private set; }
        public Vector3 velocity { get; private set; }
        public CollisionFlags collisionFlags { get; private set; }

        internal override Shape Shape
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return Shape.Capsule(transform.TransformPoint(center), Vector3.up, height * Abs(s, 1), radius * Math.Max(Abs(s, 0), Abs(s, 2)));
            }
        }

        /// <summary>
        /// Moves in steps of half the radius; after each step the capsule is pushed out of what it
        /// overlaps along the contact normal. Each collider touched gets one OnControllerColliderHit.
        /// </summary>
        public CollisionFlags Move(Vector3 motion)
        {
            Vector3 start = transform.position;
            var flags = CollisionFlags.None;
            var touched = new List<ControllerColliderHit>();
            int steps = Math.Max(1, (int)Math.Ceiling(motion.magnitude / Math.Max(Shape.radius * 0.5f, 0.01f)));
            for (int i = 0; i < steps; i++)
            {
                transform.position += motion / steps;
                foreach (Collider other in Physics.Live(Physics.AllLayers))
                {
                    if (other.isTrigger || other.transform.IsChildOf(transform)) continue;
                    if (!Shape.Contact(Shape, other.Shape, out Vector3 normal, out float depth, out Vector3 point)) continue;
                    transform.position += normal * depth;
                    flags |= normal.y > 0.01f ? CollisionFlags.Below : normal.y < -0.01f ? CollisionFlags.Above : CollisionFlags.Sides;
                    if (!touched.Exists(h => h.collider == other))
                        touched.Add(new ControllerColliderHit { controller = this, collider = other, point = point, normal = normal, moveDirection = motion.normalized });
                }
            }
            float dt = Time.deltaTime;
            velocity = dt > 0f ? (transform.position - start) / dt : Vector3.zero;
            isGrounded = (flags & CollisionFlags.Below) != 0;
            collisionFlags = flags;
            foreach (var hit in touched) gameObject.SendMessage("OnControllerColliderHit", hit, SendMessageOptions.DontRequireReceiver);
            foreach (Collider other in Physics.Live(Physics.AllLayers))
            {
                if (!other.isTrigger || other == this) continue;
                bool overlaps = Shape.Contact(Shape, other.Shape, out _, out _, out _);
                string message = overlaps && triggers.Add(other) ? "OnTriggerEnter" : !overlaps && triggers.Remove(other) ? "OnTriggerExit" : null;
                if (message == null) continue;
                other.gameObject.SendMessage(message, this, SendMessageOptions.DontRequireReceiver);
                gameObject.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
            }
            return flags;
        }

        readonly HashSet<Collider> triggers = new HashSet<Collider>();   // the trigger colliders it is in
    }

    public sealed class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public float mass { get; set; } = 1f;
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public RigidbodyConstraints constraints { get; set; }
        public CollisionDetectionMode collisionDetectionMode { get; set; }

        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (isKinematic) return;
            // Only Impulse and VelocityChange change velocity here, and they do it at once; Force
            // and Acceleration leave velocity unchanged, whereas Unity applies them over its
            // physics steps. For example, an Impulse of (0, 10, 0) on mass 2 adds (0, 5, 0) to
            // velocity.
            switch (mode)
            {
                case ForceMode.Impulse: velocity += force / Math.Max(mass, 1e-6f); break;
                case ForceMode.VelocityChange: velocity += force; break;
            }
        }
    }

    /// <summary>
    /// A collider's shape in world space: the points within radius of a core, which is the
    /// segment a–b (a == b for a sphere) or, for a box, the box of half extents half turned by
    /// rotation around a. A sphere cast grows a box as a box (its corners are not rounded).
    /// </summary>
    internal struct Shape
    {
        public Vector3 a, b, half;
        public float radius;
        public Quaternion rotation;
        public bool box;

        public static Shape Box(Vector3 centre, Quaternion rotation, Vector3 half)
            => new Shape { a = centre, b = centre, rotation = rotation, box = true, half = new Vector3(Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z)) };

        public static Shape Capsule(Vector3 centre, Vector3 axis, float height, float radius)
        {
            Vector3 h = axis * Math.Max(0f, height * 0.5f - radius);
            return new Shape { a = centre - h, b = centre + h, radius = radius };
        }

        public Bounds Bounds
        {
            get
            {
                if (!box) return new Bounds((a + b) * 0.5f, Vector3.Max(a, b) - Vector3.Min(a, b) + Vector3.one * 2f * radius);
                var bounds = new Bounds(a, Vector3.zero);
                for (int i = 0; i < 8; i++)
                    bounds.Encapsulate(a + rotation * new Vector3((i & 1) == 0 ? -half.x : half.x, (i & 2) == 0 ? -half.y : half.y, (i & 4) == 0 ? -half.z : half.z));
                return bounds;
            }
        }

        /// <summary>The point of the core nearest to p.</summary>
        public Vector3 Closest(Vector3 p)
        {
            if (box)
            {
                Vector3 l = Quaternion.Inverse(rotation) * (p - a);
                return a + rotation * new Vector3(Mathf.Clamp(l.x, -half.x, half.x), Mathf.Clamp(l.y, -half.y, half.y), Mathf.Clamp(l.z, -half.z, half.z));
            }
            Vector3 ab = b - a;
            float len = Vector3.Dot(ab, ab);
            return len < 1e-12f ? a : a + ab * Mathf.Clamp01(Vector3.Dot(p - a, ab) / len);
        }

        /// <summary>
        /// Where the ray o + d·t (d of unit length) enters this shape grown by grow: false when it
        /// misses, or starts inside.
        /// </summary>
        public bool Enter(Vector3 o, Vector3 d, float grow, out float t, out Vector3 normal)
        {
            t = float.PositiveInfinity;
            normal = Vector3.zero;
            float r = radius + grow;
            if (box) return EnterBox(o, d, grow, ref t, ref normal);
            if ((o - Closest(o)).sqrMagnitude <= r * r) return false;
            Vector3 ab = b - a, ao = o - a;
            float abab = Vector3.Dot(ab, ab), abd = Vector3.Dot(ab, d), abao = Vector3.Dot(ab, ao);
            float k2 = abab - abd * abd, k1 = abab * Vector3.Dot(d, ao) - abao * abd, k0 = abab * Vector3.Dot(ao, ao) - abao * abao - r * r * abab;
            if (abab > 1e-12f && k2 > 1e-12f && k1 * k1 - k2 * k0 >= 0f)
            {
                float side = (-k1 - (float)Math.Sqrt(k1 * k1 - k2 * k0)) / k2, y = abao + side * abd;
                if (side >= 0f && y > 0f && y < abab) t = side;
            }
            foreach (Vector3 end in new[] { a, b })
            {
                Vector3 oc = o - end;
                float bq = Vector3.Dot(oc, d), h = bq * bq - Vector3.Dot(oc, oc) + r * r;
                if (h >= 0f && -bq - (float)Math.Sqrt(h) >= 0f) t = Math.Min(t, -bq - (float)Math.Sqrt(h));
            }
            if (float.IsPositiveInfinity(t)) return false;
            Vector3 p = o + d * t;
            normal = (p - Closest(p)).normalized;
            return true;
        }

        bool EnterBox(Vector3 o, Vector3 d, float grow, ref float t, ref Vector3 normal)
        {
            Quaternion inv = Quaternion.Inverse(rotation);
            Vector3 lo = inv * (o - a), ld = inv * d, h = half + Vector3.one * grow;
            float[] os = { lo.x, lo.y, lo.z }, ds = { ld.x, ld.y, ld.z }, hs = { h.x, h.y, h.z };
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            int axis = -1;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-9f)
                {
                    if (Math.Abs(os[i]) > hs[i]) return false;
                    continue;
                }
                float t1 = (-hs[i] - os[i]) / ds[i], t2 = (hs[i] - os[i]) / ds[i];
                if (Math.Min(t1, t2) > near) { near = Math.Min(t1, t2); axis = i; }
                far = Math.Min(far, Math.Max(t1, t2));
            }
            if (axis < 0 || near < 0f || near > far) return false;
            t = near;
            float s = ds[axis] > 0f ? -1f : 1f;
            normal = rotation * (axis == 0 ? new Vector3(s, 0f, 0f) : axis == 1 ? new Vector3(0f, s, 0f) : new Vector3(0f, 0f, s));
            return true;
        }

        /// <summary>
        /// How far the capsule or sphere me overlaps other: the way out (normal), the distance to
        /// go and the touching point on other.
        /// </summary>
        public static bool Contact(Shape me, Shape other, out Vector3 normal, out float depth, out Vector3 point)
        {
            // nearest points of the two cores, by projecting back and forth
            Vector3 p = other.Closest((me.a + me.b) * 0.5f), q = me.Closest(p);
            for (int i = 0; i < 4; i++) { p = other.Closest(q); q = me.Closest(p); }
            Vector3 gap = q - p;
            float dist = gap.magnitude;
            if (dist > 1e-5f)
            {
                normal = gap / dist;
                depth = me.radius + other.radius - dist;
            }
            else if (other.box)
            {
                // the core point is inside the box: out through the nearest face
                Vector3 l = Quaternion.Inverse(other.rotation) * (q - other.a);
                float[] ls = { l.x, l.y, l.z }, hs = { other.half.x, other.half.y, other.half.z };
                int axis = 0;
                for (int i = 1; i < 3; i++) if (hs[i] - Math.Abs(ls[i]) < hs[axis] - Math.Abs(ls[axis])) axis = i;
                float s = ls[axis] < 0f ? -1f : 1f;
                normal = other.rotation * (axis == 0 ? new Vector3(s, 0f, 0f) : axis == 1 ? new Vector3(0f, s, 0f) : new Vector3(0f, 0f, s));
                depth = me.radius + hs[axis] - Math.Abs(ls[axis]);
            }
            else
            {
                normal = Vector3.up;
                depth = me.radius + other.radius;
            }
            point = p + normal * other.radius;
            return depth > 1e-5f;
        }
    }

    /// <summary>
    /// Queries against the enabled colliders of active objects whose layer is in the mask (hitting
    /// triggers too, as Unity 4 does). A cast finds no collider it starts inside; RaycastAll and
    /// SphereCastAll give one hit a collider, in no set order.
    /// </summary>
    public static class Physics
    {
        public const int DefaultRaycastLayers = -5, AllLayers = -1;
        const float Inf = float.PositiveInfinity;

        internal static List<Collider> colliders = new List<Collider>();

        internal static void Reset() => colliders = new List<Collider>();

        internal static IEnumerable<Collider> Live(int layerMask)
        {
            colliders.RemoveAll(c => c.destroyed);
            foreach (var c in colliders.ToArray())
                if (c.enabled && c.gameObject != null && c.gameObject.activeInHierarchy && (layerMask & (1 << c.gameObject.layer)) != 0) yield return c;
        }

        internal static bool Cast(Collider c, Ray ray, float grow, float distance, out RaycastHit hit)
        {
            hit = new RaycastHit();
            if (!c.Shape.Enter(ray.origin, ray.direction, grow, out float t, out Vector3 normal) || t > distance) return false;
            hit = new RaycastHit { collider = c, distance = t, normal = normal, point = ray.GetPoint(t) - normal * grow };
            return true;
        }

        static RaycastHit[] CastAll(Ray ray, float grow, float distance, int layerMask)
        {
            var hits = new List<RaycastHit>();
            foreach (var c in Live(layerMask))
                if (Cast(c, ray, grow, distance, out RaycastHit hit)) hits.Add(hit);
            return hits.ToArray();
        }

        static bool CastFirst(Ray ray, float grow, float distance, int layerMask, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            bool found = false;
            foreach (var hit in CastAll(ray, grow, distance, layerMask))
                if (!found || hit.distance < hitInfo.distance) { hitInfo = hit; found = true; }
            return found;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float distance = Inf, int layerMask = DefaultRaycastLayers) => CastFirst(new Ray(origin, direction), 0f, distance, layerMask, out _);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance = Inf, int layerMask = DefaultRaycastLayers) => CastFirst(new Ray(origin, direction), 0f, distance, layerMask, out hitInfo);
        public static bool Raycast(Ray ray, float distance = Inf, int layerMask = DefaultRaycastLayers) => CastFirst(ray, 0f, distance, layerMask, out _);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = Inf, int layerMask = DefaultRaycastLayers) => CastFirst(ray, 0f, distance, layerMask, out hitInfo);
        public static RaycastHit[] RaycastAll(Ray ray, float distance = Inf, int layerMask = DefaultRaycastLayers) => CastAll(ray, 0f, distance, layerMask);
        public static bool SphereCast(Ray ray, float radius, float distance = Inf, int layerMask = DefaultRaycastLayers) => CastFirst(ray, radius, distance, layerMask, out _);
        public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo, float distance = Inf, int layerMask = DefaultRaycastLayers) => CastFirst(ray, radius, distance, layerMask, out hitInfo);
        public static RaycastHit[] SphereCastAll(Ray ray, float radius, float distance = Inf, int layerMask = DefaultRaycastLayers) => CastAll(ray, radius, distance, layerMask);

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers)
        {
            var found = new List<Collider>();
            foreach (var c in Live(layerMask))
            {
                Shape s = c.Shape;
                if ((position - s.Closest(position)).magnitude <= radius + s.radius) found.Add(c);
            }
            return found.ToArray();
        }
    }
}
