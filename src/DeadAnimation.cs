/*
 * Plays the death reaction for the Warrior on the same object. Play works out the killer's
 * horizontal direction and asks Level to spawn the body effect, upright and facing the right way.
 * For the local user's warrior it also starts a coroutine that tilts the main camera down, pulls
 * this object back and, for a living killer within 100 units, flies it to the killer and follows
 * them while TargetPanel shows who it was. The deadIndex field is a generation counter, so a newer
 * run or Stop ends older runs.
 */
using client;
using client.data;
using UnityEngine;
using System.Collections;

//死亡动画
public class DeadAnimation : MonoBehaviour
{
    // 死亡方式
    private int killType;
    private int attackId;
    private Warrior warrior;
    private Transform cacheTrans;
    private int deadIndex;

    public void Awake()
    {
        warrior = GetComponent<Warrior>();

        cacheTrans = transform;
    }

    //预热，防止首次调用时编译导致卡顿
    public static void Warmup()
    {
        // Getting the function pointer of Play forces the runtime to JIT-compile it now; the
        // pointer itself is discarded.
        typeof(DeadAnimation).GetMethod("Play").MethodHandle.GetFunctionPointer();
    }

    //播放尸体爆炸特效和受击动画
    public void Play(int attacker, int killtype)
    {
        attackId = attacker;
        killType = killtype;
        // Only a present and already dead warrior gets the reaction; otherwise the attacker and
        // kill type are just recorded.
        if (warrior != null && !warrior.alive)
        {
            PlayerData player = DataPool.GetPlayerData(warrior.roleid);
            if (player != null)
            {
                // World forward is the fallback when the killer is unknown or the player killed
                // themselves (actorid equals attacker).
                Vector3 killerDir = Vector3.forward;
                Warrior killer = ClientManager.GetPlayer(attackId);
                if (killer != null && player.actorid != attacker)
                {
                    // Direction from the killer's view point to this body, flattened and
                    // normalised, e.g. a killer eye at (0,1.6,0) and a body at (3,0,4) give
                    // (0.6,0,0.8).
                    killerDir = cacheTrans.position - killer.ViewPosition;
                    killerDir.y = 0;
                    killerDir.Normalize();
                }

                //判断尸体朝向
                bool dieFront = IsDieFront(killerDir, warrior.isUser);

                Quaternion rotation = GetQuateration(warrior.isUser);

                //播放尸体爆炸特效
                Level.Instance.PlayDeadAnimation(player, cacheTrans.position, rotation, dieFront, killType);

                if (warrior.isUser)
                {
                    StartCoroutine(FPDeadTask(killerDir));
                }
            }
        }
    }

    //停止死亡动画
    public void Stop()
    {
        // StopAllCoroutines already ends any running FPDeadTask, so zeroing the counter only means
        // the next run starts again at generation 1.
        StopAllCoroutines();
        deadIndex = 0;
        if (TargetPanel.Instance != null)
        {
            TargetPanel.Instance.Hide();
        }
    }

    //判断尸体朝向
    private bool IsDieFront(Vector3 killerDir, bool fps)
    {
        // True when the facing (the camera for the user, the body otherwise) points the same way
        // as the killer direction, e.g. (0,0,1) against (0,0,1) is 0 degrees, meaning the killer
        // is behind.
        return Vector3.Angle(killerDir, fps ? Camera.main.transform.forward : cacheTrans.forward) < 90f;
    }

    //计算目标尸体旋转角度
    private Quaternion GetQuateration(bool fps)
    {
        if (fps)
        {
            // 第一人称
            Vector3 euler = Camera.main.transform.eulerAngles;
            // Only the camera's yaw is kept, so the effect stands upright whatever the camera's
            // pitch or roll.
            euler.x = euler.z = 0.0f;

            return Quaternion.Euler(euler);
        }
        else
        {
            return cacheTrans.rotation;
        }
    }

