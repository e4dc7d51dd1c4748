/*
 * Hides a target when the main camera's screen-centre ray hits its collider within 10 units. It
 * spawns the optional effect at the hit point, deactivates itself and plays a disappear sound.
 * While the shooter guide task is active, each hit counts toward a total that completes the task
 * at four.
 */
using UnityEngine;

[RequireComponent(typeof(Collider))]
public class AAimObject : MonoBehaviour
{
    public Object effect;

    private Collider cachedCollider;

    public void Awake()
    {
        this.cachedCollider = this.collider;

        // Fetches the disappear clip at wake, the same call that is made again on a hit.
        AudioTools.FromSource("Sound/Effect/Target_Disappear");
    }

    public void FixedUpdate()
    {
        // Checking activeSelf means a hidden target cannot be hit twice.
        if (!this.gameObject.activeSelf)
        {
            return;
        }

        RaycastHit hit;
        Camera camera = Camera.main;

        if (camera == null)
        {
            return;
        }

        Ray ray = camera.ScreenPointToRay(Consts.ScreenCenter);
        if (this.cachedCollider.Raycast(ray, out hit, 10f))
        {
            if (this.effect != null)
            {
                Object.Instantiate(this.effect, hit.point, Quaternion.identity);
            }
            this.gameObject.SetActive(false);

            AudioClip clip = AudioTools.FromSource("Sound/Effect/Target_Disappear");
		    AudioManager.PlayAudio(clip, Vector3.zero, 0.5f, false);
            // The && means looks is only incremented during the shooter guide task. The prefix
            // increment lets the fourth hit complete it.
            if (AGreenGuider.GuideTask(MiniGuideComplete.Shooter) && ++AGreenGuider.looks >= 4)
            {
                AGreenGuider.TaskComplete();
            }

        }
    }
}
