/*
 * Presents a modal that shows one character model on a rotatable stage, cycles through a static
 * list of actors, and previews weapons and attachments on that model. SetType fills the static
 * actor, weapon and attachment lists, and it must run before the modal is enabled, because
 * OnEnable immediately loads the actor at actorIdx. LoadRole spawns the model, starts an endless
 * stand/crouch/fire loop, and fills the five exhibit lists. Those lists' selection events then
 * drive Pick for weapons and Hook for attachments. Coroutines cancel one another through ticket
 * counters rather than by being stopped.
 */
using System;
using com.syvanex.data;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Configuration is kept in static fields so SetType can run before the modal is shown; instance
/// fields hold only the spawned model and its view state.
/// </summary>
public class Exhibition : BaseModal
{
    /// <summary>
    /// Chooses how SetType fills the lists; Shop and Depot share one path.
    /// </summary>
    public enum Type
    {
        Role,
        Shop,
        Depot,
        Group,
    }

    public GameObject platform;
    public Transform stage;
    public ExhibitList weaponLib;
    public ExhibitList headLib;
    public ExhibitList faceLib;
    public ExhibitList spineLib;
    public ExhibitList pelvisLib;
    public UILabel rname;
    public UILabel rstate;
    public UIImageButton prev;
    public UIImageButton next;
    public UIImageButton close;
    public GameObject muzzleFlash1;
    public GameObject muzzleFlash2;
    public GameObject chatPanel;
    public GameObject naviPanel;
    /// <summary>
    /// Holds the navi panel's active state as it was before OnEnable hid it, so OnDisable restores
    /// that state instead of forcing the panel on.
    /// </summary>
    bool panelVisible;

    public GameObject background;
    public GameObject loadingGo;

    UILabel titleHead;
    UILabel titleFace;
    UILabel titleSpine;
    UILabel titleTrail;
    /// <summary>
    /// True while LoadRole runs; it blocks drag rotation and any unforced role switch.
    /// </summary>
    bool loading;
    Warrior warrior;

    /// <summary>
    /// Starting yaw of 15 degrees; Clear restores it, so every newly spawned model starts facing
    /// the same way.
    /// </summary>
    static readonly Vector3 InitAngles = 15f * Vector3.up;
    static readonly Vector3 StageOffset = new Vector3(0.3f, -1f, 0f);

    Vector3 localAngles = InitAngles;
    float elapseTime;

    static Type type = Type.Role;

    /// <summary>
    /// Reads key 11 of equip set 0; it is the fallback weapon whenever no explicit weapon is
    /// supplied.
    /// </summary>
    static int weaponid
    {
        get { return EquipManager.GetEquip(0).equipmap[11]; }
    }

    /// <summary>
    /// Valid only once actorIdx has been clamped to a list index.
    /// </summary>
    static int actorId
    {
        get { return actors[actorIdx]; }
    }

    /// <summary>
    /// -1 means no actor chosen; SetType clamps it to 0 at the end, and OnDisable sets it back to
    /// -1.
    /// </summary>
    static int actorIdx = -1;
    static readonly List<int> actors = new List<int>();
    static readonly List<int> weapons = new List<int>();
    /// <summary>
    /// Maps an equip position to the item id being previewed there; GetSubjoins prefers it over the
    /// depot, and Hook merges it after the depot so it overrides the same key.
    /// </summary>
    static readonly Dictionary<int, int> subjoins = new Dictionary<int, int>();

    /// <summary>
    /// Rebuilds every static list from scratch. For Role, para is a role id; for Shop and Depot it
    /// is an item id; for Group it is an equip set id whose keys 11, 12 and, if present, 50 become
    /// the weapons.
    /// </summary>
    public static void SetType(Type t, int para)
    {
        type = t;
        actors.Clear();
        weapons.Clear();
        subjoins.Clear();
        actorIdx = -1;
        switch (type)
        {
            case Type.Role:
                weapons.Add(weaponid);
                foreach (var role in CsRoleMgr.instance.prototypes)
                {
                    // Roles with a negative gem value are listed only when EquipManager.Contain
                    // reports them.
                    if (role.gem < 0 && !EquipManager.Contain(role.id))
                        continue;
                    actors.Add(role.id);
                }
                // If para is not among the listed roles, IndexOf returns -1 and the clamp below
                // selects the first actor.
                actorIdx = actors.IndexOf(para);
                break;
            case Type.Shop:
            case Type.Depot:
                AppendItem(para);
                actors.AddRange(EquipManager.AllHumans);
                break;
            case Type.Group:
                actors.AddRange(EquipManager.AllHumans);
                var equip = EquipManager.GetEquip(para);
                if (equip != null)
                {
                    weapons.Add(equip.equipmap[11]);
                    weapons.Add(equip.equipmap[12]);
                    if (equip.equipmap.ContainsKey(50))
                        weapons.Add(equip.equipmap[50]);
                }
                else
                {
                    weapons.Add(weaponid);
                }
                break;
            default:

                break;
        }
        if (actorIdx < 0) actorIdx = 0;
    }

