/*
 * Third-person presentation for a Player: running-state events from Player switch between walk and
 * idle animations, a kill deactivates the whole object and revival reactivates it in idle. Attack
 * stores the shot's origin and direction as the ray returned by AimRay, then fires the current
 * weapon if one is equipped.
 */
using UnityEngine;

public class TPSPlayerBehaviour : PlayerBehaviour
{
    private AnimationAct animationAct;
    private Ray curAimeRay;
    private Player player;

    public override Ray AimRay
    {
        get
        {
            return curAimeRay;
        }
    }

    public void Awake()
    {
        player = GetComponent<Player>();
        animationAct = GetComponent<AnimationAct>();
    }

    public void Start()
    {
        // Default ray from the origin along world forward until the first Attack.
        curAimeRay = new Ray(Vector3.zero, Vector3.forward);
        // Subscribed in Start because player is only fetched in Awake.
        player.RunningStateChangeEvent += OnRunningStatusChanged;
    }

    private void OnRunningStatusChanged(bool isRunning)
    {
        if (isRunning)
            animationAct.EnterWalk();
        else
            animationAct.EnterIdle();
    }

    public override void OnKilled(int attacker)
    {
        gameObject.SetActive(false);
    }

    public override void OnReLive()
    {
        gameObject.SetActive(true);
        animationAct.EnterIdle();
    }

    public void Attack(Vector3 from, Vector3 dir)
    {
        // Set before the weapon fires, so AimRay already returns this shot's ray during
        // weapon.Attack.
        curAimeRay = new Ray(from, dir);
        Weapon weapon = player.WeaponManager.CurrentWeapon;
        if(weapon != null)
            weapon.Attack();
    }

    public override void OnEnable()
    {
        base.OnEnable();
        animationAct.EnterIdle();
    }
}
