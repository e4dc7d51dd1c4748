// Plain stand-in for the Unify Community wiki script DontGoThroughThings (anti-tunnelling for fast rigidbodies), a third-party script not in this tree: the same idea, written plainly.
using UnityEngine;

/// <summary>
/// Keeps a fast body from passing through thin colliders between two physics steps: when it moved
/// further than its smallest extent, the way it came is ray-cast and, on a solid hit, it is put
/// back just in front of what it hit; a trigger hit gets OnTriggerEnter.
/// </summary>
public class DontGoThroughThings : MonoBehaviour
{
    public int layerMask = -1;
    public float skinWidth = 0.1f;

    private float minimumExtent;
    private float partialExtent;
    private float sqrMinimumExtent;
    private Vector3 previousPosition;
    private Collider myCollider;

    public void Start()
    {
        myCollider = GetComponent<Collider>();
        previousPosition = transform.position;
        if (myCollider != null)
        {
            Vector3 extents = myCollider.bounds.extents;
            minimumExtent = Mathf.Min(Mathf.Min(extents.x, extents.y), extents.z);
        }
        partialExtent = minimumExtent * (1f - skinWidth);
        sqrMinimumExtent = minimumExtent * minimumExtent;
    }

    public void FixedUpdate()
    {
        Vector3 movementThisStep = transform.position - previousPosition;
        float movementSqrMagnitude = movementThisStep.sqrMagnitude;
        if (movementSqrMagnitude > sqrMinimumExtent)
        {
            float movementMagnitude = Mathf.Sqrt(movementSqrMagnitude);
            RaycastHit hitInfo;
            if (Physics.Raycast(previousPosition, movementThisStep, out hitInfo, movementMagnitude, layerMask) && hitInfo.collider != null)
            {
                if (hitInfo.collider.isTrigger)
                {
                    hitInfo.collider.SendMessage("OnTriggerEnter", myCollider, SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    transform.position = hitInfo.point - (movementThisStep / movementMagnitude) * partialExtent;
                }
            }
        }
        previousPosition = transform.position;
    }
}