    /// <summary>
    /// An unknown item adds nothing, leaving weapons empty. An attachment item is shown on the
    /// default weapon and registered at its equipPos; any other item becomes the weapon itself.
    /// </summary>
    private static void AppendItem(int para)
    {
        if (GameData.instance.getItem(para) == null)
            return;
        if (Judger.IsSubjoin(GameData.instance.getItem(para)))
        {
            weapons.Add(weaponid);
            subjoins[GameData.instance.getItem(para).equipPos] = para;
        }
        else
        {
            weapons.Add(para);
        }
    }

    public override void Awake()
    {
        base.Awake();

        UIEventListener.Get(stage.gameObject).onDrag += OnStageDrag;
        UIEventListener.Get(prev.gameObject).onClick += OnPrev;
        UIEventListener.Get(next.gameObject).onClick += OnNext;
        UIEventListener.Get(close.gameObject).onClick += OnClose;

        weaponLib.onItemSelected += OnWeaponSelected;
        // All four attachment lists share one handler, and it re-hooks every attachment, not only
        // the one clicked.
        headLib.onItemSelected += OnSubjoinSelected;
        faceLib.onItemSelected += OnSubjoinSelected;
        spineLib.onItemSelected += OnSubjoinSelected;
        pelvisLib.onItemSelected += OnSubjoinSelected;
        headLib.highlightPrefab = 
            faceLib.highlightPrefab = 
            spineLib.highlightPrefab = 
            pelvisLib.highlightPrefab = null;
        // Each title is the sibling named "Title" under its list's parent; these labels later
        // receive item names or the empty-list text.
        titleHead = headLib.transform.parent.FindChild("Title").GetComponent<UILabel>();
        titleFace = faceLib.transform.parent.FindChild("Title").GetComponent<UILabel>();
        titleSpine = spineLib.transform.parent.FindChild("Title").GetComponent<UILabel>();
        titleTrail = pelvisLib.transform.parent.FindChild("Title").GetComponent<UILabel>();
    }

    public override void OnEnable()
    {
        base.OnEnable();
        stage.localPosition = StageOffset;
        // force bypasses UpdateRole's same-index guard, so the current actor loads even though
        // actorIdx is unchanged; changed=true adds the short delay and rebuilds the weapon list.
        UpdateRole(actorIdx, true, true);
        //暂时隐藏当前窗口
        WindowMgr.HideCurrent();
        // Captured before the panel is hidden on the next lines, otherwise the saved state would
        // always be false.
        panelVisible = naviPanel.activeSelf;
        chatPanel.SetActive(false);
        naviPanel.SetActive(false);
        background.SetActive(false);
    }

    public override void OnDisable()
    {
        base.OnDisable();
        Clear();
        actorIdx = -1;
        loading = false;
        loadingGo.SetActive(false);
        // Every RandomAction and FireTask loop captures a ticket of at least 1, so resetting both
        // counters to 0 makes every running loop's ticket stale and ends it.
        randomIndex = 0;
        fireIndex = 0;

        chatPanel.SetActive(true);
        naviPanel.SetActive(panelVisible);
        WindowMgr.ShowCurrent();
    }

    /// <summary>
    /// Detaches the arsenal callbacks before destroying the model, so no pending switch or hook
    /// calls ShaderItem on a destroyed object.
    /// </summary>
    void Clear()
    {
        localAngles = InitAngles;
        if (warrior != null)
        {
            if (warrior.arsenal != null)
            {
                warrior.arsenal.SwitchCompleted = null;
                warrior.arsenal.HookCompleted = null;
            }
            Destroy(warrior.gameObject);
            warrior = null;
        }
    }

    void OnStageDrag(GameObject go, Vector2 delta)
    {
        stage.localPosition = StageOffset;
        if (loading) return;
        if (warrior != null)
        {
            // Half a degree of yaw per pixel of horizontal drag; for example, dragging 40 pixels
            // right subtracts 20 degrees.
            localAngles.y -= delta.x * 0.5f;
            warrior.transform.localEulerAngles = localAngles;
        }
    }

