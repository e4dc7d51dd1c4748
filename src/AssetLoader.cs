using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Loads named bundles from the resource folder (updated copies under persistentDataPath/res
/// first). A bundle is one file, whose asset bears the bundle's name, or a folder, whose files are
/// assets named after themselves: .bytes/.txt are TextAssets, .prefab GameObjects, images
/// Texture2Ds, sounds AudioClips. Loaded assets are shared by name; each loader releases the
/// bundles it manages, unless one of them was kept for the whole run.
/// </summary>
public class AssetLoader : MonoBehaviour
{
    private class Bundle
    {
        public readonly Dictionary<string, UnityEngine.Object> assets = new Dictionary<string, UnityEngine.Object>();
        public int owners;
        public bool kept;

        /// <summary>
        /// True once an asset was destroyed behind the loader's back; the bundle is read again.
        /// </summary>
        public bool Lost
        {
            get
            {
                foreach (var asset in assets.Values)
                {
                    if (asset == null)
                        return true;
                }
                return false;
            }
        }
    }

    public static bool isChinese;

    private static readonly Dictionary<string, Bundle> bundles = new Dictionary<string, Bundle>();
    private static readonly Dictionary<string, Texture2D> blanks = new Dictionary<string, Texture2D>();
    private static string root;

    private readonly List<string> managed = new List<string>();

    public static string persistentDataPath
    {
        get { return Application.persistentDataPath; }
    }

    /// <summary>
    /// The resource folder: GAME_ASSETS if set, else the first "assets" folder holding settings.txt
    /// found upwards from the working directory or from the program's folder.
    /// </summary>
    public static string resourceRoot
    {
        get
        {
            if (root != null)
                return root;
            string env = Environment.GetEnvironmentVariable("GAME_ASSETS");
            if (!string.IsNullOrEmpty(env))
                return root = Path.GetFullPath(env);
            foreach (string start in new[] { Directory.GetCurrentDirectory(), AppDomain.CurrentDomain.BaseDirectory })
            {
                for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                {
                    string candidate = Path.Combine(dir.FullName, "assets");
                    if (File.Exists(Path.Combine(candidate, "settings.txt")))
                        return root = candidate;
                }
            }
            return root = Path.Combine(Directory.GetCurrentDirectory(), "assets");
        }
    }

    /// <summary>
    /// The folder the resource update writes to; its files replace those of the resource folder.
    /// </summary>
    internal static string updatePath
    {
        get { return Path.Combine(persistentDataPath, "res"); }
    }

    /// <summary>
    /// A loaded asset by name. A texture that no bundle holds is a blank one, as missing art shows.
    /// </summary>
    public static T getResource<T>(string name) where T : UnityEngine.Object
    {
        foreach (var bundle in bundles.Values)
        {
            UnityEngine.Object asset;
            if (bundle.assets.TryGetValue(name, out asset) && asset is T)
                return (T)asset;
        }
        if (typeof(T).IsAssignableFrom(typeof(Texture2D)))
        {
            Texture2D blank;
            if (!blanks.TryGetValue(name, out blank))
                blanks[name] = blank = new Texture2D(2, 2) { name = name };
            return blank as T;
        }
        return null;
    }

    /// <summary>
    /// Loads a bundle over the next frame. Managed bundles go with this loader's Release.
    /// </summary>
    public Coroutine Load(string name, bool manage = false)
    {
        return StartCoroutine(LoadTask(name, manage));
    }

    /// <summary>
    /// Stops the loads this loader is running, those an earlier pass started.
    /// </summary>
    public void StopOthers()
    {
        StopAllCoroutines();
    }

    /// <summary>
    /// Loads a bundle for this loader to manage, to be run by the caller's coroutine.
    /// </summary>
    public IEnumerator PreLoad(string name)
    {
        return LoadTask(name, true);
    }

    private IEnumerator LoadTask(string name, bool manage)
    {
        Bundle bundle;
        if (!bundles.TryGetValue(name, out bundle) || bundle.Lost)
            yield return null;
        CreateFromFile(name, manage);
    }

    /// <summary>
    /// Loads a bundle at once.
    /// </summary>
    public void CreateFromFile(string name, bool manage)
    {
        Bundle bundle;
        if (!bundles.TryGetValue(name, out bundle) || bundle.Lost)
            bundles[name] = bundle = Open(name, bundle);
        if (manage)
        {
            bundle.owners++;
            managed.Add(name);
        }
    }

    /// <summary>
    /// Keeps a bundle this loader manages for the rest of the run.
    /// </summary>
    public void KeepResource(string name)
    {
        Bundle bundle;
        if (bundles.TryGetValue(name, out bundle))
            bundle.kept = true;
        Drop(name);
    }

    /// <summary>
    /// Holds a bundle, loading it if needed, until this loader is released.
    /// </summary>
    public void ManageResource(string name)
    {
        CreateFromFile(name, true);
    }

    public AudioClip LoadAudioClip(string name)
    {
        CreateFromFile(name, true);
        return getResource<AudioClip>(name);
    }

    /// <summary>
    /// Releases every bundle this loader manages.
    /// </summary>
    public void Release()
    {
        foreach (string name in managed.ToArray())
            Drop(name);
    }

    /// <summary>
    /// Releases one bundle; one that no loader manages goes at once. No name releases nothing (an
    /// item's icon released again after it was cleared).
    /// </summary>
    public void Release(string name)
    {
        if (name != null && !Drop(name))
            Unload(name);
    }

    public void OnDestroy()
    {
        Release();
    }

    private bool Drop(string name)
    {
        if (!managed.Remove(name))
            return false;
        Bundle bundle;
        if (bundles.TryGetValue(name, out bundle) && --bundle.owners <= 0)
            Unload(name);
        return true;
    }

    private static void Unload(string name)
    {
        Bundle bundle;
        if (!bundles.TryGetValue(name, out bundle) || bundle.kept || bundle.owners > 0)
            return;
        bundles.Remove(name);
        foreach (var asset in bundle.assets.Values)
        {
            if (asset is GameObject)
                DestroyImmediate(asset);
        }
    }

    private static Bundle Open(string name, Bundle lost)
    {
        var bundle = new Bundle();
        if (lost != null)
        {
            bundle.owners = lost.owners;
            bundle.kept = lost.kept;
        }
        foreach (string dir in new[] { updatePath, resourceRoot })
        {
            string folder = Path.Combine(dir, name);
            if (Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder))
                    AddAsset(bundle, Path.GetFileNameWithoutExtension(file), file);
                return bundle;
            }
            string parent = Path.GetDirectoryName(folder);
            if (!Directory.Exists(parent))
                continue;
            foreach (string file in Directory.GetFiles(parent, Path.GetFileName(name) + ".*"))
            {
                if (AddAsset(bundle, name, file))
                    return bundle;
            }
        }
        return bundle;
    }

    private static bool AddAsset(Bundle bundle, string name, string file)
    {
        UnityEngine.Object asset;
        switch (Path.GetExtension(file).ToLowerInvariant())
        {
            case ".bytes":
            case ".txt":
                asset = new TextAsset(File.ReadAllBytes(file));
                break;
            case ".prefab":
                asset = Prefab.Load(file);
                break;
            case ".png":
            case ".jpg":
                var texture = new Texture2D(2, 2);
                texture.LoadImage(File.ReadAllBytes(file));
                asset = texture;
                break;
            case ".ogg":
            case ".wav":
            case ".mp3":
                asset = new AudioClip();
                break;
            default:
                return false;
        }
        asset.name = name;
        bundle.assets[name] = asset;
        return true;
    }

    /// <summary>
    /// Loads a role's model for this loader to manage: the first-person arms or the third-person
    /// body, which also needs the animation set of its build, and the body the role leaves when
    /// killed (Level counts it as the role spawns).
    /// </summary>
    public IEnumerator LoadRole(bool fps, com.syvanex.data.Role role)
    {
        yield return Load(CsRoleMgr.RoleAssetPath(role, fps), true);
        if (!fps)
            yield return Load(CsRoleMgr.AnimAssetPath(role), true);
        yield return Load(CsRoleMgr.DeadSource(role), true);
    }

    public static GameObject getRoleResource(com.syvanex.data.Role role, bool fps)
    {
        return getResource<GameObject>(CsRoleMgr.RoleAssetPath(role, fps));
    }

    private static string TpsGunPath(string name)
    {
        return "model/tpsgun/" + name;
    }

    /// <summary>
    /// First-person guns come with the arms of the wearer's gender: a folder bundle whose prefab
    /// bears the gun's own name.
    /// </summary>
    private static string FpsGunPath(string name, int gender)
    {
        return "model/fpsgun/" + gender + "/" + name;
    }

    /// <summary>
    /// A skin (texture id) of a gun is a prefab holding its GunMaterialHolder; skin 0 is the
    /// model's own.
    /// </summary>
    private static string SkinPath(string name, int tex, bool fps)
    {
        return (fps ? "model/fpsskin/" : "model/tpsskin/") + name + "_" + tex;
    }

    private static T Find<T>(string bundleName, string assetName) where T : UnityEngine.Object
    {
        Bundle bundle;
        UnityEngine.Object asset;
        if (bundles.TryGetValue(bundleName, out bundle) && bundle.assets.TryGetValue(assetName, out asset))
            return asset as T;
        return null;
    }

    private static GunMaterialHolder Holder(string name, int tex, bool fps)
    {
        GameObject go = tex > 0 ? getResource<GameObject>(SkinPath(name, tex, fps)) : null;
        return go == null ? null : go.GetComponent<GunMaterialHolder>();
    }

    /// <summary>
    /// Loads a third-person gun and its skin for this loader to manage.
    /// </summary>
    public IEnumerator LoadGunPrefab(string name, int tex)
    {
        yield return Load(TpsGunPath(name), true);
        if (tex > 0)
            yield return Load(SkinPath(name, tex, false), true);
    }

    public static GameObject GetTpsGunPrefab(string name)
    {
        return getResource<GameObject>(TpsGunPath(name));
    }

    public static GunMaterialHolder GetTpsMaterialHolder(string name, int tex)
    {
        return Holder(name, tex, false);
    }

    public IEnumerator LoadFpsPrefab(string name, int tex, int gender)
    {
        yield return Load(FpsGunPath(name, gender), true);
        if (tex > 0)
            yield return Load(SkinPath(name, tex, true), true);
    }

    public static GameObject getFpsResource(string name, int gender)
    {
        return Find<GameObject>(FpsGunPath(name, gender), name);
    }

    public static GunMaterialHolder GetFpsMaterialHolder(string name, int tex)
    {
        return Holder(name, tex, true);
    }

    /// <summary>
    /// Gives back a first-person gun and its skin. unloadAll is Unity's unloadAllLoadedObjects:
    /// the gun's prefab goes with the bundle, which Release always does here.
    /// </summary>
    public void ReleaseFpsPrefab(string name, int tex, int gender, bool unloadAll)
    {
        Release(FpsGunPath(name, gender));
        if (tex > 0)
            Release(SkinPath(name, tex, true));
    }

    /// <summary>
    /// Loads the show model of a gun for the shop's 3D preview.
    /// </summary>
    public Coroutine LoadPreviewGunModel(string name)
    {
        return Load("model/preview/" + name, true);
    }

    public static GameObject getPreviwerGun(string name)
    {
        return getResource<GameObject>("model/preview/" + name);
    }
}
