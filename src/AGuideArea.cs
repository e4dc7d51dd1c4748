/*
 * A guide trigger zone. When GetActivator returns a warrior while the pursue task is the active
 * guide step, it completes that task, and then the base trigger behavior runs in every case.
 */
using client.data;
using UnityEngine;

[RequireComponent(typeof(SphereCollider))]
public class AGuideArea : ATransparentArea
{
    public override void OnTriggerEnter(Collider c)
    {
        Warrior warrior = GetActivator(c);
        if (warrior != null)
        {
            // GuideTask's check on finished tasks makes a second entry do nothing to the guide.
            if (AGreenGuider.GuideTask(AGreenGuider.TaskPursue))
            {
                AGreenGuider.TaskComplete();
            }
        }

        base.OnTriggerEnter(c);
    }
}