    private IEnumerator FPDeadTask(Vector3 killerDir)
    {
        // Local copy of the new generation; every loop and wait below compares it with the field,
        // so a later Play or Stop cancels this run.
        int deadIndex = ++this.deadIndex;
        Transform camera = Camera.main.transform;
        if (camera == null)
        {
            yield break;
        }
        // Read once here; it sets how high above the killer the camera sits during the follow
        // phase.
        float offset = OffsetY;
        // Looks along the killer direction and downward at a 2:3 slope, e.g. killerDir (1,0,0)
        // gives (3,-2,0).
        Vector3 direction = Vector3.down * 2 + killerDir * 3;
        Quaternion rotation = Quaternion.LookRotation(direction);
        camera.rotation = rotation;

        Vector3 dir = camera.forward;
        Vector3 posOffset = -dir;

        Vector3 start = cacheTrans.position;
        // Over 0.25 seconds the object moves 4 units against the camera's view, which, with the
        // view tilted down, carries it back and up from the body.
        Vector3 end = start + posOffset * 4;
        float startTime = Time.time;
        float endTime = startTime + 0.25f;

        while (deadIndex == this.deadIndex && Time.time < endTime)
        {
            yield return 0;

            camera.rotation = rotation;
            cacheTrans.position = Vector3.Lerp(start, end, ((Time.time - startTime) / 0.25f));
        }
        if (deadIndex != this.deadIndex)
        {
            yield break;
        }
        // After the pull-back the view holds for one second, and the run goes on only if no newer
        // run has begun.
        yield return new WaitForSeconds(1f);
        if (deadIndex != this.deadIndex)
        {
            yield break;
        }

        Warrior killerX = ClientManager.GetPlayer(attackId);
        if (killerX != null && killerX.alive)
        {
            Transform killerTrans = killerX.transform;
            // The fly-over needs a living killer within 100 units; otherwise the coroutine ends
            // with the camera left at its pulled-back view.
            if (Vector3.Distance(cacheTrans.position, killerTrans.position) < 100)
            {
                killerDir = killerTrans.forward;
                // end lies offset units above and 3 units in front of the killer, and
                // LookRotation(direction) faces back at them; the extra 10 degrees of pitch tilts
                // the view further down.
                direction = -Vector3.up * offset - killerDir * 3;
                end = killerTrans.position - direction;

                Quaternion rot1 = camera.rotation;
                Quaternion rot2 = Quaternion.LookRotation(direction) * Quaternion.Euler(10, 0, 0);

                float distance = Vector3.Distance(end, cacheTrans.position);
                // Flies at 50 units per second, e.g. 40 units take 0.8 seconds; a zero distance
                // gives zero duration, so the loop is skipped and its division never runs.
                float duration = distance / 50;

                startTime = Time.time;
                endTime = startTime + duration;
                while (deadIndex == this.deadIndex && Time.time < endTime)
                {
                    yield return 0;

                    float scale = (Time.time - startTime) / duration;
                    cacheTrans.position = Vector3.Lerp(start, end, scale);
                    camera.rotation = Quaternion.Lerp(rot1, rot2, scale);
                }
                if (TargetPanel.Instance != null)
                {
                    TargetPanel.Instance.Show(attackId);
                }

                startTime = Time.time;
                endTime = startTime + 1f;

                // For one second the object re-frames the killer every frame, holding the same
                // front-and-above view as they move and turn.
                while (deadIndex == this.deadIndex && Time.time < endTime)
                {
                    yield return 0;

                    killerDir = killerTrans.forward;
                    direction = -Vector3.up * offset - killerDir * 3;

                    cacheTrans.position = killerTrans.position - direction;
                    camera.rotation = Quaternion.LookRotation(direction) * Quaternion.Euler(10, 0, 0);
                }
                yield return new WaitForSeconds(1f);
                if (TargetPanel.Instance != null)
                {
                    TargetPanel.Instance.Hide();
                }
            }
        }
    }

    /// <summary>
    /// Height offset above the killer for the follow camera; it is 0.6 when EyeStand equals
    /// EyeHeight.
    /// </summary>
    private float OffsetY { get { return (0.6f + warrior.EyeStand - warrior.EyeHeight); } }
}
