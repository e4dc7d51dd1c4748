/*
 * Registers a scene-level singleton on Awake and gathers spawn, panel and island transforms from
 * the scene by tag and name, then hands them to callers that decide where players appear. It also
 * runs the scene's presentation: it switches between the main camera, the "Seeker" object and a
 * third-person camera created on first use, plays music and positional audio, and spawns cached
 * effect prefabs. Player creation goes through a queue of BornInfo records that one coroutine
 * drains. For each record it loads the role's assets, instantiates the player and applies team
 * marks, and at the end it reserves the dead-body prefabs it counted along the way. Gun drops, C4,
 * delayed rewards and a once-per-second tick to the room server also run as coroutines, and
 * OnDestroy stops all of them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using client;
using client.data;
using com.syvanex.gclient;
using com.syvanex.data;
using UnityEngine;

public class Level : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so Instance and InstanceGo return null while no Level
    /// is alive.
    /// </summary>
    private static Level instance;

    public  AssetLoader AssetLoader { get { return this.assetLoader; } }
    public  static Level Instance { get { return instance; } }
    public  static GameObject InstanceGo { get { return instance == null ? null : instance.cacheGo; } }

    /// <summary>
    /// Filled from every object tagged "Respawn"; this is separate from PolicePoints and
    /// TerristPoints, which come from the children of "SpawnPoints".
    /// </summary>
    public  Transform[] SpawnPoints { get; private set; }
    public  Transform[] PolicePoints { get { return this.policePoints; } }
    public  Transform[] TerristPoints { get { return this.terristPoints; } }
    /// <summary>
    /// These counts read the team arrays directly, so they need InitSpawnPoints to have found a
    /// "SpawnPoints" object; without it the arrays are never assigned.
    /// </summary>
    public  int SpawnPointCount { get { return this.PolicePoints.Length + this.TerristPoints.Length; } }
    public  int PolicePointCount { get { return this.PolicePoints.Length; } }
    public  int TerristPointCount { get { return this.TerristPoints.Length; } }
    /// <summary>
    /// Filled from the children of PanelNear, PanelMiddle, PanelFar, PanelBox and PanelBoxOuter;
    /// all stay null when the scene has no "PanelNear".
    /// </summary>
    public  Transform[] NearPoints { get; private set; }
    public  Transform[] MiddlePoints { get; private set; }
    public  Transform[] FarPoints { get; private set; }
    public  Transform[] BoxInners { get; private set; }
    public  Transform[] BoxOuters { get; private set; }
    /// <summary>
    /// Holds the "island"-tagged transforms first, then the "islandNoDir" ones, so the indexes used
    /// by RandomIsland and GetIsland follow that order.
    /// </summary>
    private Transform[] Islands { get { return this.islands; } }

    /// <summary>
    /// Found by name in Awake; the camera methods keep it in the opposite state to the main camera.
    /// </summary>
    private GameObject seeker;
    /// <summary>
    /// Filled lazily from Camera.main by the camera methods and released in OnDestroy.
    /// </summary>
    private Camera mainCamera;
    /// <summary>
    /// Once true, PlayBGMusic plays nothing more. Awake seeds it from biochem mode, so in that mode
    /// PlayBGMusic never starts music.
    /// </summary>
    private bool bgMusicPlayed;
    /// <summary>
    /// Created by the first EnableTpsCamera(true) call from the "TPSCamera" prototype and reused on
    /// every later call.
    /// </summary>
    private ACamera tpsCamera;
    private AssetLoader assetLoader;
    private GameObject cacheGo;
    private Transform[] policePoints;
    private Transform[] terristPoints;
    private Transform[] islands;

    /// <summary>
    /// Pending player spawns in arrival order. A non-empty queue means the Born coroutine is
    /// already running, and Born(int, ...) relies on this so that only one drain coroutine starts
    /// at a time.
    /// </summary>
    private readonly LinkedList<BornInfo> bornInfos;

    [HideInInspector]
    public bool disposed;

    public Level()
    {
        this.bornInfos = new LinkedList<BornInfo>();
    }

    // Use this for initialization
    public void Awake()
    {
        // The most recent Level to wake becomes the singleton; OnDestroy clears it again.
        instance = this;

        this.cacheGo = this.gameObject;
        this.assetLoader = base.GetComponent<AssetLoader>();
        this.seeker = GameObject.Find("Seeker");

        this.InitSpawnPoints();
        this.InitIslands();

        OperationAgent.Awake();

        this.bgMusicPlayed = DataPool.IsBiochemMode;
    }

    //初始化角色坐标
    void InitSpawnPoints()
    {
        // FindGameObjectsWithTag returns an empty array when nothing carries the tag, so
        // SpawnPoints can be empty but not null.
        GameObject[] spawnPointHolders = GameObject.FindGameObjectsWithTag("Respawn");

        this.SpawnPoints = new Transform[spawnPointHolders.Length];
        int index = 0;
        foreach (GameObject holder in spawnPointHolders)
        {
            this.SpawnPoints[index++] = holder.transform;
        }

        // Team points are the children of "police" and "terrist" under "SpawnPoints", kept in
        // child order; the posid given to GetSpawnPoint indexes this order.
        GameObject policePointsHolder = GameObject.Find("SpawnPoints");
        if (policePointsHolder != null)
        {
            Transform policeHolder = policePointsHolder.transform.Find("police");
            this.policePoints = new Transform[policeHolder.childCount];
            for (index = 0; index < policeHolder.childCount; index++)
            {
                this.policePoints[index] = policeHolder.GetChild(index);
            }

            Transform terristHolder = policePointsHolder.transform.Find("terrist");
            this.terristPoints = new Transform[terristHolder.childCount];
            for (index = 0; index < terristHolder.childCount; index++)
            {
                this.terristPoints[index] = terristHolder.GetChild(index);
            }
        }

        // With no PanelNear the method stops here and leaves the panel arrays null. When PanelNear
        // exists, the code dereferences the Find results for PanelMiddle, PanelFar, PanelBox and
        // PanelBoxOuter directly, so those four must exist too.
        GameObject panelNear = GameObject.Find("PanelNear");
        if (panelNear == null)
        {
            return;
        }

        Transform panelNearTrans = panelNear.transform;
        this.NearPoints = new Transform[panelNearTrans.childCount];
        index = 0;
        for (index = 0; index < panelNearTrans.childCount; index++)
        {
            this.NearPoints[index] = panelNearTrans.GetChild(index);
        }
        
        Transform panelMiddleTrans = GameObject.Find("PanelMiddle").transform;
        this.MiddlePoints = new Transform[panelMiddleTrans.childCount];
        for (index = 0; index < panelMiddleTrans.childCount; index++)
        {
            this.MiddlePoints[index] = panelMiddleTrans.GetChild(index);
        }

        Transform panelFarTrans = GameObject.Find("PanelFar").transform;
        this.FarPoints = new Transform[panelFarTrans.childCount];
        for (index = 0; index < panelFarTrans.childCount; index++)
        {
            this.FarPoints[index] = panelFarTrans.GetChild(index);
        }

        Transform panelBoxtrans = GameObject.Find("PanelBox").transform;
        this.BoxInners = new Transform[panelBoxtrans.childCount];
        for (index = 0; index < panelBoxtrans.childCount; index++)
        {
            this.BoxInners[index] = panelBoxtrans.GetChild(index);
        }

        Transform panelBoxOutertrans = GameObject.Find("PanelBoxOuter").transform;
        this.BoxOuters = new Transform[panelBoxOutertrans.childCount];
        for (index = 0; index < panelBoxOutertrans.childCount; index++)
        {
            this.BoxOuters[index] = panelBoxOutertrans.GetChild(index);
        }
    }

    /// <summary>
    /// Side 1 draws only from police points, side 2 only from terrist points, and any other value
    /// draws from both. Points within 0.7 of any player are left out. Example: side 0, with 3
    /// police points and 2 terrist points of which one is occupied, gives Util.RandomTransform 4
    /// candidates.
    /// </summary>
    public Transform RandomSpawnPoint(int side)
    {
        List<Transform> spawnPoints = new List<Transform>();
        if (side != 2)
        {
            for (int i = 0; i < this.PolicePoints.Length; i++)
            {
                if (!this.IsOccupied(this.PolicePoints[i]))
                {
                    spawnPoints.Add(this.PolicePoints[i]);
                }
            }
        }
        if (side != 1)
        {
            for (int i = 0; i < this.TerristPoints.Length; i++)
            {
                if (!this.IsOccupied(this.TerristPoints[i]))
                {
                    spawnPoints.Add(this.TerristPoints[i]);
                }
            }
        }
        return Util.RandomTransform(spawnPoints);
    }

    /// <summary>
    /// Side 1 or 2 chooses the team; any other side picks one at random, each with equal chance.
    /// posid is clamped to the chosen array: with 5 points, posid 9 gives index 4 and posid -1
    /// gives index 0.
    /// </summary>
    public Transform GetSpawnPoint(int side, int posid)
    {
        Transform[] points;
        switch (side)
        {
            case 1: points = this.PolicePoints; break;
            case 2: points = this.TerristPoints; break;
            default:
                points = UnityEngine.Random.Range(0, 1f) < 0.5f ? this.PolicePoints : this.TerristPoints;
                break;
        }
        return points[Mathf.Clamp(posid, 0, points.Length - 1)];
    }

    /// <summary>
    /// Checks the point against every entry in ClientManager.AllPlayers and reports occupied as
    /// soon as one player is within the 0.7 radius that Util.Intersect tests.
    /// </summary>
    private bool IsOccupied(Transform trans)
    {
        Warrior[] members = ClientManager.AllPlayers;
        foreach (Warrior warrior in members)
        {
            if (Util.Intersect(trans.position, warrior.trans.position, 0.7f))
            {
                return true;
            }
        }
        return false;
    }

    // Islands
    //地图跳转节点
    private void InitIslands()
    {
        // FindGameObjectsWithTag throws when a tag is not defined in the project. The catch turns
        // that into a log line and leaves islands as it was, which may be unassigned.
        try
        {
            GameObject[] gs = GameObject.FindGameObjectsWithTag("island");
            GameObject[] ns = GameObject.FindGameObjectsWithTag("islandNoDir");
            this.islands = new Transform[gs.Length + ns.Length];

            int index = 0;
            foreach (GameObject obj in gs)
            {
                this.islands[index++] = obj.transform;
            }
            foreach (GameObject obj in ns){
                this.islands[index++] = obj.transform;
            }
            
        }
        catch (Exception)
        {
            Debug.Log("Islands don't exist..");
        }
    }

    /// <summary>
    /// Picks a uniform index and, when it hits except, steps to the next index, wrapping past the
    /// end. Example: with 4 islands and except 3, a roll of 3 becomes 4, which wraps to 0.
    /// </summary>
    public int RandomIsland(int except)
    {
        Transform[] islands = this.Islands;
        int range = UnityEngine.Random.Range(0, islands.Length);
        if (range == except)
        {
            range++;
            if (range >= islands.Length)
            {
                range = 0;
            }
        }
        return range;
    }

    /// <summary>
    /// Any index outside the array falls back to the first island instead of throwing.
    /// </summary>
    public Transform GetIsland(int index)
    {
        Transform[] islands = this.Islands;
        return (0 <= index && index < islands.Length) ? islands[index] : islands[0];
    }


    // Audio Effect & Music
    public void PlayBGMusic()
    {
        // The seeker is hidden on every call. Music starts only once, and only when this object
        // has an AudioSource that is idle. While AGreenGuider.IsUndone is true, clip 1111 plays on
        // a loop; otherwise the map's bgAudio plays once.
        if (seeker.activeInHierarchy)
        {
            seeker.SetActive(false);
        }
        if (!this.bgMusicPlayed
            && base.audio != null && !base.audio.isPlaying)
        {
            this.bgMusicPlayed = true;
            this.PlayMusic(AGreenGuider.IsUndone ? 1111 : DataPool.CurrentMap.bgAudio, AGreenGuider.IsUndone);
        }
    }

    /// <summary>
    /// When AudioTools returns no entry or an entry without a clip, nothing plays.
    /// </summary>
    public void PlayMusic(int audioid, bool loop=false) {
        
        AudioArg arg = AudioTools.FromAudio(audioid);
        if (arg != null && arg.clip != null)
	        {
            AudioManager.PlayMusic(base.audio, arg.clip, arg.volume, loop);
        }
    }

    /// <summary>
    /// The seeker and the main camera are switched into opposite states. When control returns to
    /// the main camera, its local rotation is reset and it becomes Lod.LodCamera.
    /// </summary>
    public void EnableSeeker(bool enable)
    {
        if (mainCamera == null)
        {
            mainCamera = Camera.main;
        }
        seeker.SetActive(enable);
        if (mainCamera != null)
        {
            mainCamera.gameObject.SetActive(!enable);
            
            if (!enable)
            {
                mainCamera.transform.localRotation = Quaternion.identity;
                Lod.LodCamera = mainCamera;
            }
        }
    }
    /**
     * 关闭摄像头（角色死后视角消失）
     */
    public void DisableCamera()
    {
        if (mainCamera == null)
        {
            mainCamera = Camera.main;
        }
        if (mainCamera != null)
        {
            mainCamera.gameObject.SetActive(false);
        }
        if(seeker!=null)
        {
            seeker.SetActive(false);
        }
    }

    /// <summary>
    /// Hides the seeker, then shows or hides the third-person camera and puts the main camera in
    /// the opposite state. The TPS camera is created only on an enable call, so disabling before it
    /// exists changes only the main camera and UIFollowTarget.ExtraCamera.
    /// </summary>
    public void EnableTpsCamera(bool enable, Transform target = null)
    {
        if(seeker!=null)
        {
            seeker.SetActive(false);
        }
        if (this.tpsCamera != null)
        {
            this.tpsCamera.target = target;
            this.tpsCamera.gameObject.SetActive(enable);
        }
        else if (enable)
        {
            GameObject prototype = ACache.GetPrototype("TPSCamera");
            this.tpsCamera = Spawner.Create(prototype, false, true).GetComponent<ACamera>();
            this.tpsCamera.target = target;
            this.tpsCamera.name = "TPSCamera";
        }

        if (enable)
        {
            Transform transform = this.tpsCamera.transform;
            // Making the camera a child of the target means it follows the target with no
            // per-frame code in this class.
            transform.parent = target;
            transform.localRotation = Quaternion.identity;
            // ConstOffset is copied into offset as well as localPosition, so every enable starts
            // from the fixed offset.
            transform.localPosition = this.tpsCamera.offset = this.tpsCamera.ConstOffset;
            transform.LookAt(target);
        }

        if (mainCamera == null)
        {
            mainCamera = Camera.main;
        }
        if (mainCamera != null)
        {
            mainCamera.gameObject.SetActive(!enable);
            if (!enable)
            {
                mainCamera.transform.localRotation = Quaternion.identity;
            }
        }
        UIFollowTarget.ExtraCamera = enable ? this.tpsCamera.camera : null;
    }

    /// <summary>
    /// Only the false case does anything. It turns off the AudioListener on every enabled camera
    /// other than Camera.main, so Camera.main keeps its listener. The first-person branch of Born
    /// calls it after spawning.
    /// </summary>
    private void EnableAudioListener(bool enable)
    {
        if (!enable)
        {
            Camera[] cameras = FindObjectsOfType<Camera>();
            foreach (Camera camera in cameras)
            {
                if (camera.enabled && camera != Camera.main)
                {
                    AudioListener l = camera.GetComponent<AudioListener>();
                    if (l != null)
                    {
                        l.enabled = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Drops the static references into this scene and detaches DisconnectManager, which
    /// OnLevelWasLoaded attached. StopAllCoroutines ends the Born drain, the tick loop and any
    /// pending delayed audio.
    /// </summary>
    public void OnDestroy()
    {
        instance = null;
        mainCamera = null;
        UIFollowTarget.ExtraCamera = null;
        DisconnectManager.Detach();

        this.StopAllCoroutines();
    }

    /// <summary>
    /// The prototype cache is cleared and refilled for the current player count before
    /// LoadLevelSuccess is sent with the scene name. Audio effects are then preloaded and
    /// DisconnectManager is attached.
    /// </summary>
    public void OnLevelWasLoaded(int level)
    {
        ACache.Clear();
        ACache.Load(DataPool.PlayerCount);
        EventManager.Dispatch(Events.LoadLevelSuccess, Application.loadedLevelName);
        client.AudioEffects.PreLoad();
        DisconnectManager.Attach();
    }

    /// <summary>
    /// A clip with no delay plays at once. A positive delay is scaled by acc and waited out in a
    /// coroutine; for example, delay 0.4 with acc 0.5 waits 0.2 seconds.
    /// </summary>
    public void PlayAudio(AudioArg audioArg, Vector3 position, float acc = 1, bool d3 = true)
    {
        if (audioArg != null && audioArg.clip != null)
        {
            if (audioArg.delay <= 0)
            {
                AudioManager.PlayAudio(audioArg.clip, position, audioArg.volume, d3);
            }
            else
            {
                StartCoroutine(StartAudio(position, audioArg, acc, d3));
            }
        }
    }

    private IEnumerator StartAudio(Vector3 pos, AudioArg arg, float acc, bool d3)
    {
        if (arg.delay > 0)
        {
            yield return new WaitForSeconds(arg.delay * acc);
        }

        AudioManager.PlayAudio(arg.clip, pos, arg.volume, d3);
    }

    /// <summary>
    /// Unknown gun ids are ignored, and any negative roleid becomes -1 in the drop info.
    /// </summary>
    public void GunDrop(int roleid, int dropid, int gunid, Vector3 pos, int timeout)
    {
        Item gunItem = GameData.instance.getItem(gunid);
        if (gunItem != null)
        {
            DropInfo info = DropInfo.FromGun(dropid, gunid, roleid >= 0 ? roleid : -1, timeout);
            StartCoroutine(GunDrop(gunItem, info, pos));
        }
    }

    /// <summary>
    /// Waits for the gun prefab and its texture to load before taking the TPS prefab. If no prefab
    /// exists, nothing spawns. Otherwise the materials are applied, the picker is switched on with
    /// the drop info, and the clone is logged under dropid.
    /// </summary>
    private IEnumerator GunDrop(Item gunItem, DropInfo info, Vector3 position)
    {
        yield return StartCoroutine(this.assetLoader.LoadGunPrefab(gunItem.resource, gunItem.tex));
        GameObject prototype = AssetLoader.GetTpsGunPrefab(gunItem.resource);        
        if (prototype != null)
        {
            GameObject gunDrop = Spawner.Create(prototype, false, true);            
            GunMaterialHolder gunMaterialHolder = AssetLoader.GetTpsMaterialHolder(gunItem.resource, gunItem.tex);
            if (gunMaterialHolder != null)
            {
                gunMaterialHolder.Apply(gunDrop, null, null, null);
            }
            gunDrop.transform.localPosition = position;
            AItemPicker picker = gunDrop.GetComponent<AItemPicker>();
            if (picker != null)
            {
                picker.enabled = true;
                picker.SetParams(info);
            }
            ItemLogger.Add(info.dropid,gunDrop);
        }
    }

    /// <summary>
    /// Queues the request and starts the drain coroutine only if the queue was empty before the
    /// add. Example: three calls in one frame; the first starts the coroutine and the other two
    /// only queue.
    /// </summary>
    public void Born(int roleid, bool fps, PlayerData data, bool online)
    {
        if (this.disposed)
        {
            return;
        }

        bool start;
        BornInfo info = new BornInfo {
            fps = fps,
            roleid = roleid,
            data = data,
            online = online
        };
        start = this.bornInfos.Count == 0;
        this.bornInfos.AddLast(info);
        if (start)
        {
            StartCoroutine(this.Born());
        }
    }

    /// <summary>
    /// Handles one entry at a time. The entry stays at the head of the queue while its assets load,
    /// so requests that arrive during loading queue behind it and do not start a second drain.
    /// Entries with no matching role are dropped without yielding.
    /// </summary>
    private IEnumerator Born()
    {
        Dictionary<UnityEngine.Object, int> cacheDeadObjs = new Dictionary<UnityEngine.Object, int>();
        while (this.bornInfos.Count > 0)
        {
            BornInfo info = this.bornInfos.First.Value;
            Role role = CsRoleMgr.instance.GetRoleById(info.data.actorid);
            if (role == null)
            {
                this.bornInfos.RemoveFirst();
                continue;
            }
            yield return StartCoroutine(this.AssetLoader.LoadRole(info.fps, role));//加载角色

            GameObject roleResource = AssetLoader.getRoleResource(role, info.fps);//获取对应角色预制
            string source = CsRoleMgr.DeadSource(role);//角色死亡模型预制名
            GameObject deadSource = ACache.GetPrototype(source);
            // Counts, per dead-body prefab, the roles whose assets loaded, including roles that
            // are not spawned afterwards. Two players sharing one prefab give a count of 2, which
            // later becomes Spawner.Reserve(prefab, 2).
            if (deadSource != null)
            {
                int count;
                if (cacheDeadObjs.TryGetValue(deadSource, out count))
                {
                    cacheDeadObjs[deadSource] = ++count;
                }
                else
                {
                    cacheDeadObjs.Add(deadSource, 1);
                }
            }
            else
            {
                Debug.Log("cann't find dead obj: " + source);
            }

            // These checks come after the load yield because disposal, death or an actor change
            // can happen while assets load.
            if (this.disposed)
            {
                this.bornInfos.Clear();
                yield break;
            }

            if (!DataPool.IsAlive(info.data.roleid) || role.id != info.data.actorid)
            {
                this.bornInfos.RemoveFirst();

            }
            else
            {
                // An existing warrior with the same roleid is removed first so the new clone
                // replaces it.
                Warrior formalWarrior = ClientManager.GetPlayer(info.data.roleid);
                if (formalWarrior != null)
                {
                    ClientManager.Remove(info.data.roleid);
                }
                GameObject playerClone = Spawner.Create(roleResource, true, false);//生成预制体
                Warrior warrior = playerClone.GetComponent<Warrior>();
                ClientManager.OnRoleCreated(playerClone, warrior, info.fps, info.data, info.online);
                // Marks and the born effect apply only to players that are not first-person. The
                // first-person branch only trims extra audio listeners.
                if (!info.fps)
                {
                    warrior.Speed = Vector3.zero;
                    if (DataPool.IsBiochemMode)
                    {
                        
                        // Biochem rules: only matrix zombies get the matrix mark; non-matrix
                        // players on the hero's side get the friend mark; hunters get the
                        // Zombie_Hero effect on the spine bone.
                        bool matrix = info.data.IsMatrix;
                        if (matrix && info.data.IsZombie)
                        {
                            warrior.AttachMatrixMark();
                        }
                        else
                        {
                            warrior.RemoveMatrixMark();
                        }
                        if (!matrix && Util.IsSimilar(DataPool.HeroSide, info.data.side))
                        {
                            warrior.AttachFriendMark();
                        }
                        else
                        {
                            warrior.RemoveFriendMark();
                        }
                        if (info.data.IsHunter)
                        {
                            AddHunterEffect(warrior.arsenal.BoneSpine2);
                        }
                        else
                        {
                            RemoveHunterEffect(warrior.arsenal.BoneSpine2);
                        }
                    }
                    else
                    {
                        // The side used for the friend check starts as OfflineData.UserSide. It
                        // becomes 4 when the mode is not two-sided, or when the player is online
                        // but missing from the room; otherwise it is the room's recorded side.
                        int mySide = OfflineData.UserSide;
                        if (!DataPool.IsBothSides)
                        {
                            mySide = 4;
                        }
                        else if (Status.online)
                        {
                            BattleSidePlayer holder = CurrentRoom.instance.getUserInfo(UserManager.GetUserId());
                            if (holder != null)
                            {
                                mySide = holder.playerInfo.side;
                            }
                            else
                            {
                                mySide = 4;
                            }
                        }
                        // Friendly players get the friend mark, plus the C4 mark only if they are
                        // the bomb picker. Players on other sides lose all three marks.
                        if (Util.IsSimilar(mySide, info.data.side))
                        {
                            warrior.AttachFriendMark();
                            if (info.data.roleid == Status.BombPicker)
                            {
                                warrior.AttachC4Mark();
                            }
                            else
                            {
                                warrior.RemoveC4Mark();
                            }
                        }
                        else
                        {
                            warrior.RemoveFriendMark();
                            warrior.RemoveC4Mark();
                            warrior.RemoveMatrixMark();
                        }
                    }
                    this.AddCharBorn(playerClone.transform, info.data);
                }
                else
                {
                    this.EnableAudioListener(false);
                }
                this.bornInfos.RemoveFirst();
            }
        }

        if (!this.disposed)
        {
            // Reserves pooled instances in the numbers counted during the drain.
            foreach (KeyValuePair<UnityEngine.Object, int> pair in cacheDeadObjs)
            {
                Spawner.Reserve(pair.Key, pair.Value);
            }
        }
    }

    /// <summary>
    /// Roles that can't be found produce no animation. A cached dead-body prefab is used at once;
    /// otherwise the coroutine runs the asset load first.
    /// </summary>
    public void PlayDeadAnimation(PlayerData data, Vector3 pos, Quaternion quat, bool front, int killtype)
    {
        //获取角色
        Role role = CsRoleMgr.instance.GetRoleById(data.actorid);
        //统一获取角色死亡模型名
        if (role != null)
        {
            string source = CsRoleMgr.DeadSource(role);
            //原有模型进行死亡doa预制动画播放
            GameObject prototype = ACache.GetPrototype(source);//死亡doa作为预制缓存
            //直接代替原有模型
            if (prototype != null)
            {
                //进行播放
                this.LieDown(data.roleid, prototype, pos, quat, front, killtype);
            }
            else //只加载doa，不缓存到内存
            {
                StartCoroutine(this.DeadAnimation(data.roleid, source, pos, quat, front, killtype));
            }
            
        }
    }

    /// <summary>
    /// The clone is activated explicitly before LieDown.Play. front maps to pose 0 and any other
    /// value to pose 1.
    /// </summary>
    private void LieDown(int roleid, GameObject deadprefab, Vector3 pos, Quaternion quat, bool front, int killtype)
    {
        GameObject go = Spawner.Create(deadprefab, true, false);
        Transform trans = go.transform;
        trans.position = pos;
        trans.rotation = quat;
        go.SetActive(true);

        LieDown lieDown = go.GetComponent<LieDown>();
        if (lieDown != null)
        {
            lieDown.Play(roleid, front ? 0 : 1, killtype);
        }
    }

    /// <summary>
    /// After the load step the prototype is looked up again; if it is still missing, no body
    /// appears.
    /// </summary>
    private IEnumerator DeadAnimation(int roleid, string source, Vector3 pos, Quaternion quat, bool front, int killtype)
    {
        yield return this.assetLoader.Load(source);
        GameObject source_go = ACache.GetPrototype(source);
        if (source_go != null)
        {
            this.LieDown(roleid, source_go, pos, quat, front, killtype);
        }
    }

    /// <summary>
    /// Values 1, 0 and 3 choose large blood, small blood and the head-hit effect. Any other value,
    /// including 2, spawns nothing. The effect faces along dir.
    /// </summary>
    public void AddHitEffect(int hitEfx, Vector3 position, Vector3 dir)
    {
        string effectPrefabName = string.Empty;
        switch (hitEfx)
        {
            case 1:
                effectPrefabName = "BloodSplatEffect";
                break;
            case 0:
                effectPrefabName = "BloodSplatEffect_Small";
                break;
            case 3:
                effectPrefabName = "TPS_hithead";
                break;
        }
        if (!string.IsNullOrEmpty(effectPrefabName))
        {
            GameObject effectPrototype = ACache.GetPrototype(effectPrefabName);
            GameObject clone = Spawner.Create(effectPrototype, false, true);
            Transform trans = clone.transform;
            trans.position = position;
            trans.rotation = Quaternion.LookRotation(dir);

            ParticleEmitController emitter = clone.GetComponent<ParticleEmitController>();
            if (emitter != null)
            {
                emitter.Emit();
            }
        }
    }

    /// <summary>
    /// Needs Camera.main and trans. The shell is placed posY above trans and posZ along the
    /// camera's forward, takes the camera's rotation and is ejected along trans.right. A shell
    /// marked invisible is still triggered before it is deactivated.
    /// </summary>
    public void AddAmmoShell(Transform trans, bool visible=true,float posY=0,float posZ=0)
    {
        Camera mainCamera = Camera.main;
        if (mainCamera != null && trans != null)
        {
            GameObject prototype = ACache.GetPrototype("AmmoShell");
            if (prototype == null)
            {
                return;
            }
            Transform cameraTrans = mainCamera.transform;
            Vector3 position = trans.position;
            GameObject clone = Spawner.Create(prototype, false, true);
            AAmmoShell ammoShell = clone.GetComponent<AAmmoShell>();
            Transform t = ammoShell.transform;
            t.position = position + posY * Vector3.up + posZ * cameraTrans.forward;
            t.rotation = cameraTrans.rotation;
            ammoShell.Trigger(trans.right);
            if (!visible)
            {
                clone.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Dark mode shows no born effect. Zombies get the resurrection effect if joined is set and the
    /// born effect if not; everyone else gets CharBorn1.
    /// </summary>
    public void AddCharBorn(Transform trans, PlayerData info)
    {
        if (DataPool.IsDarkMode)
        {
            return;
        }

        GameObject born = ACache.GetPrototype("CharBorn1");
        if (info.IsZombie)
        {
            born = ACacheEffects.GetPrototype(info.joined ? "Zombie_Resurrection" : "Zombie_Born");
        }
        this.Spawn(trans, born);
    }

    public void AddLvlUpEffect(Transform trans, PlayerData info)
    {
        GameObject lvlup = ACacheEffects.GetPrototype(info.IsZombie ? "Zombie_Upgrade" : "Human_Upgrade");
        this.Spawn(trans, lvlup);
    }

    public void AddCacheEffect(Vector3 position, string effectName)
    {
        GameObject prototype = ACacheEffects.GetPrototype(effectName);
        this.Spawn(position, prototype);
    }

    /// <summary>
    /// Parents the clone and resets its local transform, so the effect sits on the parent's origin
    /// and moves with it. A null prototype is ignored.
    /// </summary>
    private void Spawn(Transform parent, GameObject prototype)
    {
        if (prototype != null)
        {
            GameObject clone = Spawner.Create(prototype, false, true);
            Transform t = clone.transform;
            t.parent = parent;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
        }
    }

    private void Spawn(Vector3 position, GameObject prototype)
    {
        if (prototype != null)
        {
            GameObject clone = Spawner.Create(prototype, false, true);
            Transform t = clone.transform;
            t.localPosition = position;
        }
    }

    /// <summary>
    /// The blind effect reaches BattlePanel after a fixed 0.125 second delay.
    /// </summary>
    public void AddBlindEffect(float duration, float intensity)
    {
        this.StartCoroutine(this.BlindEffect(duration, intensity, 0.125f));
    }

    private IEnumerator BlindEffect(float duration, float intensity, float delay)
    {
        yield return new WaitForSeconds(delay);
        BattlePanel.Instance.Blind(duration, intensity);
    }

    /// <summary>
    /// The blast effect uses Instantiate rather than Spawner. Sound 101 is played as 2D audio
    /// whether or not the grenade record was found.
    /// </summary>
    public void AddExplosion(int blastid, Vector3 position)
    {
        Grenade grenadeRecord = GameData.instance.GetGrenade(blastid);
        if (grenadeRecord != null)
        {
            string effectSource = EffectConfigs.Instance.GetFightEffect(grenadeRecord.blastEffect);
            GameObject prototype = ACache.GetPrototype(effectSource);
            if (prototype != null)
            {
                UnityEngine.Object.Instantiate(prototype,position,Quaternion.identity);
            }
        }
        AudioArg audioArg = AudioTools.FromAudio(101);
         if (audioArg != null)
        {
            this.PlayAudio(audioArg, position, 1, false);
        }
    }

        /// <summary>
        /// Because force is false, an existing HolyShield child is kept and null comes back, so
        /// only a newly created shield is placed 0.8 units above the object.
        /// </summary>
        public static void AddShield(Transform obj)
    {
        if (DataPool.IsDarkMode)
        {
            return;
        }

        Transform shield = AddCacheObj(obj, "HolyShield", false);
        if (shield != null)
        {
            shield.localPosition = Vector3.up * 0.8f;
            shield.localRotation = Quaternion.identity;
        }
    }

    public static void RemoveShield(Transform obj)
    {
        RemoveCacheObj(obj.transform, "HolyShield");
    }

    /// <summary>
    /// force is true, so an existing effect with the same name is replaced. A DelayDestroyer on the
    /// effect, if present, receives the duration. AddHunterEffect passes int.MaxValue as the
    /// duration.
    /// </summary>
    public static void AddSkillEffect(Transform objTrans, string effectName, float duration)
    {
        if (string.IsNullOrEmpty(effectName))
        {
            return;
        }

        Transform effect = AddCacheObj(objTrans, effectName, true);
        if (effect != null)
        {
            effect.localPosition = Vector3.zero;
            effect.localScale = Vector3.one;
            effect.localRotation = Quaternion.identity;

            DelayDestroyer destroy = effect.GetComponent<DelayDestroyer>();
            if (destroy != null)
            {
                destroy.SetDelay(duration);
            }
        }
    }

    public static void RemoveSkillEffect(Transform objTrans, string effectName)
    {
        if (string.IsNullOrEmpty(effectName))
        {
            return;
        }
        RemoveCacheObj(objTrans, effectName);
    }

    /// <summary>
    /// Finds a direct child by name. With force false, an existing child means nothing is created
    /// and null is returned. The prototype is looked up in ACache first and then in ACacheEffects.
    /// The clone is renamed to objName so that FindChild in this method and in RemoveCacheObj can
    /// find it again.
    /// </summary>
    private static Transform AddCacheObj(Transform objTrans, string objName, bool force)
    {
        Transform localHolyt = objTrans.FindChild(objName);
        if (force || localHolyt == null)
        {
            if (localHolyt != null)
            {
                // The old child is detached before Spawner.Destroy, so it no longer sits under
                // objTrans.
                localHolyt.parent = null;
                Spawner.Destroy(localHolyt.gameObject, false);
            }

            GameObject prototype = ACache.GetPrototype(objName);
            if (prototype == null)
            {
                prototype = ACacheEffects.GetPrototype(objName);
            }
            if (prototype != null)
            {
                GameObject localHoly = Spawner.Create(prototype, false, true);
                localHoly.name = objName;

                localHolyt = localHoly.transform;
                localHolyt.parent = objTrans;
                return localHolyt;
            }
        }

        return null;
    }

    public static void AddHunterEffect(Transform trans)
    {
        AddSkillEffect(trans, "Zombie_Hero", int.MaxValue);
    }

    public static void RemoveHunterEffect(Transform trans)
    {
        RemoveCacheObj(trans, "Zombie_Hero");
    }

    /// <summary>
    /// Only the first child with that name is removed; a missing child is ignored.
    /// </summary>
    private static void RemoveCacheObj(Transform obj, string objName)
    {
        Transform localt = obj.FindChild(objName);
        if (localt != null)
        {
            localt.parent = null;
            Spawner.Destroy(localt.gameObject, false);
        }
    }

    // Match Result - Delay
    public void DelayReward(int mode, int delay = 3)
    {
        this.StartCoroutine(this.DelayRewarding(mode, delay));
    }

    /// <summary>
    /// ThreadSyncher is paused at once. After delay seconds (3 by default) the client manager is
    /// destroyed and Battle_Quit is sent with mode.
    /// </summary>
    private IEnumerator DelayRewarding(int mode, int delay)
    {
        ThreadSyncher.Pause = true;
        yield return new WaitForSeconds(delay);
        ClientManager.Destroy();
        EventManager.Dispatch(BattleEvent.Battle_Quit, mode);
    }


    //New C4
    public void AddExplosive()
    {
        this.StartCoroutine(this.LoadExplosive());
    }

    /// <summary>
    /// Loads the C4 prefab with texture index 0, instantiates it directly rather than through
    /// Spawner, applies its materials and hands it to ClientManager.
    /// </summary>
    private IEnumerator LoadExplosive()
    {
        yield return this.StartCoroutine(this.AssetLoader.LoadGunPrefab("C4", 0));
        GameObject prototype = AssetLoader.GetTpsGunPrefab("C4");
        GameObject bomb = (GameObject)Instantiate(prototype);
        GunMaterialHolder gunMaterialHolder = AssetLoader.GetTpsMaterialHolder("C4", 0);
        if (gunMaterialHolder != null)
        {
            gunMaterialHolder.Apply(bomb, null, null, null);
        }
        ClientManager.OnExplosiveCreated(bomb);
    }

    //New Items
    public void AddDropItem(string itemName, Vector3 position, DropInfo info)
    {
        GameObject item = ACache.GetPrototype(itemName);
        if (item != null)
        {
            GameObject dropItem = Spawner.Create(item,false,true);
            Transform t = dropItem.transform;
            t.position = position;
            t.rotation = Util.RandomQuaternionInY();
            ClientManager.OnDropItemCreated(dropItem, info);
        }
    }

    /// <summary>
    /// Checks enabled, waits one second, then sends. A component disabled during the wait still
    /// sends once more before the loop ends.
    /// </summary>
    private IEnumerator SendTickTask(int bornIdx)
    {
        while (this.enabled)
        {
            yield return new WaitForSeconds(1);
            RoomServer.Instance.Send(new CsTick(bornIdx));
        }
    }

    /// <summary>
    /// The coroutine is started and stopped by name because StopCoroutine(string) only stops
    /// coroutines started with a string. A restart leaves a single loop that sends the latest
    /// bornIdx.
    /// </summary>
    public void TryStartSendTick(int bornIdx)
    {
        this.StopCoroutine("SendTickTask");
        this.StartCoroutine("SendTickTask", bornIdx);
    }
}
