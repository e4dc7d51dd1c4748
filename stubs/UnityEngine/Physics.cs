// Stand-in for UnityEngine (the Unity host is not available here): colliders and rigidbodies holding data; there is no physics simulation, queries hit nothing.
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
        public static implicit operator int(LayerMask m) => m.mask;
        public static implicit operator LayerMask(int i) => new LayerMask { mask = i };
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
        public Transform transform => collider != null ? collider.transform : null;
        public Rigidbody rigidbody => collider != null ? collider.attachedRigidbody : null;
    }

    public struct ContactPoint
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
    }

    public class Collision
    {
        public Collider collider { get; set; }
        public Rigidbody rigidbody => collider != null ? collider.attachedRigidbody : null;
        public Transform transform => collider != null ? collider.transform : null;
        public GameObject gameObject => collider != null ? collider.gameObject : null;
        public ContactPoint[] contacts { get; set; } = new ContactPoint[0];
    }

    public class ControllerColliderHit
    {
        public CharacterController controller { get; set; }
        public Collider collider { get; set; }
        public Rigidbody rigidbody => collider != null ? collider.attachedRigidbody : null;
        public GameObject gameObject => collider != null ? collider.gameObject : null;
        public Transform transform => collider != null ? collider.transform : null;
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public Vector3 moveDirection { get; set; }
    }

    public abstract class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public virtual Vector3 center { get; set; }
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
        public virtual Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.zero);
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { hitInfo = new RaycastHit(); return false; }
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
        public override Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale));
    }

    public sealed class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
        public override Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.one * 2f * radius * transform.lossyScale.x);
    }

    public sealed class CapsuleCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public int direction { get; set; } = 1;
    }

    public sealed class MeshCollider : Collider
    {
        public Mesh sharedMesh { get; set; }
    }

    public sealed class CharacterController : Collider
    {
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public float slopeLimit { get; set; } = 45f;
        public float stepOffset { get; set; } = 0.3f;
        public bool detectCollisions { get; set; } = true;
        public bool isGrounded { get; private set; }
        public Vector3 velocity { get; private set; }
        public CollisionFlags collisionFlags { get; private set; }

        // nothing to collide with: the whole motion is applied
        public CollisionFlags Move(Vector3 motion)
        {
            transform.position += motion;
            float dt = Time.deltaTime;
            velocity = dt > 0f ? motion / dt : Vector3.zero;
            return collisionFlags = CollisionFlags.None;
        }
    }

    public sealed class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public float mass { get; set; } = 1f;
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public RigidbodyConstraints constraints { get; set; }
        public CollisionDetectionMode collisionDetectionMode { get; set; }

        public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);
        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (isKinematic) return;
            switch (mode)
            {
                case ForceMode.Impulse: velocity += force / Math.Max(mass, 1e-6f); break;
                case ForceMode.VelocityChange: velocity += force; break;
            }
        }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = -5, AllLayers = -1;
        const float Inf = float.PositiveInfinity;

        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

        public static bool Raycast(Vector3 origin, Vector3 direction, float distance = Inf, int layerMask = DefaultRaycastLayers) => false;
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance = Inf, int layerMask = DefaultRaycastLayers) { hitInfo = new RaycastHit(); return false; }
        public static bool Raycast(Ray ray, float distance = Inf, int layerMask = DefaultRaycastLayers) => false;
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = Inf, int layerMask = DefaultRaycastLayers) { hitInfo = new RaycastHit(); return false; }
        public static RaycastHit[] RaycastAll(Ray ray, float distance = Inf, int layerMask = DefaultRaycastLayers) => new RaycastHit[0];
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance = Inf, int layerMask = DefaultRaycastLayers) => new RaycastHit[0];
        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float distance = Inf, int layerMask = DefaultRaycastLayers) { hitInfo = new RaycastHit(); return false; }
        public static bool SphereCast(Ray ray, float radius, float distance = Inf, int layerMask = DefaultRaycastLayers) => false;
        public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo, float distance = Inf, int layerMask = DefaultRaycastLayers) { hitInfo = new RaycastHit(); return false; }
        public static RaycastHit[] SphereCastAll(Ray ray, float radius, float distance = Inf, int layerMask = DefaultRaycastLayers) => new RaycastHit[0];
        public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float distance = Inf, int layerMask = DefaultRaycastLayers) => new RaycastHit[0];
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers) => new Collider[0];
    }
}
