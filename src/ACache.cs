/*
 * Keeps a name-keyed cache of GameObject prototypes loaded through AssetLoader, and places or
 * removes named marker children on transforms. GetPrototype is the single loading path: Load,
 * AttachMark and code elsewhere all go through it, so each name is loaded at most once until Clear
 * empties the cache. Load warms a fixed set of effect and audio prototypes by handing each to
 * Spawner.Reserve. AttachMark and RemoveMark use the marker's name as its identity, so a host
 * carries at most one marker of a given name.
 */
using System.Collections.Generic;
using UnityEngine;

public sealed class ACache
{
    public const string AudioSource = "AudioSource";
    public const string AmmoTrail = "AmmoTrail";
    public const string HolyShield = "HolyShield";
    public const string AmmoShell = "AmmoShell";
    public const string Message3D = "Message3D";
    public const string TP_Blood_Head = "BloodSplatEffect";
    public const string TP_Blood_Body = "BloodSplatEffect_Small";
    public const string TP_Bump_Head = "TPS_hithead";
    public const string BulletHole = "BulletHole";
    public const string BulletEffect = "particle_metal";
    public const string BulletEffect2 = "jizhongjingshu02";
    public const string FriendMark = "FriendMark";
    public const string C4Mark = "C4Mark";
    public const string MatrixMark = "Muti_Mark";
    public const string GrenadeWake = "Grenade_Wake";
    public const string CharBorn1 = "CharBorn1";
    public const string Ballistic_1 = "Ballistic_1";
    public const string Ballistic_2 = "Ballistic_2";
    public const string Ballistic_3 = "Ballistic_3";
    public const string MuzzleFlash_1 = "MuzzleFlash_1";
    public const string MuzzleFlash_2 = "MuzzleFlash_2";

    public const string Camera_Tps = "TPSCamera";

    public const string AmmoBox = "AmmoBox_01";
    public const string BiochemBox = "BioBox_01";


    /// <summary>
    /// Shared by every caller. A null result from AssetLoader is stored too, so a name that fails
    /// to load keeps returning null without another load attempt until Clear runs.
    /// </summary>
    private static readonly Dictionary<string, GameObject> prototypes = new Dictionary<string, GameObject>();

    /// <summary>
    /// The argument is not read. The prototypes are fetched and reserved in the order written.
    /// </summary>
    public static void Load(int num = 1)
    {
        GameObject prototype = GetPrototype(AudioSource);
        Spawner.Reserve(prototype, 5, false, 5);


        prototype = GetPrototype(Ballistic_1);
        Spawner.Reserve(prototype, 5, false, 5);
        prototype = GetPrototype(Ballistic_3);
        Spawner.Reserve(prototype, 5, false, 5);


        prototype = GetPrototype(AmmoShell);
        Spawner.Reserve(prototype, 5, true, 5);

        prototype = GetPrototype(BulletHole);
        Spawner.Reserve(prototype, 5, false, 5);
        prototype = GetPrototype(BulletEffect);
        Spawner.Reserve(prototype, 5, false, 5);

        prototype = GetPrototype(TP_Blood_Head);
        Spawner.Reserve(prototype, 3, false);
        prototype = GetPrototype(TP_Blood_Body);
        Spawner.Reserve(prototype, 3, false);
        prototype = GetPrototype(TP_Bump_Head);
        Spawner.Reserve(prototype, 3, false);

        prototype = GetPrototype(HolyShield);
        Spawner.Reserve(prototype, 3, false);

        prototype = GetPrototype(MuzzleFlash_1);
        Spawner.Reserve(prototype, 3, false);
        prototype = GetPrototype(MuzzleFlash_2);

        prototype = GetPrototype(Message3D);
        Spawner.Reserve(prototype, 5, false, 0);
    }

    public static void Clear()
    {
        // Empties only the name cache. The next GetPrototype call for any name goes back to
        // AssetLoader.
        prototypes.Clear();
    }

    public static GameObject GetPrototype(string path)
    {
        GameObject result;

        // The lookup runs before Add, so Add never meets an existing key and never throws for a
        // duplicate name.
        if (!prototypes.TryGetValue(path, out result))
        {
            result = AssetLoader.getResource<GameObject>(path);
            prototypes.Add(path, result);
        }

        return result;
    }

    public static void AttachMark(Transform host, string mark, float offset)
    {
        if (host == null)
            return;

        // The marker is looked up by its own name among the direct children. An existing marker is
        // left as it is, which makes repeated calls harmless.
        Transform child = host.FindChild(mark);
        if (child == null)
        {
            GameObject prototype = GetPrototype(mark);
            if (prototype == null)
            {
                Debug.LogError(string.Format("Can't find {0}", mark));
                return;
            }

            GameObject instance = (GameObject)Object.Instantiate(prototype);
            // The instance is renamed to the key so that a later FindChild in AttachMark or
            // RemoveMark can find it. Without this, Unity's "(Clone)" suffix would hide it and
            // each call would add another copy.
            instance.name = mark;

            Transform trans = instance.transform;
            trans.parent = host;
            // The offset is applied along the host's local up axis. With an offset of 2 the marker
            // sits 2 local units above the host's pivot.
            trans.localPosition = Vector3.up * offset;
            trans.localScale = Vector3.one;
        }
    }

    public static void RemoveMark(Transform host, string mark)
    {
        if (host == null)
            return;

        Transform child = host.FindChild(mark);
        if (child)
        {
            // Object.Destroy takes effect only at the end of the frame. Detaching first lets a
            // FindChild later in the same frame miss the dying marker, so AttachMark can add a
            // fresh one straight away.
            child.parent = null;
            Object.Destroy(child.gameObject);
        }
    }
}
