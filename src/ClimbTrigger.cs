/*
 * Passes this zone's climb type and speed to any Player that enters, and resets both to None and
 * zero when it leaves, so climbing lasts only while the player is inside.
 */
using UnityEngine;

public class ClimbTrigger : MonoBehaviour
{
    public Vector3 speed;
    public ClimbType type;

    private void OnTriggerEnter(Collider collider)
    {
        SetClimb(collider, type, speed);
    }

    private void OnTriggerExit(Collider collider)
    {
        // The box stays a trigger after any collider leaves, so the zone keeps acting for later
        // entries.
        GetComponent<BoxCollider>().isTrigger = true;
        SetClimb(collider, ClimbType.None, Vector3.zero);
    }

    /// <summary>
    /// Colliders without a Player component are ignored. A dead player always gets None and zero
    /// speed, even on entry.
    /// </summary>
    private void SetClimb(Collider collider, ClimbType type, Vector3 speed)
    {
        var player = collider.GetComponent<Player>();
        if (player == null) return;

        if (!player.IsAlive())
        {
            type = ClimbType.None;
            speed = Vector3.zero;
        }

        player.SetClimb(type, speed);
    }

    public enum ClimbType
    {
        None        = 0,
        Upward      = 1,
        Downward    = 2
    }
}
