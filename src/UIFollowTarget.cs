using UnityEngine;

/// <summary>
/// This script, when attached to a UI element, will ensure that it's always pinned to the specified world position
/// </summary>

[AddComponentMenu("NGUI/Examples/Follow Target")]
public class UIFollowTarget : MonoBehaviour
{
    public bool disableIfInvisible = false;
    public Camera gameCamera;

    /// <summary>
    /// Optional camera used instead of the main camera when set.
    /// </summary>

    public static Camera ExtraCamera;
    private bool mIsVisible = false;

    private Transform mTrans;

    /// <summary>
    /// Offset added to the target's position.
    /// </summary>
    public Vector3 offset = Vector3.zero;

    /// <summary>
    /// Whether the UI element is currently shown.
    /// </summary>
    public bool IsVisible { get { return mIsVisible; } }

    /// <summary>
    /// Target whose position the UI element should be following.
    /// </summary>
    public Transform target;

    /// <summary>
    /// Camera that draws the UI element.
    /// </summary>
    public Camera uiCamera;

    /// <summary>
    /// Cache the transform.
    /// </summary>
    private void Awake()
    {
        mTrans = transform;
    }

    private bool UpdateGameCamera()
    {
        if (ExtraCamera != null)
            gameCamera = ExtraCamera;
        else
            gameCamera = Camera.main;

        if (gameCamera == null)
            return false;

        // Terms that turn a view depth back into the game camera's normalized depth; cached so
        // LateUpdate avoids the division each frame.
        mainCameraA = (gameCamera.farClipPlane + gameCamera.nearClipPlane) / (gameCamera.farClipPlane - gameCamera.nearClipPlane);
        mainCameraB = gameCamera.nearClipPlane * gameCamera.farClipPlane * 2 / (gameCamera.farClipPlane - gameCamera.nearClipPlane);

        return true;
    }

    private void Start()
    {
        if (target != null)
        {
            if (uiCamera == null)
                uiCamera = NGUITools.FindInParents<Camera>(gameObject);

            // Children start hidden so nothing flashes at the wrong spot before the first
            // LateUpdate places it.
            SetVisible(false);
            // Maps normalized depth in -1..1 onto the UI camera's clip range; for near 0.1 and far
            // 100.1, -1 gives 0.1 and 1 gives 100.1.
            uiCameraA = 0.5f * (uiCamera.farClipPlane - uiCamera.nearClipPlane);
            uiCameraB = uiCamera.nearClipPlane;
            UpdateGameCamera();
        }
        else
        {
            Debug.LogError("Expected to have 'target' set to a valid transform", this);
            // Disabled so LateUpdate never reads a missing target.
            enabled = false;
        }
    }

    private void SetVisible(bool val)
    {
        mIsVisible = val;
        for (var i = 0; i < mTrans.childCount; ++i)
        {
            NGUITools.SetActive(mTrans.GetChild(i).gameObject, val);
        }
    }

    private void LateUpdate()
    {
        // Re-picks the camera when it is gone or switched off; skips the frame if none is found.
        if (gameCamera == null || !gameCamera.gameObject.activeSelf)
            if (!UpdateGameCamera()) return;

        var viewportPoint = gameCamera.WorldToViewportPoint(target.position + offset);
        var actualZ = mainCameraA - mainCameraB / viewportPoint.z;
        // A perspective camera only sees points in front of it; behind-camera points would project
        // mirrored, so they stay hidden.
        var isCameraNotReady = gameCamera.isOrthoGraphic || viewportPoint.z > 0;
        var isVisible = isCameraNotReady && !(disableIfInvisible &&
            (viewportPoint.x <= 0 || viewportPoint.x >= 1 || viewportPoint.y <= 0 || viewportPoint.y >= 1));
        // Children are toggled only when visibility changes, not every frame.
        if (mIsVisible != isVisible) SetVisible(isVisible);

        if (isVisible)
        {
            // Carries the world depth over to the UI camera so elements keep their relative draw
            // depth.
            viewportPoint.z = (actualZ + 1) * uiCameraA + uiCameraB;
            transform.position = uiCamera.ViewportToWorldPoint(viewportPoint);
        }
    }

    // For performance reasons
    private float mainCameraA;
    private float mainCameraB;

    private float uiCameraA;
    private float uiCameraB;
}