    /// <summary>
    /// Wraps from the first actor to the last: with 5 actors, index 0 goes to 4. changed=false
    /// skips the delay and keeps the current weapon selection.
    /// </summary>
    void OnPrev(GameObject go)
    {
        var nextIdx = actorIdx - 1;
        if (nextIdx < 0)
        {
            nextIdx = actors.Count - 1;
        }
        UpdateRole(nextIdx, false);
    }

    /// <summary>
    /// Wraps from the last actor back to index 0.
    /// </summary>
    void OnNext(GameObject go)
    {
        var nextIdx = actorIdx + 1;
        if (nextIdx > actors.Count - 1)
        {
            nextIdx = 0;
        }
        UpdateRole(nextIdx, false);
    }

    void OnClose(GameObject go)
    {
        Clear();
        ModalMgr.Hide(this);
        // The background hidden in OnEnable is restored only here, not in OnDisable.
        background.SetActive(true);
    }

    /// <summary>
    /// Unforced calls are ignored while a load is running or when the index is the same, so two
    /// loads never overlap through prev/next.
    /// </summary>
    void UpdateRole(int idx, bool changed = true, bool force = false)
    {
        if (!force)
        {
            if (loading || actorIdx == idx) return;
        }
        Clear();
        actorIdx = idx;
        StartCoroutine(LoadRole(CsRoleMgr.instance.GetRoleById(actorId), changed));
    }

    /// <summary>
    /// Sets loading for the whole load, so drags and prev/next are ignored until the final lines
    /// clear it.
    /// </summary>
    IEnumerator LoadRole(Role role, bool changed)
    {
        loading = true;
        loadingGo.SetActive(true);
        //防止频繁切换Loading一闪即过让人眼花缭乱
        if (changed)
            yield return new WaitForSeconds(0.3f);
        yield return StartCoroutine(loader.LoadRole(false, role));

        // If the selection moved on during the yields above, the loaded role is not built; only
        // the loading flag is cleared.
        if (actorId == role.id)
        {
            rname.text = role.name;
            // The state label shows only for actors the player does not own.
            rstate.gameObject.SetActive(!EquipManager.IsOwnedActor(role.id));
            var asset = AssetLoader.getRoleResource(role, false);
            if (asset != null)
            {
                var clone = (GameObject)Instantiate(asset);
                clone.name = role.tp;
                warrior = clone.GetComponent<Warrior>();
                var pawn = clone.transform;
                pawn.parent = stage;
                pawn.localPosition = Vector3.zero;
                pawn.localScale = Vector3.one;
                pawn.localEulerAngles = localAngles;

                ShaderFilter.ReplaceShaders(clone, false);

                StartCoroutine(RandomAction(role));

                // Colliders are turned off on the display model.
                var colliders = warrior.colliders;
                for (int i = 0; i < colliders.Length; ++i)
                {
                    var cj = colliders[i];
                    cj.enabled = false;
                }
                elapseTime = 0;

                var beh = clone.GetComponent<TPSOfflineBehaviour>() ?? clone.AddComponent<TPSOfflineBehaviour>();
                beh.Init();
                var locomotion = clone.GetComponent<Locomation>();
                if (locomotion != null)
                {
                    locomotion.Reset();
                }
                warrior.EnableViewing(role);

                Reshape();

                // The weapon list is rebuilt when the actor changed, for camp 3 (whose weapon list
                // is always empty), or when nothing is selected; otherwise the existing selection
                // is reapplied to the new model.
                if (changed || role.camp == 3 || weaponLib.selectedItem == null)
                {
                    var weapons = GetWeapons(role);
                    weaponLib.SetDataSouce(weapons);
                    weaponLib.Reset(true);
                    StartCoroutine(weaponLib.RenderTask());
                }
                else if (weaponLib.selectedItem != null)
                {
                    OnWeaponSelected(weaponLib.selectedItem);
                }

                // Each attachment list gets at most one entry: the previewed item at that
                // position, or the actor's depot item. An empty list sets its title to a fixed
                // text instead.
                var hats = GetSubjoins(role.id, 101);
                headLib.SetDataSouce(hats);
                headLib.Reset(true);
                StartCoroutine(headLib.RenderTask());
                if (hats.Count < 1)
                {
                    titleHead.text = TextPool.GetConcept(99);
                }

                var masks = GetSubjoins(role.id, 104);
                faceLib.SetDataSouce(masks);
                faceLib.Reset(true);
                StartCoroutine(faceLib.RenderTask());
                if (masks.Count < 1)
                {
                    titleFace.text = TextPool.GetConcept(100);
                }

                var backs = GetSubjoins(role.id, 102);
                spineLib.SetDataSouce(backs);
                spineLib.Reset(true);
                StartCoroutine(spineLib.RenderTask());
                if (backs.Count < 1)
                {
                    titleSpine.text = TextPool.GetConcept(101);
                }

                var trails = GetSubjoins(role.id, 103);
                pelvisLib.SetDataSouce(trails);
                pelvisLib.Reset(true);
                StartCoroutine(pelvisLib.RenderTask());
                if (trails.Count < 1)
                {
                    titleTrail.text = TextPool.GetConcept(102);
                }
            }
        }
        // Cleared whether or not a model was built.
        loading = false;
        loadingGo.SetActive(false);
    }

