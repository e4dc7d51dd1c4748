/*
 * Drives the legacy Animation component from Player events, cross-fading to Run or Idle when
 * running changes, to Prone_Idle on death and back to Idle on revive.
 */
using UnityEngine;

/// <summary>
/// 玩家动画类
/// </summary>
public class PlayerAnimator : MonoBehaviour
{
    private void Awake()
    {
        AnimationState anim = base.animation["Fire_Still"];
        // Layer 2 lets Fire_Still play above the base-layer Run and Idle, and the mixing
        // transforms below limit it to the listed bones and their children, so the rest of the
        // body keeps its base animation.
        anim.layer = 2;

        Transform rootTransform = base.transform;
        anim.AddMixingTransform(rootTransform.Find("Armature/Bone_005/Bone"), true);
        anim.AddMixingTransform(rootTransform.Find("Armature/Bone_005/Bone_002_L_024"), true);
        anim.AddMixingTransform(rootTransform.Find("Armature/Bone_005/Bone_002_R_024"), true);
        anim.AddMixingTransform(rootTransform.Find("Armature/Bone_005/Bone_002_L_023"), true);
        anim.AddMixingTransform(rootTransform.Find("Armature/Bone_005/Bone_002_R_023"), true);

        AnimationState deadidleAnim = base.animation["Prone_Idle"];
        // ClampForever holds the last frame so the body stays down until OnRelive cross-fades
        // away.
        deadidleAnim.wrapMode = WrapMode.ClampForever;

        AnimationState runAnim = base.animation["Run"];
        runAnim.wrapMode = WrapMode.Loop;

        AnimationState idleAnim = base.animation["Idle"];
        idleAnim.wrapMode = WrapMode.Loop;

        Player player = GetComponent<Player>();
        player.RunningStateChangeEvent += OnRunningStageChanged;
        player.DeadEvent += OnKilled;
        player.ReliveEvent += OnRelive;
    }

    private void OnRunningStageChanged(bool isRunning)
    {
        base.animation.CrossFade(isRunning ? "Run" : "Idle");
    }

    public void OnKilled(int attacker)
    {
        base.animation.CrossFade("Prone_Idle");
    }

    public void OnRelive()
    {
        base.animation.CrossFade("Idle");
    }
}
