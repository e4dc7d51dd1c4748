// Stand-in for UnityEngine (the Unity host is not available here): cameras, lights and renderers holding their data; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
    public enum LightType { Spot = 0, Directional = 1, Point = 2, Area = 3 }

    public sealed class Camera : Behaviour
    {
        static List<Camera> all = new List<Camera>();

        public Camera() { all.Add(this); }

        internal static void Reset() => all = new List<Camera>();

        static IEnumerable<Camera> Enabled()
        {
            all.RemoveAll(c => c.destroyed);
            foreach (var c in all.ToArray())
                if (c.enabledFlag && c.gameObject != null && c.gameObject.activeInHierarchy) yield return c;
        }

        public static Camera main
        {
            get
            {
                foreach (var c in Enabled()) if (c.gameObject.tag == "MainCamera") return c;
                return null;
            }
        }
        public static Camera[] allCameras => new List<Camera>(Enabled()).ToArray();

        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public bool orthographic { get; set; }
        public bool isOrthoGraphic { get => orthographic; set => orthographic = value; }
        public float orthographicSize { get; set; } = 5f;
        public int cullingMask { get; set; } = -1;
        public int eventMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        public bool useOcclusionCulling { get; set; } = true;
        public Rect pixelRect
        {
            get { var r = rect; return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height); }
            set => rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height);
        }
        public int pixelWidth => (int)pixelRect.width;
        public int pixelHeight => (int)pixelRect.height;
        public float aspect => pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f;

        // half extents of the view at distance z
        Vector2 HalfSize(float z)
        {
            float h = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f) * z;
            return new Vector2(h * aspect, h);
        }

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            Vector2 half = HalfSize(v.z);
            if (half.x == 0f || half.y == 0f) return new Vector3(0.5f, 0.5f, v.z);
            return new Vector3(v.x / half.x * 0.5f + 0.5f, v.y / half.y * 0.5f + 0.5f, v.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector2 half = HalfSize(v.z);
            var local = new Vector3((v.x - 0.5f) * 2f * half.x, (v.y - 0.5f) * 2f * half.y, v.z);
            return transform.position + transform.rotation * local;
        }
        public Vector3 ViewportToScreenPoint(Vector3 v) { var r = pixelRect; return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z); }
        public Vector3 ScreenToViewportPoint(Vector3 p)
        {
            var r = pixelRect;
            return new Vector3(r.width != 0 ? (p.x - r.x) / r.width : 0f, r.height != 0 ? (p.y - r.y) / r.height : 0f, p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p) => ViewportToScreenPoint(WorldToViewportPoint(p));
        public Ray ViewportPointToRay(Vector3 v)
        {
            if (orthographic)
                return new Ray(ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane)), transform.forward);
            Vector3 far = ViewportToWorldPoint(new Vector3(v.x, v.y, 1f));
            return new Ray(ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane)), far - transform.position);
        }
        public Ray ScreenPointToRay(Vector3 p) => ViewportPointToRay(ScreenToViewportPoint(p));
    }

    public sealed class Light : Behaviour
    {
        public LightType type { get; set; } = LightType.Point;
        public float intensity { get; set; } = 1f;
        public float range { get; set; } = 10f;
        public int cullingMask { get; set; } = -1;
    }

    public abstract class Renderer : Component
    {
        Material[] shared = new Material[0];
        bool instanced;

        public bool enabled { get; set; } = true;
        public int lightmapIndex { get; set; } = -1;

        public Material sharedMaterial
        {
            get => shared.Length > 0 ? shared[0] : null;
            set { if (shared.Length == 0) shared = new Material[1]; shared[0] = value; instanced = false; }
        }
        public Material[] sharedMaterials { get => (Material[])shared.Clone(); set { shared = (Material[])(value ?? new Material[0]).Clone(); instanced = false; } }

        // first access gives this renderer its own copies, as Unity does
        public Material material
        {
            get { Instance(); return sharedMaterial; }
            set { sharedMaterial = value; instanced = true; }
        }
        public Material[] materials
        {
            get { Instance(); return sharedMaterials; }
            set { sharedMaterials = value; instanced = true; }
        }
        void Instance()
        {
            if (instanced) return;
            instanced = true;
            for (int i = 0; i < shared.Length; i++)
                if (shared[i] != null) shared[i] = new Material(shared[i]) { name = shared[i].name + " (Instance)" };
        }
    }

    public sealed class MeshRenderer : Renderer { }

    public enum SkinQuality { Auto = 0, Bone1 = 1, Bone2 = 2, Bone4 = 4 }

    public sealed class SkinnedMeshRenderer : Renderer
    {
        public SkinQuality quality { get; set; }
        public Mesh sharedMesh { get; set; }
    }

    public sealed class MeshFilter : Component
    {
        Mesh shared;
        bool instanced;

        public Mesh sharedMesh { get => shared; set { shared = value; instanced = false; } }
        public Mesh mesh
        {
            get
            {
                if (!instanced)
                {
                    instanced = true;
                    shared = shared != null ? (Mesh)Object.Instantiate(shared) : new Mesh();
                }
                return shared;
            }
            set { shared = value; instanced = true; }
        }
    }

    public sealed class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5f;
    }

    // legacy particles: a count only, no simulation
    public sealed class ParticleEmitter : Component
    {
        public bool enabled { get; set; } = true;
        public bool emit { get; set; } = true;
        public float minEmission { get; set; } = 50f;
        public int particleCount { get; private set; }
        /// <summary>
        /// Emit only adds to the count, and only ClearParticles lowers it, whereas in Unity emitted
        /// particles expire after their lifetime and an emitter with emit on keeps emitting by
        /// itself.
        /// </summary>
        public void Emit(int count) => particleCount += count;
        public void ClearParticles() => particleCount = 0;
    }

    // a clock that tells whether the system is still alive; no particles are simulated
    public sealed class ParticleSystem : Component
    {
        bool playing, autoPlayed;
        float playStart;

        public bool playOnAwake { get; set; } = true;
        public float duration { get; set; } = 5f;
        public bool loop { get; set; } = true;
        public float startLifetime { get; set; } = 5f;
        public float startSize { get; set; } = 1f;

        public bool isPlaying => playing && (loop || Time.time - playStart < duration);

        public void Play() => Play(true);
        public void Play(bool withChildren)
        {
            if (!isPlaying) playStart = Time.time;
            playing = true;
            if (withChildren) foreach (var ps in Children()) ps.Play(false);
        }
        public void Stop() => Stop(true);
        public void Stop(bool withChildren)
        {
            // Once stopped, isPlaying and this system's own IsAlive become false immediately,
            // whereas Unity keeps a stopped system alive until the particles it has already
            // emitted die out.
            playing = false;
            if (withChildren) foreach (var ps in Children()) ps.Stop(false);
        }
        public void Clear() => Clear(true);
        /// <summary>
        /// The body is empty, so play state and the clock are left unchanged, whereas Unity removes
        /// the particles already emitted.
        /// </summary>
        public void Clear(bool withChildren) { }
        public bool IsAlive(bool withChildren)
        {
            if (playing && (loop || Time.time - playStart < duration + startLifetime)) return true;
            if (withChildren) foreach (var ps in Children()) if (ps.IsAlive(false)) return true;
            return false;
        }

        // playOnAwake: starts on the first frame its object is active
        internal override bool HasFrameWork => true;
        internal override void FrameWork()
        {
            if (autoPlayed) return;
            autoPlayed = true;
            if (playOnAwake && !playing) Play(false);
        }

        IEnumerable<ParticleSystem> Children()
        {
            foreach (var ps in GetComponentsInChildren<ParticleSystem>(true)) if (ps != this) yield return ps;
        }
    }

    public static class GL
    {
        public const int TRIANGLES = 4, QUADS = 7, LINES = 1;
        public static void Begin(int mode) { }
        public static void End() { }
        public static void Color(Color c) { }
        public static void Vertex3(float x, float y, float z) { }
        public static void PushMatrix() { }
        public static void PopMatrix() { }
        public static void LoadPixelMatrix(float left, float right, float bottom, float top) { }
    }
}