    /// <summary>
    /// Ticket counter: each RandomAction takes the incremented value and runs only while it still
    /// matches, so starting a new loop ends the previous one.
    /// </summary>
    int randomIndex;
    /// <summary>
    /// 0 means no pose yet, 1 standing, 2 crouching; it makes each pose start only once per phase.
    /// </summary>
    int state;

    /// <summary>
    /// Runs a 12-second cycle: standing for the first 6 s, crouching for the next 6 s, then both
    /// timer and state reset so standing starts again. For camps 1 and 2, each pose change also
    /// starts a burst that begins after 0.4 to 0.8 s and lasts 2 to 3 s.
    /// </summary>
    IEnumerator RandomAction(Role role)
    {
        elapseTime = 0;
        state = 0;
        var cur = ++randomIndex;
        while (cur == randomIndex)
        {
            yield return 0;
            elapseTime += Time.deltaTime;
            if (warrior != null)
            {
                if (elapseTime < 6)
                {
                    // continue jumps back to the loop test, so the next pass still yields a frame
                    // first.
                    if (state == 1) continue;
                    state = 1;
                    warrior.StandInView();
                    if (role.camp == 1 || role.camp == 2)
                    {
                        StartCoroutine(FireTask(UnityEngine.Random.Range(0.4f, 0.8f), UnityEngine.Random.Range(2f, 3f)));
                    }
                }
                else if (elapseTime < 12)
                {
                    if (state == 2) continue;
                    state = 2;
                    warrior.CrouchInView();
                    if (role.camp == 1 || role.camp == 2)
                    {
                        StartCoroutine(FireTask(UnityEngine.Random.Range(0.4f, 0.8f), UnityEngine.Random.Range(2f, 3f)));
                    }
                }
                else
                {
                    elapseTime = 0f;
                    state = 0;
                }
            }
        }
    }

    int fireIndex;

    /// <summary>
    /// Uses the same ticket scheme as RandomAction, so a newer burst ends an older one. Shots are
    /// spaced 0.1 s plus ShootFreq apart: with ShootFreq 0.15, a 2.5 s burst fires about every 0.25
    /// s, roughly 10 shots.
    /// </summary>
    IEnumerator FireTask(float delay, float duration)
    {
        var pick = ++fireIndex;
        yield return new WaitForSeconds(delay);
        if (warrior != null && warrior.weapon != null)
        {
            var flash = GetMuzzleFlash(warrior.weapon.muzzleFlashType);
            var inv = 0.1f + warrior.weapon.ShootFreq;
            var endTime = Time.time + duration;
            while (pick == fireIndex && Time.time < endTime)
            {
                warrior.weapon.Attack(null);
                if (flash != null)
                {
                    warrior.weapon.AttachMuzzleFlash(flash);
                }
                yield return new WaitForSeconds(inv);
                // Clear may destroy the model during the wait.
                if (warrior == null || warrior.weapon == null)
                    yield break;
            }
            if (pick == fireIndex && warrior != null && warrior.weapon != null)
            {
                // When the burst ends uninterrupted, a reload starts half the time.
                if (UnityEngine.Random.Range(0f, 1f) < 0.5f)
                    warrior.weapon.FillBulletBegin();
            }
        }
    }

    /// <summary>
    /// Flash types other than Type_1 and Type_2 return null, and the shots then fire without a
    /// flash.
    /// </summary>
    GameObject GetMuzzleFlash(MuzzleFlashType type)
    {
        switch (type)
        {
            case MuzzleFlashType.Type_1:
                return muzzleFlash1;
            case MuzzleFlashType.Type_2:
                return muzzleFlash2;
        }
        return null;
    }

    void OnWeaponSelected(BaseListItem<ExhibitData> item)
    {
        Pick(item.data.id);
    }

