/*
 * Static entry point for the battle UI. It keeps a single GameUI object, built on demand from the
 * "GameUI" resource, and a set of static Action hooks that other code assigns and invokes for
 * player input such as weapons, pose, mines, grenades, sight and skills. The window helpers load
 * named windows through WindowMgr. ShowDeath also looks up the death window and starts its
 * countdown. OnDestroy clears the static reference so that a later CreateUI builds a fresh object.
 */
using UnityEngine;
using System;
using System.IO;
using client;

public class GameUIFacade : MonoBehaviour
{
    private static GameObject GameUI;
    public static Action<int> onPickEquip;
    public static Action<int> onActor; //选择操作角色
    public static Action<int, int, int> onEquipChange; //更换设备
    public static Action<int, int> onSwitchWeapon;
    public static Action<int> SelectWeapon; //选择武器
    public static Action<int> onPickWeapon;
    public static Action<bool> onPoseChange; //切换左右蹲
    public static Action onPoseClick;
    public static Action<bool> onMined; //布雷
    public static Action<bool> onDemining; //拆雷
    public static Action onThrowGrenade; //投掷手雷
    public static Action onBulletChange; //更换子弹
    public static Action onBulletFill; //生成子弹
    public static Action<bool> OnGrenadePress;
    public static Action<bool> OnFlashPress;
    public static Action OnPreWeapon;
    public static Action onJump; //点击跳跃
    public static Action onSight; //使用望远镜
    public static Action onCloseSight; //关闭望远镜
    public static Action<int> onViewPlayer; //查看玩家ID
    public static Action onRecover; //恢復血量
    public static Action onEnter;
    public static Action onQuit;
    public static Action<int> onSkill;


    public static void CreateUI()
    {
        // The null check makes repeated calls reuse the existing object instead of spawning
        // another one.
        if (GameUI == null)
            GameUI = Spawner.Create(AssetLoader.getResource<GameObject>("GameUI"), false, true);
    }

    public static void DestroyUI()
    {
        // The static field is not cleared here; only OnDestroy of a GameUIFacade instance resets
        // it to null.
        if (GameUI != null) NGUITools.DestroyImmediate(GameUI);
    }

    void OnDestroy()
    {
        GameUI = null;
    }

    public static void ShowEquip()
    {
        WindowMgr.LoadWindow("EquipWindow");
    }

    public static void ShowOperation() {
        WindowMgr.LoadWindowForce("OperationWindow");
    }

    public static void ShowDeath(int waittime)
    {
        WindowMgr.LoadWindow("DeathWindow");
        BattleDeath death = (BattleDeath)WindowMgr.GetWindow("DeathWindow");
        // The countdown starts only when the window is found after loading, and the explicit cast
        // throws if the window found is not a BattleDeath.
        if (death != null)
            death.CountDownDead(waittime);
    }

    public static void ShowZombieSelect()
    {
        WindowMgr.LoadWindow("ZombieSelect");
    }
}
