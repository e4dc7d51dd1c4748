/*
 * Finds an enemy warrior near the screen center for aim assist. Detecting first tries a direct ray
 * from the screen center; a hit on a live, visible enemy sets Aimed and returns that warrior.
 * Otherwise a sphere cast gathers nearby enemies, and the first with a clear line of sight sets
 * Detected and HitPoint but returns null. The owning warrior lives in a static field set in Awake,
 * so one instance serves the whole game, and the weapon check is cached by weapon id.
 */
using UnityEngine;

public class DetectAssistor : MonoBehaviour
{
    public void Awake()
    {
        // If several instances exist, the last Awake wins, and any OnDestroy clears it for
        // everyone.
        DetectAssistor.warrior = base.GetComponent<Warrior>();
        this.Resets();
    }

    public void OnDestroy()
    {
        DetectAssistor.warrior = null;
        this.Resets();
    }

    public static Warrior Detecting()
    {
        if (!client.DataPool.AutoAiming)
        {
            return null;
        }
        if (DetectAssistor.Allowable && Lod.LodCamera != null)
        {
            Ray screenCenterRay = Consts.ScreenCenterRay;
            Warrior warrior = DetectAssistor.AimTarget(screenCenterRay);
            if (warrior != null)
            {
                return warrior;
            }
            // Moving the origin forward by the radius keeps the sphere from starting around the
            // camera itself; radius 1.5 starts the cast 1.5 units ahead.
            float num = DetectAssistor.DetectScope;
            screenCenterRay.origin = screenCenterRay.GetPoint(num);
            RaycastHit[] array = Physics.SphereCastAll(screenCenterRay, num, 100f, 65536);
            RaycastHit[] array2 = array;
            for (int i = 0; i < array2.Length; i++)
            {
                RaycastHit raycastVar = array2[i];
                GameObject gameObject = NGUITools.GetRoot(raycastVar.collider.gameObject);
                Warrior warrior2 = gameObject.GetComponent<Warrior>();
                if (warrior2 != null && warrior2.alive && !warrior2.Invisible && !Util.IsSimilar(warrior2.side, DetectAssistor.warrior.side))
                {
                    // Re-aims the ray at the candidate's hit point and requires the first collider
                    // hit to be that same one, so targets behind walls are ignored.
                    screenCenterRay.direction = raycastVar.point - screenCenterRay.origin;
                    RaycastHit raycastHit;
                    if (Physics.Raycast(screenCenterRay, out raycastHit, 1.114113E+06f) && raycastHit.collider == raycastVar.collider)
                    {
                        DetectAssistor.SetDetect(false, true, raycastVar.point);
                        return null;
                    }
                }
            }
        }
        // Clears both flags; HitPoint keeps its last value because SetDetect writes it only when
        // detect is true.
        DetectAssistor.SetDetect(false, false, Vector3.zero);
        return null;
    }

    private static Warrior AimTarget(Ray ray)
    {
        RaycastHit raycastHit;
        // -65537 clears only the bit that 65536 sets, so this ray tests every layer except the one
        // the sphere cast uses.
        if (Physics.Raycast(ray, out raycastHit, 100f, -65537))
        {
            if (!Config.IsHitLayer(raycastHit.collider.gameObject.layer))
            {
                return null;
            }
            GameObject gameObject = NGUITools.GetRoot(raycastHit.collider.gameObject);
            Warrior component = gameObject.GetComponent<Warrior>();
            if (component != null && component.alive && !component.Invisible && !Util.IsSimilar(component.side, DetectAssistor.warrior.side))
            {
                DetectAssistor.SetDetect(true, false, raycastHit.point);
                return component;
            }
        }
        return null;
    }

    public static bool Detected { get; private set; }

    public static bool Aimed { get; private set; }

    public static Vector3 HitPoint { get; private set; }

    /// <summary>
    /// A direct hit passes aim true and detect false, so HitPoint is not updated for aimed targets.
    /// </summary>
    private static void SetDetect(bool aim, bool detect, Vector3 point)
    {
        DetectAssistor.Aimed = aim;
        DetectAssistor.Detected = detect;
        if (detect)
        {
            DetectAssistor.HitPoint = point;
        }
    }

    private static bool IsSighted
    {
        get
        {
            // Uses Unity's object-to-bool test, so a destroyed warrior or weapon counts as absent.
            return DetectAssistor.warrior && DetectAssistor.warrior.weapon && DetectAssistor.warrior.weapon.Prepared;
        }
    }

    public static float DetectScope
    {
        get
        {
            return 1.5f + ((!DetectAssistor.IsSighted) ? 0f : 0.5f);
        }
    }

    public static float DetectFocus
    {
        get
        {
            return Consts.DetectFocus + ((!DetectAssistor.IsSighted) ? 0f : 5f);
        }
    }

    /// <summary>
    /// At distance 100 this gives 10 × 5 × 0.2 = 10 unsighted and 15 × 5 × 0.2 = 15 sighted.
    /// </summary>
    public static float FocusSpeed(float dis)
    {
        return DetectAssistor.DetectFocus * (4f + dis / 100f) * 0.2f;
    }

    /// <summary>
    /// Dark mode and a missing or dead warrior reject before the cache is consulted; a new weapon
    /// id recomputes whether its act type has assist aim and it is not a rocket.
    /// </summary>
    public static bool Allowable
    {
        get
        {
            if (client.DataPool.IsDarkMode)
            {
                return false;
            }
            if (DetectAssistor.warrior == null || DetectAssistor.warrior.weapon == null || !DetectAssistor.warrior.alive)
            {
                return false;
            }
            AWeapon weapon = DetectAssistor.warrior.weapon;
            if (weapon.id != DetectAssistor.weaponId)
            {
                DetectAssistor.weaponId = weapon.id;
                DetectAssistor.weaponAllowable = (Judger.HasAssistAim(weapon.actType) && !Judger.IsRocket(DetectAssistor.weaponId));
            }
            return DetectAssistor.weaponAllowable;
        }
    }

    private void Resets()
    {
        DetectAssistor.Aimed = false;
        DetectAssistor.Detected = false;
        // -1 forces Allowable to recompute on its first check.
        DetectAssistor.weaponId = -1;
        DetectAssistor.weaponAllowable = false;
    }

    private static Warrior warrior;

    private static int weaponId = -1;

    private static bool weaponAllowable;
}
