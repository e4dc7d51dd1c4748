/*
 * Wraps Resources.Load, Object.Instantiate and Object.Destroy; Instantiate returns null when
 * nothing loads from the path.
 */
using UnityEngine;

namespace client
{
    public sealed class ResourceLoader : Object
    {
        public static GameObject Instantiate(string path, Vector3 position, Quaternion rotation)
        {
            Object obj = Resources.Load(path);
            // The cast throws if the loaded asset is not a GameObject.
            GameObject go = obj == null ? null : (GameObject)Object.Instantiate(obj, position, rotation);
            return go;
        }

        public static void Destroy(GameObject obj)
        {
            Object.Destroy(obj);
        }

        public static void Destroy(GameObject obj, float delay)
        {
            Object.Destroy(obj, delay);
        }

    }
}
