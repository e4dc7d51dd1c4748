// Stand-in for UnityEngine (the Unity host is not available here): Rect, Bounds, Ray and Plane value types.
using System;
using System.Globalization;

namespace UnityEngine
{
    [Serializable]
    public struct Rect : IEquatable<Rect>
    {
        float xv, yv, wv, hv;

        public Rect(float x, float y, float width, float height) { xv = x; yv = y; wv = width; hv = height; }

        public float x { get => xv; set => xv = value; }
        public float y { get => yv; set => yv = value; }
        public float width { get => wv; set => wv = value; }
        public float height { get => hv; set => hv = value; }
        public Vector2 center { get => new Vector2(xv + wv / 2f, yv + hv / 2f); set { xv = value.x - wv / 2f; yv = value.y - hv / 2f; } }
        public float xMin { get => xv; set { float old = xMax; xv = value; wv = old - xv; } }
        public float yMin { get => yv; set { float old = yMax; yv = value; hv = old - yv; } }
        public float xMax { get => xv + wv; set => wv = value - xv; }
        public float yMax { get => yv + hv; set => hv = value - yv; }

        public void Set(float x, float y, float width, float height) { xv = x; yv = y; wv = width; hv = height; }
        public bool Contains(Vector2 p) => p.x >= xMin && p.x < xMax && p.y >= yMin && p.y < yMax;

        public static bool operator ==(Rect a, Rect b) => a.xv == b.xv && a.yv == b.yv && a.wv == b.wv && a.hv == b.hv;
        public static bool operator !=(Rect a, Rect b) => !(a == b);
        public bool Equals(Rect o) => this == o;
        public override bool Equals(object other) => other is Rect r && this == r;
        public override int GetHashCode() => xv.GetHashCode() ^ (wv.GetHashCode() << 2) ^ (yv.GetHashCode() >> 2) ^ (hv.GetHashCode() >> 1);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", xv, yv, wv, hv);
    }

    [Serializable]
    public struct Bounds : IEquatable<Bounds>
    {
        Vector3 c, e;

        public Bounds(Vector3 center, Vector3 size) { c = center; e = size * 0.5f; }

        public Vector3 center { get => c; set => c = value; }
        public Vector3 size { get => e * 2f; set => e = value * 0.5f; }
        public Vector3 extents { get => e; set => e = value; }
        public Vector3 min { get => c - e; set => SetMinMax(value, max); }
        public Vector3 max { get => c + e; set => SetMinMax(min, value); }

        public void SetMinMax(Vector3 min, Vector3 max) { e = (max - min) * 0.5f; c = min + e; }
        public void Encapsulate(Vector3 p) => SetMinMax(Vector3.Min(min, p), Vector3.Max(max, p));

        public static bool operator ==(Bounds a, Bounds b) => a.c == b.c && a.e == b.e;
        public static bool operator !=(Bounds a, Bounds b) => !(a == b);
        public bool Equals(Bounds o) => c.Equals(o.c) && e.Equals(o.e);
        public override bool Equals(object other) => other is Bounds b && Equals(b);
        public override int GetHashCode() => c.GetHashCode() ^ (e.GetHashCode() << 2);
        public override string ToString() => "Center: " + c + ", Extents: " + e;
    }

    public struct Ray
    {
        Vector3 o, d;

        public Ray(Vector3 origin, Vector3 direction) { o = origin; d = direction.normalized; }

        public Vector3 origin { get => o; set => o = value; }
        public Vector3 direction { get => d; set => d = value.normalized; }
        public Vector3 GetPoint(float distance) => o + d * distance;
        public override string ToString() => "Origin: " + o + ", Dir: " + d;
    }
}
