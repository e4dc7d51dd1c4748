/*
 * Keeps lying-down death bodies in a static registry keyed by role id. Play records the instance,
 * picks a clip from kill type and direction, and drops the body at 5 units per second until a
 * raycast finds ground. Once its ten-second budget is spent, the body removes itself. Remove and
 * Clear destroy registered bodies through Spawner.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class LieDown : MonoBehaviour
{
    protected int lieroleid;
    protected int direction;
    protected int deadType;
    protected Animation anim;
    private Transform trans;

    /// <summary>
    /// The registry is shared by all instances, and a repeated Play for the same id overwrites the
    /// entry.
    /// </summary>
    private static readonly Dictionary<int, LieDown> lieDowns = new Dictionary<int, LieDown>();

    public static bool Remove(int roleid)
    {
        LieDown down;
        if (lieDowns.TryGetValue(roleid, out down))
        {
            // Unity's null check is also true for destroyed objects, so a stale entry is still
            // dropped and true returned.
            if ((down != null) && (down.gameObject != null))
            {
                Spawner.Destroy(down.gameObject, false);
            }
            lieDowns.Remove(roleid);
            return true;
        }
        return false;
    }

    public static void Clear()
    {
        foreach (LieDown down in lieDowns.Values)
        {
            if ((down != null) && (down.gameObject != null))
            {
                Spawner.Destroy(down.gameObject, false);
            }
        }
        lieDowns.Clear();
    }

    public void Awake()
    {
        this.trans = this.transform;
        this.anim = base.animation;
        this.anim.Sample();
        base.gameObject.AddComponent<ShaderFilter>();
    }

    public void Play(int roleid, int dir, int killtype)
    {
        lieDowns[roleid] = this;
        this.lieroleid = roleid;
        this.direction = dir;
        this.deadType = killtype;
        base.StartCoroutine(this.PlayAnimation());
    }

    private bool isGrounded
    {
        get
        {
            // The ray starts one unit above the pivot and reaches 1.15 units down, so it hits only
            // ground within 0.15 units below the pivot. Layer mask 1 tests the Default layer only.
            Ray ray = new Ray(this.trans.position + Vector3.up, -Vector3.up);
            bool flag = Physics.Raycast(ray, 1.15f, 1);
            return flag;
        }
    }

    private IEnumerator PlayAnimation()
    {
        yield return 0;
        string animationName = this.AnimationName;
        this.anim.Play(animationName, PlayMode.StopAll);
        float waitTime = 10f;
        // waitTime is a single ten-second budget: falling spends it and the rest is waited out
        // below. Grounding after 2 s leaves an 8 s wait, so removal comes about 10 s after the
        // clip starts.
        for (; waitTime > 0f && !this.isGrounded; waitTime -= Time.deltaTime)
        {
            this.trans.localPosition = this.trans.localPosition - (5f * Time.deltaTime * Vector3.up);
            yield return 0;
        }
        yield return new WaitForSeconds(waitTime);
        LieDown.Remove(this.lieroleid);
    }

    private string AnimationName
    {
        get
        {
            // Kill type 2 gives HeadShot and any other gives Die. Direction 0 adds _Front_L and
            // every other value adds _Back_L, so type 2 with direction 0 gives HeadShot_Front_L.
            StringBuilder builder = new StringBuilder((this.deadType != 2) ? "Die" : "HeadShot");
            switch (this.direction)
            {
                case 0:
                    builder.Append("_Front_L");
                    break;

                case 1:
                    builder.Append("_Back_L");
                    break;

                default:
                    builder.Append("_Back_L");
                    break;
            }
            return builder.ToString();
        }
    }
}
