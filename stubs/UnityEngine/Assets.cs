// Stand-in for UnityEngine (the Unity host is not available here): asset types (text, textures, materials, shaders, meshes, fonts) holding data only, and Resources.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] data;
        string textValue;

        public TextAsset(byte[] bytes) { data = bytes ?? new byte[0]; }

        public byte[] bytes => data ?? Encoding.UTF8.GetBytes(textValue);
        public string text
        {
            get
            {
                if (textValue == null)
                {
                    int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
                    textValue = Encoding.UTF8.GetString(data, skip, data.Length - skip);
                }
                return textValue;
            }
        }
        public override string ToString() => text;
    }

    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        // No decoding: only PNG/JPEG dimensions are read, the pixels are not.
        public bool LoadImage(byte[] data)
        {
            if (data == null) return false;
            if (data.Length >= 24 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            {
                width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
                height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            }
            else if (data.Length > 4 && data[0] == 0xFF && data[1] == 0xD8)
            {
                for (int i = 2; i + 9 < data.Length;)
                {
                    if (data[i] != 0xFF) { i++; continue; }
                    byte marker = data[i + 1];
                    int len = (data[i + 2] << 8) | data[i + 3];
                    if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    {
                        height = (data[i + 5] << 8) | data[i + 6];
                        width = (data[i + 7] << 8) | data[i + 8];
                        break;
                    }
                    i += 2 + len;
                }
            }
            // Any data that is not null returns true, even data that is neither PNG nor JPEG and
            // leaves width and height unchanged, unlike Unity, whose LoadImage returns false when
            // the data cannot be loaded.
            return true;
        }

        /// <summary>
        /// Does nothing in this stub, unlike Unity, where Apply uploads changed pixels to the GPU.
        /// </summary>
        public void Apply() { }

        /// <summary>
        /// Stores nothing in this stub, unlike Unity, where SetPixel changes that pixel of the
        /// texture.
        /// </summary>
        public void SetPixel(int x, int y, Color color) { }
    }

    public class RenderTexture : Texture { }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> found = new Dictionary<string, Shader>();
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

        Shader(string name) { this.name = name; }

        /// <summary>
        /// Any name gives a shader here, made on the first request and reused after, unlike Unity,
        /// which returns null when no shader of that name exists.
        /// </summary>
        public static Shader Find(string name)
        {
            lock (found)
            {
                if (!found.TryGetValue(name, out var s)) found[name] = s = new Shader(name);
                return s;
            }
        }
        public static int PropertyToID(string name)
        {
            lock (ids)
            {
                if (!ids.TryGetValue(name, out var id)) ids[name] = id = ids.Count + 1;
                return id;
            }
        }
        internal static string PropertyName(int id)
        {
            lock (ids) foreach (var kv in ids) if (kv.Value == id) return kv.Key;
            return "#" + id;
        }
    }

    public class Material : Object
    {
        Dictionary<string, object> properties = new Dictionary<string, object>();

        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            properties = new Dictionary<string, object>(source.properties);
        }

        internal override Object CloneAsset()
        {
            var copy = (Material)base.CloneAsset();
            copy.properties = new Dictionary<string, object>(properties);
            return copy;
        }

        public Shader shader { get; set; }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
        public Vector2 mainTextureScale { get => GetTextureScale("_MainTex"); set => SetTextureScale("_MainTex", value); }

        T Get<T>(string key, T fallback) => properties.TryGetValue(key, out var v) && v is T t ? t : fallback;

        public void SetColor(string propertyName, Color color) => properties[propertyName] = color;
        public Color GetColor(string propertyName) => Get(propertyName, Color.white);
        public void SetFloat(string propertyName, float value) => properties[propertyName] = value;
        public void SetFloat(int nameID, float value) => SetFloat(Shader.PropertyName(nameID), value);
        public float GetFloat(string propertyName) => Get(propertyName, 0f);
        public void SetTexture(string propertyName, Texture texture) => properties[propertyName] = texture;
        public Texture GetTexture(string propertyName) => Get<Texture>(propertyName, null);
        public void SetTextureOffset(string propertyName, Vector2 offset) => properties[propertyName + "_ST_offset"] = offset;
        public Vector2 GetTextureOffset(string propertyName) => Get(propertyName + "_ST_offset", Vector2.zero);
        public void SetTextureScale(string propertyName, Vector2 scale) => properties[propertyName + "_ST_scale"] = scale;
        public Vector2 GetTextureScale(string propertyName) => Get(propertyName + "_ST_scale", Vector2.one);
        /// <summary>
        /// Always true in this stub, and no pass is set up, unlike Unity, which activates the given
        /// pass of the material's shader for rendering.
        /// </summary>
        public bool SetPass(int pass) => true;
    }

    // arrays go in and out as copies, like Unity's
    public sealed class Mesh : Object
    {
        Vector3[] verts = new Vector3[0], norms = new Vector3[0];
        int[] tris = new int[0];
        Color[] cols = new Color[0];

        public Vector3[] vertices { get => (Vector3[])verts.Clone(); set => verts = Copy(value); }
        public int[] triangles { get => (int[])tris.Clone(); set => tris = Copy(value); }
        public Color[] colors { get => (Color[])cols.Clone(); set => cols = Copy(value); }
        public Vector3[] normals { get => (Vector3[])norms.Clone(); set => norms = Copy(value); }

        static T[] Copy<T>(T[] a) => a == null ? new T[0] : (T[])a.Clone();

        public void RecalculateNormals()
        {
            var n = new Vector3[verts.Length];
            for (int i = 0; i + 2 < tris.Length; i += 3)
            {
                int a = tris[i], b = tris[i + 1], c = tris[i + 2];
                var face = Vector3.Cross(verts[b] - verts[a], verts[c] - verts[a]);
                n[a] += face; n[b] += face; n[c] += face;
            }
            for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
            norms = n;
        }
    }

    public sealed class Font : Object
    {
        public Font() { }
    }

    /// <summary>The player's built-in Resources folder: the game ships none, so nothing is found there.</summary>
    public static class Resources
    {
        public static Object Load(string path) => Load(path, typeof(Object));
        public static Object Load(string path, Type systemTypeInstance) => null;

        /// <summary>
        /// Frees nothing in this stub, unlike Unity, which unloads the asset from memory.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { }
    }
}
