/*
 * Turns gamepad input into actions for the Warrior on the same GameObject, once per frame. Awake
 * registers the static instance and disables the component if the pad fails to initialise, so
 * Update then never runs. Update does nothing while a touch is active. For a living warrior it
 * sends stick axes to the touch mover and rotator, fires UI facade events for the face buttons,
 * drives the weapon with R1 and L1, and in game mode 2 starts or stops bomb operations on the
 * right d-pad. Left, up and down on the d-pad are read even when the warrior is not alive.
 */
using UnityEngine;

public class GamePadInput : MonoBehaviour
{
    public static GamePadInput Instance { get; private set; }

    private Warrior warrior;
    /// <summary>
    /// Read from the warrior on every access, so it follows weapon changes.
    /// </summary>
    private AWeapon weapon => warrior.weapon;

    public void Awake()
    {
        Instance = this;

        warrior = GetComponent<Warrior>();

        // A disabled component gets no Update calls, so the pad is never polled after a failed
        // Init.
        if (!GamePad.Init())
        {
            enabled = false;
            return;
        }
    }

    public void OnDestroy()
    {
        Instance = null;
    }

    public void Reboot()
    {

    }

    // Update is called once per frame
    protected void Update()
    {
        // Touch takes priority, so no pad input is read this frame, including the d-pad.
        if (TouchMover.Instance != null && TouchMover.Instance.IsTouching)
            return;

        if (warrior.alive)
        {
            GamepadState state = GamePad.GetState();

            //###左摇杆移动###
            if (TouchMover.Instance != null)
                TouchMover.Instance.Move(state.LeftAxis);

            //###右摇杆旋转###
            if (TouchRotator.Instance != null)
                TouchRotator.Instance.Rotate(state.RightAxis);

            //###A键跳跃###
            if (GamePad.GetButtonDown(GamePad.Button.A))
                GameUIFacade.onJump.Invoke();

            //###B键收枪###
            if (GamePad.GetButtonDown(GamePad.Button.B))
                GameUIFacade.onPoseChange.Invoke(true);

            // X fires onBulletFill.
            if (GamePad.GetButtonDown(GamePad.Button.X))
                GameUIFacade.onBulletFill.Invoke();

            //###Y键换子弹###
            if (GamePad.GetButtonDown(GamePad.Button.Y))
                GameUIFacade.onBulletChange.Invoke();

            // L1, below, toggles aiming by passing the inverse of PrepareEnabled, but only while
            // the weapon is idle.
            if (weapon != null)
            {
                //###R1开火###
                if (GamePad.GetButtonUp(GamePad.Button.R1))
                {
                    // On R1 release, only weapons with shootType 2 are recovered.
                    if (weapon.shootType == 2)
                        weapon.Recover();
                }
                else
                {
                    // Checked every frame, so holding R1 attacks again each time the weapon
                    // returns to idle.
                    if (state.R1 && weapon.IsIdle())
                        weapon.Attack();
                }
                //###L1瞄准###
                if (GamePad.GetButtonDown(GamePad.Button.L1) && weapon.IsIdle())
                    weapon.Prepare(!weapon.PrepareEnabled);
            }

            //###右方向键装弹/拆弹###
            if (client.DataPool.GameMode == 2)
            {
                if (BombPanel.Instance != null)
                {
                    // On press, side 2 starts planting if mineReady and side 1 starts defusing if
                    // demineReady. The return skips the d-pad handling below for this frame.
                    if (GamePad.GetButtonDown(GamePad.Button.Right))
                    {
                        if (warrior.side == 2 && BombPanel.Instance.mineReady)  //###特工装弹###
                        {
                            GameUIFacade.onMined.Invoke(true);
                            return;
                        }
                        else if (warrior.side == 1 && BombPanel.Instance.demineReady) //###拆弹专家拆弹###
                        {
                            GameUIFacade.onDemining.Invoke(true);
                            return;
                        }
                    }
                    // On release, false stops the operation, gated on Status.BombOperating rather
                    // than readiness.
                    if (GamePad.GetButtonUp(GamePad.Button.Right))
                    {
                        if (warrior.side == 2 && Status.BombOperating)  //###特工装弹###
                        {
                            GameUIFacade.onMined.Invoke(false);
                            return;
                        }
                        else if (warrior.side == 1 && Status.BombOperating) //###拆弹专家拆弹###
                        {
                            GameUIFacade.onDemining.Invoke(false);
                            return;
                        }
                    }
                }
            }
        }

        //###左方向键捡枪###
        if (GamePad.GetButtonDown(GamePad.Button.Left))
        {
            // A successful pick-up ends the frame, so weapon switching is skipped. Up passes false
            // and down passes true to FindWeapon for the warrior's roleid.
            if (Operations.Instance != null && Operations.Instance.PickGun())
                return;
        }
        //###上切枪###
        if (GamePad.GetButtonDown(GamePad.Button.Up))
            GameUIFacade.SelectWeapon.Invoke(client.DataPool.FindWeapon(warrior.roleid, false));
        //###下切枪###
        else if (GamePad.GetButtonDown(GamePad.Button.Down))
            GameUIFacade.SelectWeapon.Invoke(client.DataPool.FindWeapon(warrior.roleid, true));
    }
}
