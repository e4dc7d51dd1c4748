/*
 * Reports the local warrior's position, rotation and velocity over UDP every Config.syncInterval
 * seconds while this component is enabled. A coroutine started in OnEnable loops while enabled is
 * true; room-server connection loss disables the component and a successful login enables it
 * again, which restarts the loop. Ticks are skipped while the warrior is dead or Status.Joined is
 * false, and the first report after such a gap, or after the loop starts, is flagged urgent.
 */
using System.Collections;
using UnityEngine;

public class PosSyncherServer : MonoBehaviour
{
    private Warrior warrior;
    private Transform cachedTrans;
    private Transform cameraTrans;

    public void Awake()
    { 
        warrior = GetComponent<Warrior>();
        cachedTrans = transform;

        // Subscribed in Awake rather than OnEnable so the events still reach a disabled component;
        // OnDestroy removes both handlers.
        RoomServer.Instance.ConnectionLost += Disnable;
        RoomServer.Instance.LoginSuccess += Enable;
    }

    void SendSyncPackage(bool urgent = false)
    {
        Vector3 speed = warrior.Speed;

        Vector3 pos = cachedTrans.position;
        com.syvanex.gclient.Vec3 posBean = BeanConverter.toBean(pos);
        // The camera is looked up lazily; with no main camera the tick sends nothing.
        if (cameraTrans == null)
        {
            if (Camera.main != null)
            {
                cameraTrans = Camera.main.transform;
            }
            else
            {
                return;
            }
                
        }

        // For the user's own warrior the camera rotation is reported, so the view's pitch travels
        // with it.
        Quaternion rotation = warrior.isUser ? cameraTrans.rotation : cachedTrans.rotation;
        com.syvanex.gclient.Vec4 rotationBean = BeanConverter.toBean(rotation);

        com.syvanex.gclient.Vec3 velocityBean = BeanConverter.toBean(speed);
        com.syvanex.gclient.RoleSyncStatus state = new com.syvanex.gclient.RoleSyncStatus(rotationBean, posBean, velocityBean);
        // The urgent flag is encoded as byte 1, otherwise 0.
        com.syvanex.gclient.CsRoleStatusReport csRoleStateReport = new com.syvanex.gclient.CsRoleStatusReport(warrior.roleid, state, (byte)(!urgent ? 0 : 1));
        UdpChannel.instance.Send(csRoleStateReport);
    }

    public void OnEnable()
    {
        Camera camera = Camera.main;
        if(camera != null )
            cameraTrans = camera.transform;

        StartCoroutine(PositionSyncTask());
    }

    public void OnDestroy()
    {
        RoomServer.Instance.ConnectionLost -= Disnable;
        RoomServer.Instance.LoginSuccess -= Enable;
        StopAllCoroutines();
    }

    void Enable(int code)
    {
        enabled = true;
    }

    void Disnable(bool isServerClose, ConnectionServer.State state)
    {
        enabled = false;
    }

    IEnumerator PositionSyncTask()
    {
        // Starts true and is set again on every skipped tick, so the first report after a pause is
        // urgent.
        bool urgent = true;

        while (enabled)
        {
            // The wait comes before the checks, so the first report goes out one interval after
            // enabling.
            yield return new WaitForSeconds(Config.syncInterval);
            if (!warrior.alive || !Status.Joined)
            {
                urgent = true;
                continue;
            }

            SendSyncPackage(urgent);
            urgent = false;
        }
    }

}
