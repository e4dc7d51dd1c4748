/*
 * Weapon picker popup. Show opens or closes the panel depending on AGreenGuider state, and opening
 * calls EnableWeapons, which reads the hero's equipped items from DataPool, shows one button per
 * usable slot, and places the GunLayout column above or below the parent. A click sends the slot
 * code (11, 12, 50, 41 or 42) through GameUIFacade.SelectWeapon and closes the panel. The static
 * instance is set in Awake and cleared in OnDestroy.
 */
using UnityEngine;
using client;
using client.data;
using com.syvanex.data;

public class GunPanel : MonoBehaviour
{
    public GameObject panel;
    public SketchGrid mainSketch;
    public SketchGrid viceSketch;
    public SketchGrid daggerSketch;
    public SketchGrid grenadeSketch;
    public SketchGrid specialSketch;
    public GunLayout gunLayout;

    public float Offset = 42f;

    private Transform weaponTrans;


    public static GunPanel Instance { get; private set; }

	public void Awake()
    {
        GunPanel.Instance = this;
        // The parent's local position later decides whether the list opens upward or downward.
        weaponTrans = transform.parent;
        NGUITools.SetActive(panel, false);
        UIEventListener.Get(mainSketch.gameObject).onClick += this.OnMainWeapon;
        UIEventListener.Get(viceSketch.gameObject).onClick += this.OnViceWeapon;
        UIEventListener.Get(daggerSketch.gameObject).onClick += this.OnDagger;
        UIEventListener.Get(grenadeSketch.gameObject).onClick += this.OnGrenade;
        UIEventListener.Get(specialSketch.gameObject).onClick += this.OnSpecial;
        // Hides the sketchType child on every button.
        mainSketch.sketchType.gameObject.SetActive(false);
        viceSketch.sketchType.gameObject.SetActive(false);
        daggerSketch.sketchType.gameObject.SetActive(false);
        grenadeSketch.sketchType.gameObject.SetActive(false);
        specialSketch.sketchType.gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns false when the request was refused and the panel was left unchanged, and true once
    /// the visibility has been applied.
    /// </summary>
    public bool Show(bool visible)
    {
        // Refuses while AGreenGuider reports IsUndone without HasTakeIn.
        if (AGreenGuider.IsUndone && !AGreenGuider.HasTakeIn)
        {
            return false;
        }

        // In GuideMass mode, hide requests are refused, and showing also points the guide
        // indicator at the main weapon button using the current guide's config.
        if (AGreenGuider.GuideMass)
        {
            if (!visible)
            {
                return false;
            }

            var cfg = GuideConfigs.Instance.GetGuide(AGreenGuider.CurrentID);
            GreenPanel.Instance.Indicate(mainSketch.gameObject, cfg.indicator);
        }

        NGUITools.SetActive(panel, visible);

	    // Button states are refreshed only when opening.
	    if ( visible )
        {
            EnableWeapons();
        }

        return true;
    }

    public bool IsVisible
    {
        get
        {
            return panel.activeSelf;
        }
    }

    public void OnDestroy()
    {
        GunPanel.Instance = null;
    }

    private void EnableWeapons()
    {
        PlayerData heroData = DataPool.HeroData;
        // Without hero data no button is refreshed, even though Show has already activated the
        // panel.
        if (heroData == null)
        {
            return;
        }

        int equipMainId = heroData.GetEquipID(11);
        // The main weapon is available once the guide is done or HasTakeIn is set. Every other
        // slot needs IsDone.
        bool availMain = equipMainId != -1 && (AGreenGuider.IsDone || AGreenGuider.HasTakeIn);
        AvailWeapon(availMain, mainSketch, equipMainId, heroData.weaponid);

        // 副武器
        int equipViceId = heroData.GetEquipID(12);
        bool availVice = AGreenGuider.IsDone && equipViceId != -1;
        AvailWeapon(availVice, viceSketch, equipViceId, heroData.weaponid);

        // 匕首
        int equipDaggerId = heroData.GetEquipID(50);
        bool availDagger = AGreenGuider.IsDone && equipDaggerId != -1;
        AvailWeapon(availDagger, daggerSketch, equipDaggerId, heroData.weaponid);

        // 手榴弹
        int equipGrenadeId = heroData.GetEquipID(41);
        // Grenade and special slots also need more than zero ammo in the clip for their slot.
        bool availGrenade = AGreenGuider.IsDone && equipGrenadeId != -1 && heroData.GetAmmoInClip(41) > 0;
        AvailWeapon(availGrenade, grenadeSketch, equipGrenadeId, heroData.weaponid);

        // 特殊
        int equipSpecialId = heroData.GetEquipID(42);
        bool availSpecial = AGreenGuider.IsDone && equipSpecialId != -1 && heroData.GetAmmoInClip(42) > 0;
        AvailWeapon(availSpecial, specialSketch, equipSpecialId, heroData.weaponid);

        float offset = Offset;
        // 显示位置
        GunLayout.Direction direction = GunLayout.Direction.Up;
        // A parent above y 0 opens the list downward at -Offset, and otherwise it opens upward at
        // +Offset. Example: with the default 42, a parent at y 100 puts the layout at y -42 with
        // cells going down.
        if ( weaponTrans.localPosition.y > 0f )
        {
            direction = GunLayout.Direction.Down;
            offset = -Offset;
        }

        Vector3 pos = gunLayout.transform.localPosition;
        gunLayout.transform.localPosition = new Vector3(pos.x, offset, pos.z);

        gunLayout.direction = direction;

        gunLayout.Reposition();
    }

    /// <summary>
    /// An unavailable slot is both hidden and disabled. An available one shows its item and passes
    /// whether that item is the weapon currently held.
    /// </summary>
    private static void AvailWeapon(bool avail, SketchGrid sketch, int itemid, int holdweapon)
    {
        sketch.gameObject.SetActive(avail);
        sketch.GetComponent<UIButton>().isEnabled = avail;
        if (avail)
        {
            sketch.SetDetail(itemid, itemid == holdweapon, true);
        }
    }

    private void OnMainWeapon(GameObject go)
    {
        SelectWeapon(11);
    }

    private void OnViceWeapon(GameObject go)
    {
        SelectWeapon(12);
    }

    private void OnDagger(GameObject go)
    {
        SelectWeapon(50);
    }

    private void OnGrenade(GameObject go)
    {
        SelectWeapon(41);
    }

    private void OnSpecial(GameObject go)
    {
        SelectWeapon(42);
    }

    private void SelectWeapon(int weaponpos)
    {
        GameUIFacade.SelectWeapon.Invoke(weaponpos);
        // The panel closes right after the selection is sent.
        NGUITools.SetActive(panel, false);
    }
}
