/*
 * Base for weapons held by a Warrior, with Attack left to subclasses. SetPlayer binds the weapon
 * to a warrior and picks which AnimationAct drives it. It then runs the OnPlayerAttached hook and
 * Reset, and sends the warrior a WeaponSwitched message. Start records the camera field of view
 * and local position as the resting pose. Setting Aiming starts AimingTask, which eases both
 * toward the aim pose or back each frame.
 */
using System.Collections;
using UnityEngine;

public abstract class Weapon : MonoBehaviour
{
    public float aimFov;

    public float aimLerpScala;

    public Vector3 aimPosition;

    private bool aimProcessing;

    private bool aiming;

    private float defaultFov;

    private Vector3 defaultPosition;

    public bool enableAim;

    public float fireInterval;

    protected Warrior warrior;

    protected AnimationAct weaponAnimator;

    public string weaponName;

    public int id;

    public abstract void Attack();

    public bool Aiming
    {
        get { return aiming; }
        set
        {
            if (!enableAim)
                return;
            // Reads warrior, so SetPlayer must run before Aiming is set; only the user's own
            // weapon changes aim.
            if (aiming == value || !warrior.isUser)
                return;
            aiming = value;
            // A running AimingTask reads Aiming every frame, so it simply retargets and no second
            // task starts.
            if (aimProcessing)
                return;
            StartCoroutine(AimingTask());
        }
    }

    public AnimationAct WeaponAnimator
    {
        get { return weaponAnimator; }
    }

    public void Start()
    {
        defaultFov = Camera.main.fieldOfView;
        defaultPosition = transform.localPosition;
    }

    public void SetPlayer(Warrior attachedWarrior)
    {
        if (warrior == attachedWarrior)
            return;
        warrior = attachedWarrior;
        // The user's weapon is animated by its own AnimationAct, any other warrior's by the one on
        // the warrior.
        weaponAnimator = !warrior.isUser ? warrior.GetComponent<AnimationAct>() : GetComponent<AnimationAct>();
        weaponAnimator.SetPlayer(warrior);
        OnPlayerAttached(warrior);
        Reset();
        warrior.SendMessage("WeaponSwitched", this, SendMessageOptions.DontRequireReceiver);
    }

    public void OnEnable()
    {
        // Coroutines die when the object is deactivated, so any unfinished AimingTask is gone.
        aimProcessing = false;
        Reset();
    }

    protected IEnumerator AimingTask()
    {
        aimProcessing = true;
        while (enabled)
        {
            Vector3 targetPosition;
            float targetFov;
            if (Aiming)
            {
                targetPosition = aimPosition;
                targetFov = aimFov;
            }
            else
            {
                targetPosition = defaultPosition;
                targetFov = defaultFov;
            }
            // Each frame closes a fraction of the gap: at deltaTime 0.02 and aimLerpScala 10, step
            // is 0.2, so 20% of the remaining distance.
            float step = Time.deltaTime * aimLerpScala;
            transform.localPosition = Vector3.Lerp(transform.localPosition, targetPosition, step);
            float fov = Mathf.Lerp(Camera.main.fieldOfView, targetFov, step);
            Camera.main.fieldOfView = fov;
            // Ends once the field of view is within 1 of its target; the position may still be
            // slightly off.
            if (Mathf.Abs(fov - targetFov) < 1f)
            {
                aimProcessing = false;
                yield break;
            }
            yield return 0;
        }
        aimProcessing = false;
    }

    protected virtual void Reset()
    {
        if (weaponAnimator != null)
            weaponAnimator.TakeIn(-1f);
    }

    protected virtual void OnPlayerAttached(Warrior attachedPlayer)
    {
    }
}
