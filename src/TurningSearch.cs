/*
 * Searches for a target with two coroutines. One turns the agent by a random yaw after each
 * turnSearchInterval and eases toward that heading. The other scans every fixed step for Warriors
 * within 80% of sight range and takes the first one that is close enough or inside the view cone.
 * It stores that warrior as aimedTarget and finishes the state.
 */
using System.Collections;
using UnityEngine;

public class TurningSearch : AIState
{
    public override void Enter()
    {
        this.StartCoroutine(this.SearchTarget());
        this.StartCoroutine(this.TurningAround());
    }

    public IEnumerator TurningAround()
    {
        float lastTurnTime = Time.time;
        Transform trans = this.transform;
        Quaternion targetRotation = trans.rotation;

        while (this.enabled)
        {
            yield return new WaitForFixedUpdate();

            while (Time.time - lastTurnTime < this.aiAgent.turnSearchInterval)
            {
                // The lerp factor is deltaTime times 30, so a 0.02 second step closes 60% of the
                // remaining angle.
                trans.rotation = Quaternion.Lerp(trans.rotation, targetRotation, Time.deltaTime * 30f);
                yield return new WaitForFixedUpdate();
            }

            // Int Random.Range excludes the maximum, so the turn is between -90 and 89 degrees.
            int angle = Random.Range(-90, 90);
            Vector3 euler = trans.rotation.eulerAngles;
            targetRotation = Quaternion.Euler(euler.x, euler.y + angle, euler.z);
            lastTurnTime = Time.time;
        }
    }

    public IEnumerator SearchTarget()
    {
        Warrior target = null;

        while (true)
        {
            yield return new WaitForFixedUpdate();

            Transform trans = this.transform;
            // Only 80% of sight range is scanned: a sight range of 50 searches 40 units.
            Collider[] others = Physics.OverlapSphere(trans.position, this.aiAgent.sightRange * 0.8f, 256);
            if (others.Length == 0)
            {
                continue;
            }

            foreach (Collider other in others)
            {
                Warrior warrior = other.GetComponent<Warrior>();
                Vector3 offset = warrior.trans.position - trans.position;
                // A warrior nearer than bestShootDistance is taken regardless of facing.
                if (offset.magnitude < this.aiAgent.bestShootDistance)
                {
                    target = warrior;
                    break;
                }

                offset.Normalize();
                // The dot of forward with the unit offset is the cosine of the angle between them,
                // so viewAngleRange works as a cosine threshold: 0.5 accepts targets within 60
                // degrees.
                float dot = Vector3.Dot(trans.forward, offset);
                if (dot > this.aiAgent.viewAngleRange)
                {
                    target = warrior;
                    break;
                }
            }

            if (target != null)
            {
                this.aiAgent.aimedTarget = target;
                break;
            }
        }

        // Reached only after a target is found, since the loop otherwise never exits.
        this.Finish(true, true, true);
    }
}
