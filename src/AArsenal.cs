/*
 * Swaps the weapon model a warrior holds and the accessories hooked onto its bones. Pick stores
 * ammo values and starts SwitchGunTask, and Reshape starts ReshapeTask. Both destroy the current
 * weapon, load assets through Loader, then call Attach, which binds the AWeapon to the warrior or
 * calls Drop if the warrior has died. The user's warrior gets a first-person model under
 * attachPoint, while other warriors get a third-person gun on a hand bone. A counter bumped by
 * every switch and by Drop lets a coroutine see after its load that a newer request has replaced
 * it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;
using client.data;

public class AArsenal : MonoBehaviour
{
    public Transform attachPoint;
    public Warrior warrior;
    private string mGunName;
    /// <summary>
    /// Id from the latest Pick; SwitchGunTask compares its own id with this after loading, so a
    /// load for an older pick stops.
    /// </summary>
    private int weaponid = -1;
    /// <summary>
    /// These three stay -1 until Pick sets them, and Attach passes them unchanged to weapon.Attach.
    /// </summary>
    private int ammoid = -1;
    private int ammoReserve = -1;
    private int ammoInClip = -1;
    private static readonly Vector3 FPS_OFFSET = new Vector3(0f, -0.01f, 0f);
    /// <summary>
    /// Gender the current first-person asset was loaded with, so the release uses the same key even
    /// if warrior.gender changes later.
    /// </summary>
    private int gender;
    /// <summary>
    /// Holds at most one spawned accessory per equip position; LoadSubjoin replaces an existing
    /// entry and DropHooks destroys them all.
    /// </summary>
    private readonly Dictionary<int, GameObject> subjoins = new Dictionary<int, GameObject>();
    /// <summary>
    /// Attach invokes SwitchCompleted once and then clears it; HookCompleted stays set after use.
    /// OnDisable clears both.
    /// </summary>
    public System.Action<GameObject> SwitchCompleted;
    public System.Action<GameObject> HookCompleted;
    /// <summary>
    /// Incremented by each switch, each reshape and Drop; a coroutine keeps its own value and
    /// compares it after every load.
    /// </summary>
    private uint switchIndex;
    private int lastGunTexId;

    public Transform BoneWeapon { get; private set; }
    public Transform BoneHead { get; private set; }
    public Transform BoneSpine2 { get; private set; }
    public Transform BonePelvis { get; private set; }

    /// <summary>
    /// Set only when a weapon being replaced is conventional or melee by Judger, so it names that
    /// earlier weapon, not the one now held.
    /// </summary>
    public int WeaponID
    {
        get;
        private set;
    }

    public AWeapon weapon { get; private set; }

    protected void Awake()
    {
        WeaponID = -1;

        // FindChild returns null on a rig without these paths, and LoadSubjoin then skips items
        // meant for that bone.
        BoneHead = transform.FindChild("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Neck/Bip01 Head");
        BoneSpine2 = transform.FindChild("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2");
        BonePelvis = transform.FindChild("Bip01/Bip01 Pelvis");

        if (attachPoint == null)
        {
            attachPoint = transform;
        }

        if (warrior == null)
        {
            warrior = GetComponent<Warrior>() ?? NGUITools.FindInParents<Warrior>(gameObject);
        }
    }

    protected void OnDisable()
    {
        SwitchCompleted = null;
        HookCompleted = null;
    }

    /// <summary>
    /// Uses the level's loader when a level exists, otherwise the loader of the current modal
    /// dialog.
    /// </summary>
    private AssetLoader Loader
    {
        get
        {
            return Level.Instance != null ? Level.Instance.AssetLoader : ModalMgr.currentDialog.loader;
        }
    }

    /// <summary>
    /// Only for the user's warrior: puts the LOD camera and the friend mark camera back to a 45
    /// degree field of view and neutral rotation, and dispatches false for both sight events.
    /// </summary>
    private void ResetCamera()
    {
        if (warrior.isUser)
        {
            Camera camera = Lod.LodCamera;
            if (camera != null)
            {
                camera.fieldOfView = 45f;
                camera.transform.localRotation = Quaternion.identity;
                if (Warrior.FriendMarkCamera != null)
                {
                    Warrior.FriendMarkCamera.fieldOfView = 45f;
                }
                EventManager.Dispatch(Events.Sight_Light, false);
                EventManager.Dispatch(Events.Sight_Telescope, false);
            }
        }
    }

    private IEnumerator SwitchGunTask(int id, string gunName, int texid)
    {
        ResetCamera();

        uint switchId = ++switchIndex;
        AssetLoader loader = Loader;
        if (weapon != null)
        {
            if (Judger.IsConventionalByID(weapon.id) || Judger.IsMeleeByID(weapon.id))
            {
                WeaponID = weapon.id;
            }
            string weaponName = weapon.name;
            // The old first-person asset is released only when the old object's name does not
            // start with the new gun name, so re-picking the same gun keeps its cached asset.
            if (warrior.isUser && !weaponName.StartsWith(gunName) && !string.IsNullOrEmpty(mGunName))
            {
                loader.ReleaseFpsPrefab(mGunName, lastGunTexId, gender, true);
            }
            Object.Destroy(weapon.gameObject);
            mGunName = null;
            weapon = null;
        }
        gender = warrior.gender;
        lastGunTexId = texid;

        if (warrior.isUser)
        {
            yield return StartCoroutine(loader.LoadFpsPrefab(gunName, texid, warrior.gender));
            // Stops if another switch began or Pick chose a different weapon while this load was
            // pending.
            if (!(switchId == switchIndex && id == weaponid))
            {
                yield break;
            }
            GameObject tmp = AssetLoader.getFpsResource(gunName, warrior.gender);
            if (tmp == null)
            {
                yield break;
            }
            // A loaded resource whose name differs from the requested gun name calls
            // Commander.Quit with the hero id and ends the switch.
            if (!tmp.name.Equals(gunName))
            {
                Commander.Quit(client.DataPool.HeroID);
                yield break;
            }
            // A dead or zombie warrior gets no model, but Attach below still runs and drops
            // everything when the warrior is dead.
            if (warrior.alive && !warrior.isZombie)
            {
                GameObject prefab = (GameObject)Object.Instantiate(tmp);
                GunMaterialHolder holder = AssetLoader.GetFpsMaterialHolder(gunName, texid);
                if (holder != null)
                {
                    holder.Apply(prefab);
                }
                weapon = prefab.GetComponent<AWeapon>();
                mGunName = gunName;
                AssembleFps();
            }
        }
        else
        {
            yield return StartCoroutine(loader.LoadGunPrefab(gunName, texid));
            if (!(switchId == switchIndex && id == weaponid))
            {
                yield break;
            }
            if (warrior.alive && !warrior.isZombie)
            {
                GameObject prefab = AssetLoader.GetTpsGunPrefab(gunName);
                GameObject clone = Spawner.Create(prefab, false);
                mGunName = gunName;
                weapon = clone.GetComponent<AWeapon>();
                GunMaterialHolder holder = AssetLoader.GetTpsMaterialHolder(gunName, texid);
                if (holder != null)
                {
                    holder.Apply(clone);
                }
                // A trigger collider reports overlaps but takes no part in physical collisions.
                BoxCollider box = weapon.GetComponent<BoxCollider>();
                if (box != null)
                {
                    box.isTrigger = true;
                }
                Transform item = weapon.transform;
                Transform parent = attachPoint;
                // By default the gun goes on attachPoint turned -90 degrees about Y; id 711021
                // goes on the left-hand weapon bone turned +90 instead.
                int angle = -90;
                if (id == 711021)
                {
                    parent = transform.FindChild("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Bone_S_weapon_L");
                    angle = 90;
                }
                // World pose is copied before parenting, then the local values are reset to zero
                // offset and unit scale.
                item.position = parent.position;
                item.rotation = parent.rotation;
                item.parent = parent;
                item.localPosition = Vector3.zero;
                item.localRotation = Quaternion.Euler(0f, angle, 0f);
                item.localScale = Vector3.one;
                BoneWeapon = item.FindChild("Bone_S_weapon");
                if (client.DataPool.IsRobot(warrior.roleid))
                {
                    warrior.GetComponent<Robot>().EquipWeapon(id);
                }
            }
        }
        // Runs even when no model was made, in which case weapon may be null and only the crouch
        // sync or Drop happens.
        Attach(id);
    }

    /// <summary>
    /// For the user, loads the first-person bio model and the third-person death model, then builds
    /// the first-person hand only if the switch is still current and the warrior is alive and a
    /// zombie. Other warriors get an empty GameObject with ABiochemHand and load nothing. Attach
    /// receives role.bioProperty as the id.
    /// </summary>
    private IEnumerator ReshapeTask(Role role)
    {
        ResetCamera();

        AssetLoader loader = Loader;
        uint switchId;
        switchId = ++switchIndex;
        if (weapon != null)
        {
            // mGunName is set only for gun models, so replacing an earlier bio hand releases
            // nothing.
            if (!string.IsNullOrEmpty(mGunName))
            {
                loader.ReleaseFpsPrefab(mGunName, lastGunTexId, gender, true);
            }
            Object.Destroy(weapon.gameObject);
            weapon = null;
        }
        mGunName = null;
        if (warrior.isUser)
        {
            string fpsBioPath = "model/biofps/" + role.fpBio;
            string tpsBioPath = "model/death/" + role.tp;
            yield return loader.Load(fpsBioPath);
            yield return loader.Load(tpsBioPath);
            if (switchId == switchIndex && warrior.alive && warrior.isZombie)
            {
                GameObject fpsPrefab = AssetLoader.getResource<GameObject>(fpsBioPath);
                GameObject clone = (GameObject)Object.Instantiate(fpsPrefab);
                weapon = clone.GetComponent<AWeapon>();
                AssembleFps();
            }
            else
            {
                yield break;
            }
        }
        else
        {
            GameObject tpsPrefab = new GameObject("BioHand");
            weapon = tpsPrefab.AddComponent<ABiochemHand>();
            AssembleTps();
        }
        Attach(role.bioProperty);
    }

    /// <summary>
    /// Puts the model under attachPoint with a neutral local transform and lowers its first child
    /// by FPS_OFFSET. BoneWeapon is then searched under the right hand, then the left hand, then
    /// directly under that child, and stays null if none match.
    /// </summary>
    private void AssembleFps()
    {
        Transform item = weapon.transform;
        item.parent = attachPoint;
        item.localScale = Vector3.one;
        item.localPosition = Vector3.zero;
        item.localRotation = Quaternion.identity;
        Transform tmp = item.GetChild(0);
        tmp.localPosition = FPS_OFFSET;
        BoneWeapon = tmp.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Neck/Bip01 R Clavicle/Bip01 R UpperArm/Bip01 R Forearm/Bip01 R Hand/BoneWeapon");
        if (BoneWeapon == null)
        {
            BoneWeapon = tmp.FindChild("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/BoneWeapon");
        }
        if (BoneWeapon == null)
        {
            BoneWeapon = tmp.FindChild("BoneWeapon");
        }
    }

    /// <summary>
    /// Same parenting as AssembleFps but with no offset and no bone lookup, so BoneWeapon keeps its
    /// previous value.
    /// </summary>
    private void AssembleTps()
    {
        Transform item = weapon.transform;
        item.parent = attachPoint;
        item.localScale = Vector3.one;
        item.localPosition = Vector3.zero;
        item.localRotation = Quaternion.identity;
    }

    private void Attach(int id)
    {
        if (warrior.alive)
        {
            if (weapon != null)
            {
                weapon.Attach(warrior, id, ammoid, ammoReserve, ammoInClip);
                if (SwitchCompleted != null)
                {
                    SwitchCompleted(weapon.gameObject);
                    SwitchCompleted = null;
                }
            }
            // For another player whose PlayerData shows crouched, the warrior gets OnAction(2)
            // once the weapon is attached.
            if (!warrior.isUser)
            {
                PlayerData data = client.DataPool.GetPlayerData(warrior.roleid);
                if (data != null && data.crouched)
                {
                    warrior.OnAction(2);
                }
            }
        }
        else
        {
            Drop();
        }
    }

    /// <summary>
    /// An id with no item data is ignored; the ammo values are stored before the coroutine starts,
    /// so Attach reads these values.
    /// </summary>
    public void Pick(int weaponid, int ammoid, int ammoReserve, int ammoInClip)
    {
        Item item = GameData.instance.getItem(weaponid);
        if (item != null)
        {
            this.weaponid = weaponid;
            this.ammoid = ammoid;
            this.ammoReserve = ammoReserve;
            this.ammoInClip = ammoInClip;
            StartCoroutine(SwitchGunTask(weaponid, item.resource, item.tex));
        }
    }

    /// <summary>
    /// Roles in camp 1 or 2 do not reshape.
    /// </summary>
    public void Reshape(Role role)
    {
        if (role.camp != 1 && role.camp != 2)
        {
            StartCoroutine(ReshapeTask(role));
        }
    }

    /// <summary>
    /// Destroys at once, releases the first-person asset, and bumps switchIndex so pending loads
    /// abandon their result. Hooks are dropped even when no weapon is held.
    /// </summary>
    public void Drop()
    {
        if (weapon != null)
        {
            DestroyImmediate(weapon.gameObject);
            if (warrior.isUser && !string.IsNullOrEmpty(mGunName))
            {
                AssetLoader loader = Level.Instance.AssetLoader;
                loader.ReleaseFpsPrefab(mGunName, lastGunTexId, gender, true);
            }
            weapon = null;
            mGunName = null;
            switchIndex++;
        }
        DropHooks();
    }

    public void Hook(int gender, IEnumerable<int> items)
    {
        StartCoroutine(LoadAllSubjoin(gender, items));
    }

    public void DropHooks()
    {
        foreach (KeyValuePair<int, GameObject> pair in subjoins)
        {
            Spawner.Destroy(pair.Value, false);
        }
        subjoins.Clear();
    }

    /// <summary>
    /// Loads one item after another, each waiting for the previous one to finish.
    /// </summary>
    protected IEnumerator LoadAllSubjoin(int gender, IEnumerable<int> items)
    {
        foreach (int itemid in items)
        {
            yield return StartCoroutine(LoadSubjoin(gender, itemid));
        }
    }

    protected IEnumerator LoadSubjoin(int gender, int itemid)
    {
        // Gender 0 gives suffix "02", any other value "01"; resource "abc" with gender 1 becomes
        // "abc01".
        string genderStr = gender != 0 ? "01" : "02";
        Item vo = GameData.instance.getItem(itemid);
        if (vo != null)
        {
            string attachName = string.Format("{0}{1}", vo.resource, genderStr);
            Transform attachPoint = null;
            // Positions 101 and 104 use the head bone, 102 the Spine2 bone and 103 the pelvis; any
            // other position leaves attachPoint null and the item is skipped.
            switch (vo.equipPos)
            {
                case 101:
                    attachPoint = BoneHead;
                    break;
                case 104:
                    attachPoint = BoneHead;
                    break;
                case 102:
                    attachPoint = BoneSpine2;
                    break;
                case 103:
                    attachPoint = BonePelvis;
                    break;
            }
            if (attachPoint == null || attachPoint.FindChild(attachName) != null)
            {
                yield break;
            }
            string path = string.Format("model/subjoin/{0}", attachName);
            AssetLoader loader = Loader;
            yield return loader.Load(path, true);
            GameObject prefab = AssetLoader.getResource<GameObject>(path);
            if (prefab != null)
            {
                // Checked again after the load, since another hook coroutine may have attached the
                // same item meanwhile.
                if (attachPoint.FindChild(attachName) != null)
                {
                    yield break;
                }
                if (!this.warrior.alive || this.warrior.isZombie)
                {
                    yield break;
                }
                GameObject tmp;
                // An accessory already at this position is destroyed first, keeping one per
                // position.
                if (subjoins.TryGetValue(vo.equipPos, out tmp))
                {
                    Spawner.Destroy(tmp, false);
                    subjoins.Remove(vo.equipPos);
                }
                GameObject instance = Spawner.Create(prefab, false);
                subjoins[vo.equipPos] = instance;
                instance.name = attachName;
                Transform inTransform = instance.transform;
                inTransform.parent = attachPoint;
                inTransform.localPosition = Vector3.zero;
                inTransform.localScale = Vector3.one;
                inTransform.localRotation = Quaternion.Euler(90f, 0f, 0f);
                if (HookCompleted != null)
                {
                    HookCompleted(instance);
                }
            }
        }
    }
}
