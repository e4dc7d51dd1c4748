/*
 * On Awake, quits the application if this object's name differs from the loaded level's name.
 * Otherwise, for a non-dark level in a black-mode room, it clears child lightmap indices and swaps
 * listed shaders on the children's shared materials.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelChecker : MonoBehaviour
{
    public bool isDark;
    /// <summary>
    /// Keys are exact shader names; materials whose shader is not listed keep it.
    /// </summary>
    private static readonly Dictionary<string, string> replaceShaders = new Dictionary<string, string>()
    {
        { "SyvaNex/Environment/Virtual Gloss Per-Vertex Additive (Supports Lightmap)", "SyvaNex/Mobile Diffuse" },
        { "SyvaNex/Environment/Virtual Gloss Per-Vertex Additive Decal", "SyvaNex/Mobile Diffuse" },
        { "SyvaNex/Environment/Self-illumination", "SyvaNex/Mobile Diffuse" },
    };

    public void Awake()
    {
        if (!this.name.Equals(Application.loadedLevelName))
        {
            Debug.Log("Map Hack");
            Application.Quit();
        }
        else if (!isDark && CurrentRoom.instance.isBlackMode)
        {
            Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer>();
            // The set rewrites a material used by several renderers only once.
            HashSet<Material> materials = new HashSet<Material>();
            foreach (var r in renderers)
            {
                foreach (var m in r.sharedMaterials)
                    materials.Add(m);
                r.lightmapIndex = 255;
            }
            foreach (var m in materials)
            {
                string replace;
                if (!replaceShaders.TryGetValue(m.shader.name, out replace))
                    continue;
                // Editing a shared material changes every renderer that uses it.
                m.shader = Shader.Find(replace);
            }
        }
    }
}
