// Stand-in for UnityEngine (the Unity host is not available here): NavMesh types; there is no navigation mesh, an agent walks straight to its destination.
using System;

namespace UnityEngine
{
    public enum NavMeshPathStatus { PathComplete = 0, PathPartial = 1, PathInvalid = 2 }
    public enum ObstacleAvoidanceType { NoObstacleAvoidance = 0, LowQualityObstacleAvoidance = 1, MedQualityObstacleAvoidance = 2, GoodQualityObstacleAvoidance = 3, HighQualityObstacleAvoidance = 4 }

    public struct NavMeshHit
    {
        public Vector3 position { get; set; }
        public Vector3 normal { get; set; }
        public bool hit { get; set; }
    }

    public sealed class NavMeshPath
    {
        public Vector3[] corners { get; internal set; } = new Vector3[0];
        public NavMeshPathStatus status { get; internal set; } = NavMeshPathStatus.PathInvalid;
    }

    public static class NavMesh
    {
        public const int AllAreas = -1;

        /// <summary>
        /// This always returns true with the corners source and target, and it ignores areaMask.
        /// Unity returns false when no complete or partial path is found.
        /// </summary>
        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
        {
            path.corners = new[] { sourcePosition, targetPosition };
            path.status = NavMeshPathStatus.PathComplete;
            return true;
        }
        /// <summary>
        /// This always returns true with the source position itself, and it ignores maxDistance and
        /// areaMask. Unity returns false when no mesh point lies within maxDistance.
        /// </summary>
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = sourcePosition, normal = Vector3.up, hit = true };
            return true;
        }
    }

    public sealed class NavMeshObstacle : Behaviour { }

    public sealed class NavMeshAgent : Behaviour
    {
        Vector3 dest;
        bool hasDest, stopped;

        public float speed { get; set; } = 3.5f;
        public float stoppingDistance { get; set; }
        public ObstacleAvoidanceType obstacleAvoidanceType { get; set; } = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
        public bool updatePosition { get; set; } = true;
        public bool updateRotation { get; set; } = true;
        public Vector3 velocity { get; private set; }
        public bool pathPending => false;
        public NavMeshPathStatus pathStatus => NavMeshPathStatus.PathComplete;
        public Vector3 destination { get => hasDest ? dest : transform.position; set => SetDestination(value); }
        public float remainingDistance => hasDest ? Vector3.Distance(transform.position, dest) : 0f;

        public bool SetDestination(Vector3 target)
        {
            dest = target;
            hasDest = true;
            stopped = false;
            return true;
        }
        public void Stop() => stopped = true;
        public void Stop(bool stopUpdates) => stopped = true;
        public void Resume() => stopped = false;
        public void Move(Vector3 offset) => transform.position += offset;

        internal override bool HasFrameWork => true;
        internal override void FrameWork()
        {
            velocity = Vector3.zero;
            if (!enabledFlag || !hasDest || stopped) return;
            Vector3 pos = transform.position, to = dest - pos;
            float dist = to.magnitude;
            if (dist <= Math.Max(stoppingDistance, 1e-4f)) return;
            float step = Math.Min(speed * Time.deltaTime, dist - stoppingDistance);
            Vector3 dir = to / dist;
            velocity = Time.deltaTime > 0f ? dir * step / Time.deltaTime : Vector3.zero;
            if (updatePosition) transform.position = pos + dir * step;
            if (updateRotation && (dir.x != 0f || dir.z != 0f)) transform.rotation = Quaternion.LookRotation(new Vector3(dir.x, 0f, dir.z));
        }
    }
}
