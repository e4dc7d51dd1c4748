/*
 * Drives a camera that rides on one static target warrior, placing itself at a fixed offset in the
 * target's local axes and copying its heading. Target, its cached transform and SeekerCamera are
 * static and shared by all instances; Awake registers the camera, and OnDisable and OnDestroy
 * clear the target.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class ASeeker : MonoBehaviour
{
    public Vector3 offset;
    public float angle = 30.0f;

    static Warrior target;
    static Transform targetTransform;

    public static Camera SeekerCamera;

    Vector3 position = new Vector3(float.MaxValue, 0, 0);
    Vector3 angles;

    Transform cameraTransform;

    public static Warrior Target
    {
        get { return target; }
        // Assigning null keeps the old targetTransform, which is why OnDisable and OnDestroy also
        // clear it.
        set
        {
            target = value;
            if (target != null)
            {
                targetTransform = target.transform;
            }
        }
    }

    static int Bit(int n)
    {
        return 1 << n;
    }

    public void Awake()
    {
        angle = 10;
        cameraTransform = camera.transform;
        angles = cameraTransform.eulerAngles;
        offset = new Vector3(0.2f, 1.7f, -0.5f);

        camera.clearFlags = CameraClearFlags.Skybox;
        camera.cullingMask =
            Bit(0) |
            Bit(1) |
            Bit(2) |
            Bit(4) |
            Bit(8) |
            Bit(12) |
            Bit(13) |
            Bit(17);

        camera.fieldOfView = 45;
        camera.nearClipPlane = 0.1f;
        camera.farClipPlane = 1000;

        SeekerCamera = camera;
        SeekerCamera.eventMask = 0;
    }

    public void OnEnable()
    {
        Lod.LodCamera = camera;
    }

    public void OnDestroy()
    {
        Target = null;
        targetTransform = null;
        SeekerCamera = null;
    }

    public void Update()
    {
        if (target == null || !target.alive)
        {
            targetTransform = null;
            return;
        }
        if (targetTransform == null)
        {
            targetTransform = target.transform;
        }
  
        if (!position.Equals(targetTransform.position))
        {
			// With offset (0.2, 1.7, -0.5), the camera sits 0.2 to the right, 1.7 up and 0.5
			// behind the target's origin.
			Vector3 hitPos = targetTransform.position + targetTransform.right * offset.x + targetTransform.up * offset.y + targetTransform.forward * offset.z;
            cameraTransform.position = hitPos;
        }
        if (!angles.Equals(targetTransform.eulerAngles))
        {
            angles = targetTransform.eulerAngles;
            // Pitch is the fixed angle, yaw trails the target by 5 degrees, and roll is copied.
            cameraTransform.eulerAngles = new Vector3(angle, angles.y - 5, angles.z);
        }
    }

    public void OnDisable()
    {
        Target = null;
        targetTransform = null;
    }
}
