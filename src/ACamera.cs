using UnityEngine;
using com.syvanex.gclient;

public class ACamera : MonoBehaviour
{
    /// <summary>
    /// The target we are following.
    /// </summary>
    public Transform target;

    /// <summary>
    /// Make finer adjustments to the camera's location.
    /// <para>建议值: new Vector3(-0.05f,0.15f,-1.5f)</para>
    /// </summary>
    public Vector3 ConstOffset;

    /// <summary>
    /// How far away from the target do we want to be?
    /// <para>建议值: 2.0f;</para>
    /// </summary>
    public float ConstAway = 2.0f;

    /// <summary>
    /// Limit the maximum distance from the camera to make when space is limited so camera is inside the target.
    /// <para>建议值: 2.5f;</para>
    /// </summary>
    public float ConstMax = 2.5f;

    // the transform of the camera.
    private Transform cachedTrans;

    private bool staying = false;

    // Is the camera in motion?
    private bool moving = false;

    private int layerMask;
    private int playerMask;
    private int blockMask;

    // the offset from the target's position where we are actually looking at.
    // optional
    public Vector3 offset = Vector3.zero;

    //触摸相关参数
    private Vector3 mousePos = Vector3.zero;
    private bool touching = false;
    private Vector2 deltaMove = Vector2.zero;

    public static Camera TpCamera = null;

    private static int Bit(int n)
    {
        return 1 << n;
    }

    public void Awake()
    {
        // 缓存camera的cachedTrans,加快执行效率
        cachedTrans = transform;
        // The camera sits on layer 2, which layerMask leaves out.
        NGUITools.SetLayer(gameObject, 2);

        layerMask = ~Bit(2);
        playerMask = Bit(13) + Bit(16) + Bit(21);
        // blockMask (layers 0 and 20) is what the raycast below uses to pull the camera in.
        blockMask = Bit(0) + Bit(20);

        camera.cullingMask = Bit(0) | Bit(1) | Bit(2) | Bit(4) | Bit(8) | Bit(12) | Bit(13) | Bit(17);

        gameObject.AddComponent<AudioListener>();
        ConstOffset = new Vector3(-0.05f, 0.15f, -1.5f);
        ConstAway = 2.0f;
        ConstMax = 2.5f;

        if (collider != null) collider.enabled = false;
        TpCamera = camera;
        // An event mask of 0 keeps this camera from sending mouse events.
        TpCamera.eventMask = 0;
    }

    public void Start()
    {
        Level.Instance.DisableCamera();
    }

    public void OnEnable()
    {
        Lod.LodCamera = camera;
    }

    public void OnDisable()
    {
        // State is cleared so the next enable starts with no target and no drag in progress.
        target = null;
        staying = false;
        moving = false;
        deltaMove = Vector2.zero;
        touching = false;
    }

    public void OnDestroy()
    {
        TpCamera = null;
    }
    public void Update()
    {
        if (target == null) return;

        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Moved)
            {
                deltaMove = Input.GetTouch(0).deltaPosition;
                touching = true;
            }
            else
            {
                touching = false;
            }
        }
        else touching = false;

        if (touching)
        {
            float dpi = Util.Dpi;
            // A one-inch drag turns the camera 360 degrees. At 320 dpi, a 160 px drag gives 180
            // degrees.
            float rx = 360 * deltaMove.x / dpi;
            float ry = 360 * deltaMove.y / dpi;

            Vector3 arg = cachedTrans.localEulerAngles;
            // Pitch moves freely inside plus or minus 30 degrees. Past that, only drags that turn
            // back toward level are applied.
            if (arg.x < 30 || arg.x > 330)
            {
                cachedTrans.RotateAround(target.position, cachedTrans.right, -ry);
            }
            else if (30 <= arg.x && arg.x < 180 && ry > 0)
            {
                cachedTrans.RotateAround(target.position, cachedTrans.right, -ry);
            }
            else if (180 <= arg.x && arg.x <= 330 && ry < 0)
            {
                cachedTrans.RotateAround(target.position, cachedTrans.right, -ry);
            }

            cachedTrans.RotateAround(target.position, Vector3.up, rx);
            // The orbit position chosen by dragging is kept as the follow offset.
            offset = cachedTrans.localPosition;
            moving = true;
        }

        Debug.DrawRay(target.position, -cachedTrans.forward, Color.red, ConstAway);
        RaycastHit hit;
        // If something on blockMask lies within ConstAway behind the target, the camera jumps to
        // the hit point.
        if (Physics.Raycast(target.position, -cachedTrans.forward, out hit, ConstAway, blockMask))
        {
            cachedTrans.position = hit.point;
            cachedTrans.LookAt(target);
        }
        else
        {
            // The offset is rescaled to length ConstAway, so a length of 4 is halved when
            // ConstAway is 2. Slerp then eases toward it.
            offset = offset.normalized * ConstAway;
            cachedTrans.localPosition = Vector3.Slerp(cachedTrans.localPosition, offset, 2.5f * Time.deltaTime);
            cachedTrans.LookAt(target);
        }
    }
}
