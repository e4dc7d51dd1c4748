/*
 * Turns touch and gamepad input into player movement, camera rotation and a fire trigger.
 * TouchMover takes the drag offset from where a touch began in its screen rect, or a stick vector,
 * and turns it into a ground-aligned Speed on the Warrior. TouchRotator covers the right half of
 * the screen and turns per-frame touch deltas or stick input into pitch and yaw, clamped by
 * RotatorLimit. It also pulls the view toward DetectAssistor's hit point and runs a per-frame
 * coroutine that decides whether the touch fires the weapon. TriggerWindow shows and places a drag
 * or fire sprite under a UI trigger object.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Init must run before Draw or Reset, since both use the transforms and sprites it finds by a
/// fixed scene path.
/// </summary>
class TriggerWindow
{
    Transform trigger, panel;
    UISprite drag, fire;
    float scales;

    public void Init()
    {
        trigger = GameObject.Find("/GameUI(Clone)/Camera/Trigger").transform;
        panel = trigger.FindChild("Panel");
        drag = panel.FindChild("Drag").gameObject.GetComponent<UISprite>();
        fire = panel.FindChild("Fire").gameObject.GetComponent<UISprite>();
        // Every position set below is multiplied by this pixel-size adjustment of the trigger's UI
        // root.
        scales = UIRoot.GetPixelSizeAdjustment(
            trigger.gameObject);
    }

    /// <summary>
    /// Shows exactly one sprite, fire when shooted and drag otherwise; an alpha at or below zero
    /// hides both through Reset.
    /// </summary>
    public void Draw(float alpha, float x, float y, bool shooted)
    {
        if (alpha <= 0f)
        {
            this.Reset();
            return;
        }

        NGUITools.SetActive(drag.gameObject, !shooted);
        NGUITools.SetActive(fire.gameObject, shooted);

        if (shooted)
            fire.alpha = alpha;
        else
            drag.alpha = alpha;

        trigger.localPosition = new Vector3
        {
            x = scales * x,
            y = scales * y,
            z = 2
        };
    }

    public void Reset()
    {
        NGUITools.SetActive(drag.gameObject, false);
        NGUITools.SetActive(this.fire.gameObject, false);
        // Parks the trigger at (360, -180) times the scale, with z kept at 2 as in Draw.
        trigger.localPosition = new Vector3
        {
            x = scales * 360,
            y = scales * -180,
            z = 2
        };
    }
}

public class TouchMover : TouchRecorder
{
    public RectType alignRectType;
    public Transform directionProvider;

    Warrior warrior;

    /// <summary>
    /// Points at the most recently started mover and is cleared in OnDestroy.
    /// </summary>
    public static TouchMover Instance;

    Vector3 forward, right;

    #region unity

    public void Start()
    {
        Instance = this;
        LeftVirtualTouch.Init();
        warrior = GetComponent<Warrior>();
        warrior.Speed = Vector3.zero;
        Rect region = ScreenAligner.GetScreeenRect(alignRectType);
        // Registers the rect computed from alignRectType so touches in it reach this object;
        // OnDestroy unregisters by recomputing the rect from the same field.
        TouchManager.Instance.RegisterIntestRect(region, gameObject);
    }

    public void OnDestroy()
    {
        Instance = null;
        // Guarded because TouchManager.Instance can be null by the time this object is destroyed.
        if (TouchManager.Instance != null)
            TouchManager.Instance.UnRegisterIntestRect(
                ScreenAligner.GetScreeenRect(alignRectType));
    }

    public void OnDisable()
    {
        if (warrior)
            warrior.Speed = Vector3.zero; // prevent auto-move when the player is disabled.
        if (RockerPanel.Instance != null)
            RockerPanel.Instance.Drop();
    }

    #endregion

    #region callback

    protected override void _OnTouchBegin(TouchInfo touchInfo)
    {
        base._OnTouchBegin(touchInfo);
        LeftVirtualTouch.Press(true, currentTouchPos);
    }

    protected override void _OnTouchEnd(TouchInfo touchInfo)
    {
        // Releasing the touch stops the warrior at once and skips SetVelocity's checks.
        warrior.Speed = Vector3.zero;
        RockerPanel.Instance.Drop();
        LeftVirtualTouch.Press(false, currentTouchPos);
    }

    protected override void _OnTouchMove(TouchInfo touchInfo)
    {
        // The offset is measured from where the touch began, not from the last frame, so a finger
        // held still away from the start keeps moving; for example, 40 right gives (40, 0), a walk
        // for touch.
        Vector2 deltaMove = currentTouchPos - firstTouchPos;
        RockerPanel.Instance.Drag(deltaMove.x, deltaMove.y);
        SetVelocity(deltaMove);
    }

    #endregion

    /// <summary>
    /// Stick path: vectors longer than 1 are normalized, then scaled by 64 to match SetVelocity's
    /// analog full scale; for example (0.5, 0) becomes (32, 0), which gives half speed, and a
    /// disabled mover passes zero, which stops the warrior.
    /// </summary>
    public void Move(Vector2 dir)
    {
        if (!enabled)
            dir = Vector2.zero;
        else
        {
            if (dir.magnitude > 1)
                dir.Normalize();

            dir *= 64;
        }

        SetVelocity(dir, true);
    }

    void SetVelocity(Vector2 deltaMove, bool analog = false)
    {
        // Movement is refused outright when HasMove is off, in RangeMode, or while BombOperating
        // is set.
        if (!Status.HasMove
            || Status.mode == "RangeMode"
            || Status.BombOperating)
        {
            warrior.Speed = Vector3.zero;
            return;
        }

        float originalMagnitude = deltaMove.magnitude;

        // Offsets shorter than 16 form a dead zone, which for the stick is a deflection of 0.25.
        if (!warrior.alive
            || deltaMove.magnitude < 16)
        {
            warrior.Speed = Vector3.zero;
            return;
        }

        // 单位化
        deltaMove = deltaMove.normalized;
        // Touch always uses the full speed of the chosen gait, while analog scales it by length/64
        // clamped to 0..1.
        float magnitude = !analog ? 1 : Mathf.Clamp(originalMagnitude / 64, 0, 1);

        // Gait priority is crouch walk, then walk while the weapon is Prepared, then walk for
        // touch drags up to 48, otherwise run; analog input skips the 48 rule, so a stick at half
        // deflection runs at half VelocityRun.
        if (warrior.crouching)
            deltaMove *= warrior.VelocityCrouchWalk * magnitude;
        else if (warrior.weapon != null && warrior.weapon.Prepared)
            deltaMove *= warrior.VelocityWalk * magnitude;
        else if (!analog && originalMagnitude <= 48)
            deltaMove *= warrior.VelocityWalk * magnitude;
        else
            deltaMove *= warrior.VelocityRun * magnitude;

        forward = directionProvider.forward;
        forward.y = 0;
        right = directionProvider.right;
        right.y = 0;

        // Rebuilds the axes on the last ground normal: forward is the flattened right crossed with
        // the normal, and right is the normal crossed with forward. On flat ground with an up
        // normal these reduce to the flattened camera forward and right.
        forward = Vector3.Cross(right, warrior.lastGroundNormal);
        // Upward parts are dropped so the slope axes never lift the warrior, while downhill parts
        // remain.
        if (forward.y > 0)
            forward.y = 0;
        forward.Normalize();
        right = Vector3.Cross(warrior.lastGroundNormal, forward);
        if (right.y > 0)
            right.y = 0;
        right.Normalize();

        // Touch y drives forward and touch x drives right, so dragging up moves away from the
        // camera.
        Vector3 speed = forward * deltaMove.y + right * deltaMove.x;

        // A final clamp keeps the combined speed from pointing upward.
        if (speed.y > 0)
            speed.y = 0;

        warrior.Speed = speed;
    }
}

public class TouchRotator : TouchRecorder
{
    Vector3 curentRotation;
    Warrior warrior;
    public float sensitivity;
    public AnimationCurve sensitivityCurve;
    public Transform transObject;

    /// <summary>
    /// MaxValue marks that no touch is in progress; touch begin sets it to Time.time for
    /// CalcSensitivity.
    /// </summary>
    float firstTouchTime = float.MaxValue;

    bool shooting = false;

    /// <summary>
    /// These flags are TriggerTask's state: pressing while a finger is down, fading after a release
    /// until the next press, and shooting when the press began inside the trigger region.
    /// </summary>
    bool pressing = false;
    bool fading = false;

    Transform cameraTrans;

    internal AWeapon weapon
    {
        get
        {
            return warrior.weapon;
        }
    }

    public static TouchRotator Instance;

    #region unity

    public void Awake()
    {
        Instance = this;
        // An eventMask of 0 stops this camera from sending Unity mouse events.
        GetComponent<Camera>().eventMask = 0;
        VirtualPanel.Init();
    }

    public void Start()
    {
        warrior = NGUITools.FindInParents<Warrior>(gameObject);
        TouchManager.Instance.RegisterIntestRect(ScreenAligner.GetScreeenRect(RectType.rightHalf), gameObject);
        ResetRotation();
    }

    public void OnDestroy()
    {
        Instance = null;
        if (TouchManager.Instance != null)
            TouchManager.Instance.UnRegisterIntestRect(
                ScreenAligner.GetScreeenRect(RectType.rightHalf));
    }

    public void ResetRotation()
    {
        // Seeds curentRotation from the transform, because Set applies deltas to it and would
        // otherwise jump the view.
        curentRotation = transObject.transform.localRotation.eulerAngles;
    }

    public void OnEnable()
    {
        ResetRotation();
    }

    public void OnDisable()
    {
        shooting = fading = pressing = false;
        cameraTrans = null;
        // Stopping coroutines ends TriggerTask, and clearing the flags lets the next touch start a
        // new one.
        StopAllCoroutines();
    }

    public void FixedUpdate()
    {
        // In dark mode the aim assist and the target panel are skipped entirely.
        if (client.DataPool.IsDarkMode)
            return;
        Warrior assistTarget = null;
        // Detection runs while touching or stick-rotating with AutoAiming on, or during the focus
        // window; each detection refreshes focusTime to 1 second.
        if ((isDetecting && client.DataPool.AutoAiming) || focusTime > 0)
        {
            assistTarget = DetectAssistor.Detecting();
            if (DetectAssistor.Detected)
                focusTime = 1f;
            if (assistTarget != null
                && !assistTarget.Invisible
                && !UserManager.isOwner(assistTarget.roleid))
            {
                TargetPanel.Instance.Show(assistTarget.roleid);
                if (AGreenGuider.GuideAimPursue)
                    AGreenGuider.TaskComplete();
            }
            else if ((TargetPanel.Instance != null))
            {
                TargetPanel.Instance.Hide();
            }
        }
        // Without an assist target, AimAt falls back to a raycast along the screen-centre ray.
        if (assistTarget == null)
            AimAt();
        // focusTime drops to zero once DetectAssistor no longer allows assist.
        if (focusTime > 0 && !DetectAssistor.Allowable)
            focusTime = 0;
    }

    void AimAt()
    {
        if (enabled
            && warrior != null
            && warrior.alive
            && Camera.main != null)
        {
            RaycastHit hit;
            Ray ray = Consts.ScreenCenterRay;
            // The panel is shown only for a living warrior, not owned per isOwner, at the root of
            // a collider hit on layer 16 within 100 units; any other outcome hides it.
            if (Physics.Raycast(ray, out hit, 100.0f, 0x110001))
            {
                if (hit.collider.gameObject.layer == 16)
                {
                    GameObject rem = NGUITools.GetRoot(hit.collider.gameObject);
                    Warrior targetWarrior = rem.GetComponent<Warrior>();
                    if (targetWarrior != null && targetWarrior.alive)
                    {
                        if (!UserManager.isOwner(targetWarrior.roleid))
                        {
                            TargetPanel.Instance.Show(targetWarrior.roleid);
                            return;
                        }
                    }
                }
            }
        }
        if (TargetPanel.Instance != null)
            TargetPanel.Instance.Hide();

    }
    float focusTime = 0;

    bool isRotating = false;
    protected bool isDetecting
    {
        get
        {
            return isTouching || isRotating;
        }
    }

    public void Update()
    {
        if (DetectAssistor.Aimed) return;
        // Counts down by frame time, so after contact is lost the view keeps being pulled for
        // about a second.
        if (focusTime > 0) focusTime -= Time.deltaTime;
        if ((isDetecting && DetectAssistor.Detected) || focusTime > 0)
        {
            if (cameraTrans == null)
                cameraTrans = Camera.main.transform;
            Vector3 desire = DetectAssistor.HitPoint - cameraTrans.position;
            Quaternion destRot = Quaternion.LookRotation(desire);
            float angle = Quaternion.Angle(transObject.localRotation, destRot);
            // Stops within 0.01 degrees, which also avoids dividing by a near-zero angle below.
            if (angle < 0.01f)
                return;
            float focusSpeed = DetectAssistor.FocusSpeed(desire.magnitude);
            // A Lerp fraction of focusSpeed*dt/angle turns the view by roughly focusSpeed*dt
            // degrees per frame; for example, speed 90, dt 0.02 and angle 30 give t = 0.06, about
            // 1.8 degrees.
            transObject.localRotation = Quaternion.Lerp(
                transObject.localRotation, destRot,
                focusSpeed * Time.deltaTime / angle);
            // Synced so the next manual rotation continues from the assisted orientation.
            curentRotation = transObject.localRotation.eulerAngles;
        }
    }
    #endregion

    /// <summary>
    /// Stick input has its length capped at 1 and is then scaled by the length to the fourth power,
    /// so speed grows with the fifth power of deflection; half deflection gives 1/32 of full speed.
    /// Any nonzero input marks isRotating, which feeds isDetecting.
    /// </summary>
    public void Rotate(Vector2 dir)
    {
        float sqrMag = dir.sqrMagnitude;
        if (sqrMag > 1)
        {
            sqrMag = 1;
            dir.Normalize();
        }
        isRotating = sqrMag > 0;
        dir *= sqrMag * sqrMag * GlobalConfigs.RotateGamePad
            * Time.deltaTime;

        Set(dir.y, dir.x);
    }

    #region callback
    protected override void _OnTouchBegin(TouchInfo touchInfo)
    {
        base._OnTouchBegin(touchInfo);
        firstTouchTime = Time.time;
        // Starts TriggerTask only when all three flags are clear, which is the first touch after
        // enabling; the task then runs every frame until disabled.
        if (!fading && !shooting && !pressing)
            StartCoroutine(TriggerTask());
        VirtualPanel.Press(true, currentTouchPos);
    }

    protected override void _OnTouchEnd(TouchInfo touchInfo)
    {
        base._OnTouchEnd(touchInfo);
        firstTouchTime = float.MaxValue;
        VirtualPanel.Press(false, currentTouchPos);
    }

    protected override void _OnTouchMove(TouchInfo touchInfo)
    {
        // Speed per axis is |delta| / (deltaTime * Util.Dpi); CalcSensitivity maps it, the axis
        // speed setting and firstTouchTime to a factor that multiplies delta / Util.Dpi.
        Vector2 deltaMove = touchInfo.deltaMove;
        float stdTime = Time.deltaTime * Util.Dpi;
        float angleSpeedX = Mathf.Abs(deltaMove.x / stdTime);
        float angleSpeedY = Mathf.Abs(deltaMove.y / stdTime);
        float rotationX = Assistor.CalcSensitivity(
            angleSpeedX, GlobalConfigs.RotateSpeedX,
            firstTouchTime)
            * touchInfo.deltaMove.x / Util.Dpi;
        float rotationY = Assistor.CalcSensitivity(
            angleSpeedY, GlobalConfigs.RotateSpeedY,
            firstTouchTime)
            * touchInfo.deltaMove.y / Util.Dpi;

        // Vertical finger motion is pitch and horizontal motion is yaw.
        Set(rotationY, rotationX);
    }
    #endregion

    void Set(float pitch, float yaw)
    {
        // Zoom divides both deltas, so with Zoom 4 a 2-degree swipe turns 0.5 degrees.
        if (warrior.weapon != null)
        {
            pitch /= warrior.weapon.Zoom;
            yaw /= warrior.weapon.Zoom;
        }

        // Euler angles read back from a quaternion lie in 0..360, so they are normalized before
        // being clamped against RotatorLimit's negative lower bounds.
        curentRotation.x = Util.NormlizeAnge(curentRotation.x);
        curentRotation.y = Util.NormlizeAnge(curentRotation.y);
        // Pitch is subtracted, so an upward swipe lowers the x angle and tilts the view up.
        curentRotation.x = RotatorLimit.ClampPitch(
            curentRotation.x - pitch);
        curentRotation.y = RotatorLimit.ClampYaw(
            curentRotation.y + yaw);
        curentRotation.z = 0;

        transObject.localRotation = Quaternion.Euler(curentRotation);
    }

    #region shootTrigger;
    /// <summary>
    /// Alpha eases toward 1 at rate 6 per second and drops to 0.7 on each release, so a quick
    /// re-press is tested against a smaller region; with width 200 and alpha 0.7, a touch counts
    /// within 70 of the centre horizontally.
    /// </summary>
    IEnumerator TriggerTask()
    {
        float alpha = 1;
        pressing = true;
        fading = shooting = false;
        bool firstCheck = false;
        Rect region;
        Vector2 pos;
        float alphaX, alphaY;
        while (enabled)
        {
            alpha = Mathf.Lerp(alpha, 1, Time.deltaTime * 6f);
            if (!isTouching)
            {
                // Runs once per release; firstCheck is still true from the press frames, so any
                // checked press qualifies for the weapon actions below.
                if (pressing)
                {
                    pressing = false;
                    fading = true;
                    alpha = 0.7f;
                    //方便按键模式改变，这里再次取下trigger region
                    if (!GameOptions.IsMovable)
                        TriggerPanel.Region = LLayout.TriggerRect;
                    if (weapon != null && Status.HasFire)
                    {
                        if (shooting || firstCheck)
                            if (weapon.HasPrepare
                                && weapon.Praparing)
                                weapon.Attack();
                        if (shooting || firstCheck)
                            if (weapon.shootType == 2)
                                weapon.Recover();
                    }
                }
                else
                    shooting = false;
                // Cleared so the next press tests the region again.
                firstCheck = false;
            }
            else
            {
                if (!firstCheck)
                {
                    region = TriggerPanel.Region;
                    pos = region.center;
                    shooting = Mathf.Abs(pos.x - currentTouchPos.x) < (region.width)
                    * alpha / 2f
                    && Mathf.Abs(pos.y - currentTouchPos.y) < (region.height)
                    * alpha / 2f;
                    firstCheck = true;
                }

                // While a shooting press is held, weapons with a prepare phase begin preparing
                // only on the first frame after a release and when idle and not already preparing;
                // other weapons Attack whenever idle, so holding keeps firing.
                if (shooting && weapon != null && Status.HasFire)
                {
                    if (weapon.HasPrepare)
                    {
                        if (fading && !weapon.Praparing && weapon.IsIdle())
                        {
                            weapon.Prepare(true);
                        }
                    }
                    else
                        if (weapon.IsIdle())
                        weapon.Attack();
                }
                fading = false;
                pressing = true;
                // The region follows the finger for shooting presses, or always in movable mode.
                if (shooting || GameOptions.IsMovable)
                    TriggerPanel.Region.center = currentTouchPos;
            }

            if (GameOptions.IsMovable)
            {
                alphaX = currentTouchPos.x;
                alphaY = currentTouchPos.y;
                TriggerPanel.Instance.Draw(1f,
                    alphaX,
                    alphaY, shooting);
            }
            // Yielding 0 resumes the loop on the next frame.
            yield return 0;
        }
    }
    #endregion

    public void ResetTouchPos()
    {

        // Puts the stored touch point back at the trigger region's centre.
        currentTouchPos = TriggerPanel.Region.center;
    }
}
