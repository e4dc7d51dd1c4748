/*
 * Moves a remote role toward the state the server reports for it. Each snapshot stores position,
 * rotation, speed and a timestamp converted to local time in roleStatus, and records the current
 * rotation and Time.time as the start of a turn. While the warrior is alive, each frame
 * extrapolates position from that snapshot, eases rotation and pitch toward it over one sync
 * interval, and steers the NavMeshAgent or the warrior's destination. The initialized flag makes
 * the first snapshot after enabling, death or Reset() snap the transform instead of blending, and
 * stops interpolation until that snapshot arrives.
 */
using UnityEngine;

public class PosSyncClient : MonoBehaviour
{
    NavMeshAgent character;
    bool initialized = false;
    Quaternion lastRotation;
    float lastStateSyncTime;
    Warrior warrior;
    /// <summary>
    /// Latest server snapshot; timestamp is on the local clock, so it can be compared with
    /// Time.time.
    /// </summary>
    class SyncStatus
    {
        public Vector3 Pos;
        public Quaternion Rot;
        public Vector3 Speed;
        public float timestamp;


    }

    private AnimationAct animAct;
    private SyncStatus roleStatus;
    private Transform cachedTrans;

    public void Awake()
    {
        roleStatus = new SyncStatus();
        character = GetComponent<NavMeshAgent>();
        warrior = GetComponent<Warrior>();
        animAct = GetComponent<AnimationAct>();
        cachedTrans = transform;
    }

    /// <summary>
    /// Unlike HandleRoleStateSync, this takes the snapshot even when the warrior is dead and always
    /// snaps the transform.
    /// </summary>
    public void Reset(com.syvanex.gclient.SRoleSync roleSyncStatus, long serverTime)
    {
        roleStatus.Pos = BeanConverter.toVector3(roleSyncStatus.state.pos);
        roleStatus.Rot = BeanConverter.toQuatenion(roleSyncStatus.state.quat);
        roleStatus.Speed = BeanConverter.toVector3(roleSyncStatus.state.speed);
        roleStatus.timestamp = client.DataPool.getLocalTime(roleSyncStatus.timestamp);
        lastRotation = cachedTrans.rotation;
        lastStateSyncTime = Time.time;

        initialized = true;

        cachedTrans.position = roleStatus.Pos;
        cachedTrans.rotation = roleStatus.Rot;
    }

    /// <summary>
    /// With initialized false, interpolation pauses and the next accepted snapshot teleports the
    /// role.
    /// </summary>
    public void Reset()
    {
        initialized = false;
    }

    public void HandleRoleStateSync(com.syvanex.gclient.SRoleSync roleSyncStatus, long serverTime)
    {
        // A dead role discards the snapshot, and clearing initialized makes the first snapshot
        // after revival snap into place.
        if (!warrior.alive)
        {
            initialized = false;
            return; 
        }

        roleStatus.Pos  = BeanConverter.toVector3(roleSyncStatus.state.pos);
        roleStatus.Rot = BeanConverter.toQuatenion(roleSyncStatus.state.quat);
        roleStatus.Speed = BeanConverter.toVector3(roleSyncStatus.state.speed);
        roleStatus.timestamp = client.DataPool.getLocalTime(roleSyncStatus.timestamp);

        lastRotation = cachedTrans.rotation;
        lastStateSyncTime = Time.time;

        // Once initialized, later snapshots only move the target; the transform follows gradually
        // in interpretedLocaltion.
        if (initialized)
            return;

        initialized = true;

        cachedTrans.position = roleStatus.Pos;
        cachedTrans.rotation = roleStatus.Rot;
    }

    public void OnEnable()
    {
        initialized = false;
    }

    void interpretedLocaltion()
    {
        if (!initialized)
            return;

        float delta = Time.time;

        // Half of the time elapsed since the snapshot; e.g. a snapshot at 10.0 read at 10.6 gives
        // 0.3.
        float deadReckoningTime = (delta - roleStatus.timestamp) / 2;

        // This overwrites the stored speed, so the decay compounds each frame until the next
        // snapshot replaces it.
        if (deadReckoningTime > Config.syncInterval)
        {
            //初期方法
            //用于角色停止移动的情况.在短时间内（0.5秒内）平滑减速到0
            roleStatus.Speed = Vector3.Lerp(roleStatus.Speed, Vector3.zero, Time.deltaTime * 3.0f);
        }

        //平滑转身
        float rotateRatio = (Time.time - lastStateSyncTime) / Config.syncInterval;
        // Clamped so the turn lands exactly on the snapshot rotation one sync interval after it
        // arrived; e.g. with an interval of 0.1, 0.05 seconds later the blend is halfway.
        if(rotateRatio > 1.0f)
            rotateRatio = 1.0f;
        Quaternion rot = Quaternion.Lerp(lastRotation, roleStatus.Rot, rotateRatio);
        Vector3 angle = rot.eulerAngles;
        // Only yaw turns the body; pitch goes to the animation instead.
        cachedTrans.rotation = Quaternion.Euler(0, angle.y, 0);
        // eulerAngles.x lies in [0, 360), so values from 180 up are shifted down: 350 becomes -10,
        // giving a signed pitch.
        animAct.Pitch = Mathf.Lerp(animAct.pitch, roleStatus.Rot.eulerAngles.x < 180 ? roleStatus.Rot.eulerAngles.x : (roleStatus.Rot.eulerAngles.x - 360), rotateRatio);

        Vector3 recoredPos = roleStatus.Pos + roleStatus.Speed * deadReckoningTime;

        // Each frame closes a Time.deltaTime * 2 share of the gap; at 60 fps that is about 3.3
        // percent.
        Vector3 predictPos = Vector3.Lerp(cachedTrans.position, recoredPos, Time.deltaTime * 2.0f);

        // With the agent active the role moves by the offset; otherwise the extrapolated point is
        // handed to the warrior as its destination.
        if (character.enabled)
        {
            Vector3 moveDist = predictPos - cachedTrans.position;
            character.Move(moveDist);
        }
        else
        {
            warrior.Destination = recoredPos;
        }
    }

    public void Update()
    {
        if (warrior.alive)
            interpretedLocaltion();
    }
}