    void OnSubjoinSelected(BaseListItem<ExhibitData> item)
    {
        var role = CsRoleMgr.instance.GetRoleById(actorId);
        // Re-hooks the whole attachment set from the depot and the previewed items; the selected
        // item only decides which title changes.
        Hook(role);
        var subjoin = GameData.instance.getItem(item.data.id);
        if (subjoin != null)
        {
            switch (subjoin.equipPos)
            {
                case 101:
                    titleHead.text = subjoin.name;
                    break;
                case 104:
                    titleFace.text = subjoin.name;
                    break;
                case 102:
                    titleSpine.text = subjoin.name;
                    break;
                case 103:
                    titleTrail.text = subjoin.name;
                    break;
                default:

                    break;
            }
        }
    }

    /// <summary>
    /// Passed to the arsenal as a completion callback, so newly attached parts get the same shader
    /// replacement as the main model in LoadRole.
    /// </summary>
    void ShaderItem(GameObject go)
    {
        ShaderFilter.ReplaceShaders(go,false);
    }

    void Pick(int id)
    {
        if (warrior != null)
        {
            // Switches to the weapon with -1 for the other arguments; the callback is set right
            // after the call is made.
            warrior.arsenal.Pick(id, -1, -1, -1);
            warrior.arsenal.SwitchCompleted = ShaderItem;
        }
    }

    /// <summary>
    /// Acts only on zombie models, rebuilding their arsenal from RoleInfo.
    /// </summary>
    void Reshape()
    {
        if ( warrior != null && warrior.isZombie )
        {
            warrior.arsenal.Reshape(warrior.RoleInfo);
            warrior.arsenal.SwitchCompleted = ShaderItem;
        }
        
    }

    /// <summary>
    /// Drops all existing hooks, then merges the depot attachments and the previewed ones. Items
    /// with an actorPart go to ViewSpecialSubjoins instead of being hooked, and both sources may
    /// add the same part. The arsenal is hooked only when at least one regular attachment remains.
    /// </summary>
    void Hook(Role role)
    {
        if (warrior == null)
            return;
        warrior.arsenal.DropHooks();
        var list = new Dictionary<int,int>();
        var specialSubjoins = new LinkedList<string>();
        var depot = DepotManager.GetSubjoin(role.id);
        if (depot != null)
        {
            foreach (var kv in depot)
            {
                var tempSubjoin = GameData.instance.GetSubjoin(kv.Value);
                if(tempSubjoin == null)
                    continue;
                if(!string.IsNullOrEmpty(tempSubjoin.actorPart))
                    specialSubjoins.AddLast(tempSubjoin.actorPart);
                else
                    list[kv.Key] = kv.Value;
            }
        }
        foreach (var kv in subjoins)
        {
            var subjoin2 = GameData.instance.GetSubjoin(kv.Value);
            if(subjoin2 == null)
                continue;
            if(!string.IsNullOrEmpty(subjoin2.actorPart))
                specialSubjoins.AddLast(subjoin2.actorPart);
            else
                list[kv.Key] = kv.Value;
        }
        if (list.Count > 0)
        {
            int[] array = new int[list.Count];
            int j = 0;
            foreach (var kv in list)
            {
                // Values are copied in the dictionary's enumeration order; the position keys are
                // not passed on.
                array[j++] = kv.Value;
            }
            warrior.arsenal.Hook(role.gender, array);
            warrior.arsenal.HookCompleted = ShaderItem;
        }

        warrior.ViewSpecialSubjoins(specialSubjoins);
    }

    /// <summary>
    /// A previewed item at pos takes precedence; otherwise -1 from the depot means nothing is
    /// equipped there.
    /// </summary>
    List<ExhibitData> GetSubjoins(int actorid, int pos)
    {
        var list = new List<ExhibitData>();
        if (subjoins.ContainsKey(pos))
        {
            list.Add(new ExhibitData {id = subjoins[pos], type = ExhibitData.Type.Item});
        }
        else
        {
            int id = DepotManager.GetSubjoin(actorid, pos);
            if (id != -1)
            {
                list.Add(new ExhibitData {id = id, type = ExhibitData.Type.Item});
            }
        }
        return list;
    }

    List<ExhibitData> GetWeapons(Role role)
    {
        var list = new List<ExhibitData>();
        // Camp 3 always gets an empty list; otherwise there is one entry per weapon id, kept in
        // the order SetType added them.
        if (role.camp != 3)
        {
            foreach (var id in weapons)
            {
                list.Add(new ExhibitData { id = id, type = ExhibitData.Type.Item });
            }
        }
        return list;
    }
}
