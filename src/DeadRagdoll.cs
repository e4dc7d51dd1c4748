/*
 * Plays a death sequence when enabled on a Warrior that is no longer alive. For the local user, a
 * coroutine turns the main camera away from the attacker, slides this object along the attacker
 * direction for deadTime seconds, waits deadStay seconds and then disables the component. Any dead
 * warrior whose player data is found also gets PlayRagdoll with its actor id.
 */
using System.Collections;
using UnityEngine;

public class DeadRagdoll : MonoBehaviour
{
    public Vector3 offset;
    public AnimationCurve curve;
    [HideInInspector]
    public float deadStay = 2f;
    [HideInInspector]
    public float deadTime = 1f;
    [HideInInspector]
    public int killType;
    [HideInInspector]
    public int attackId;
    private Transform trans;
    
    public void Awake()
    {
        this.trans = this.transform;
    }

    public void OnEnable()
    {
        Warrior component = base.GetComponent<Warrior>();
        if ((component != null) && !component.alive)
        {
            if (component.isUser)
            {
                base.StartCoroutine(this.FPDeadTask(component.ViewPosition));
            }
            var playerData = client.DataPool.GetPlayerData(component.roleid);
            if (playerData != null)
            {
                int actorid = playerData.actorid;
                this.PlayRagdoll(actorid);
            }
        }
    }

    public void OnDisable()
    {
        // This ends FPDeadTask early if the component is disabled mid-sequence; FPDeadTask also
        // ends by disabling the component, which runs this.
        base.StopAllCoroutines();
    }

    private void PlayRagdoll(int actorid)
    {
        Ragdoll.Part part;
        if (this.killType == 2)
        {
            part = Ragdoll.Part.Head;
        }
        else
        {
            part = Ragdoll.Part.Body;
        }
        Vector3 zero = Vector3.zero;
        Warrior player = ClientManager.GetPlayer(this.attackId);
        if (player != null)
        {
            zero = player.transform.position - this.trans.position;
        }
    }

    private IEnumerator FPDeadTask(Vector3 eyePos)
    {
            Vector3 forward = Vector3.zero;
            Warrior player = ClientManager.GetPlayer(this.attackId);
            if (player != null)
            {
                forward = player.ViewPosition - base.transform.position;
                forward.Normalize();
            }
            // Only a downward component is flattened, and the vector is not renormalized. When the
            // attacker's view position is lower than this object, the slide is shorter than 1.5
            // units.
            if (forward.y < 0f)
            {
                forward.y = 0f;
            }
            Camera.main.transform.rotation = Quaternion.LookRotation(-forward);
            // The start is 1.5 units toward the attacker and one unit down; the end lies 1.5 units
            // further along the same line.
            Vector3 from = (this.trans.position + (forward * 1.5f)) - Vector3.up;
            Vector3 to = from + (forward * 1.5f);
            float startTime = Time.time;
            float endTime = startTime + this.deadTime;
            while (Time.time < endTime)
            {
                yield return 0;
                // The frame is yielded before each move, and Lerp clamps t, so the last step lands
                // on to. With deadTime 1, at 0.5 s the object sits at from plus 0.75 times
                // forward.
                this.trans.position = Vector3.Lerp(from, to, (Time.time - startTime) / this.deadTime);
            }
            yield return new WaitForSeconds(this.deadStay);
            base.enabled = false;
    }
}
