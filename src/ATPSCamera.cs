/*
 * Caches its camera and transform and turns off the camera's event mask. On Start it registers a
 * whole-screen rectangle with TouchManager under this GameObject, so touch moves can reach the
 * overridden _OnTouchMove of the TouchRecorder base. OnDestroy removes that rectangle again.
 */
using UnityEngine;

public class ATPSCamera : TouchRecorder
{
    public Transform target;

    private bool Forward;
    private bool Back;
    private bool Left;
    private bool Right;

    private Transform cachedTrans;
    private Camera cacheCamera;
    private Transform cameraTrans;
    private Vector3 offset = -Vector3.forward;
  
    public void Awake()
    {
        cachedTrans = transform;
        cacheCamera = camera;
        cacheCamera.eventMask = 0;
        cameraTrans = cacheCamera.transform;
    }

    public void Start()
    {
        // OnDestroy unregisters with the same wholeScreen rectangle, so both calls must keep using
        // the same RectType.
        TouchManager.Instance.RegisterIntestRect(ScreenAligner.GetScreeenRect(RectType.wholeScreen), gameObject);
    }

    public void OnDestroy()
    {
        // Skipped when no TouchManager instance exists, so destroying this object never reads
        // through a null Instance.
        if (TouchManager.Instance != null)
            TouchManager.Instance.UnRegisterIntestRect(ScreenAligner.GetScreeenRect(RectType.wholeScreen));
    }

    public void OnEnable()
    {
        // Reads target, so target must be assigned before this component is enabled.
        offset = -target.forward;
        cacheCamera.useOcclusionCulling = false;
    }

    public void OnTriggerEnter(Collider c)
    {
        offset = -target.forward * 0.1f;
    }

    protected override void _OnTouchMove(TouchInfo touchInfo)
    {
        Vector2 deltaPos = touchInfo.deltaMove;
        float dt = Time.deltaTime * Util.Dpi;

        float rx = 100 * Mathf.Abs(deltaPos.x / dt) * touchInfo.deltaMove.x / Util.Dpi;
        float ry = 100 * Mathf.Abs(deltaPos.y / dt) * touchInfo.deltaMove.y / Util.Dpi;

    }
}
