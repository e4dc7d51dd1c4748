/*
 * Shows a weapon-selection panel whose buttons each pick an equipment slot. Each time the panel
 * opens, Show enables or disables every button from the hero's equipment and guide progress. A
 * click forwards the slot to GameUIFacade.SelectWeapon and closes the panel.
 */
using UnityEngine;
using client.data;

public class WeaponPanel : MonoBehaviour
{
    public GameObject panel;
    public GameObject close;
    public GameObject mainWeapon;
    public GameObject viceWeapon;
    public GameObject dagger;
    public GameObject grenade;
    public GameObject flash;

    public static WeaponPanel Instance { get; private set; }

    public void Awake()
    {
        Instance = this;
        // The panel starts closed.
        NGUITools.SetActive(panel, false);
        UIEventListener.Get(close).onClick += OnClose;
        UIEventListener.Get(mainWeapon).onClick += OnMainWeapon;
        UIEventListener.Get(viceWeapon).onClick += OnViceWeapon;
        UIEventListener.Get(dagger).onClick += OnDagger;
        UIEventListener.Get(grenade).onClick += OnGrenade;
        UIEventListener.Get(flash).onClick += OnFlash;
    }

    public void Show(bool visible)
    {
        NGUITools.SetActive(panel, visible);
        if (visible)
        {
            EnableWeapons();
        }
    }

    public bool IsVisible
    {
        get { return panel.activeSelf; }
    }

    public void OnDestroy()
    {
        Instance = null;
    }

    private void EnableWeapons()
    {
        // A GetEquipID result of -1 disables that button. The main weapon is usable once the guide
        // is done or HasTakeIn is set, while the other four slots need the guide finished; slots
        // 41 and 42 also need more than zero ammo in clip.
        PlayerData data = client.DataPool.HeroData;
        int main = data.GetEquipID(11);
        mainWeapon.GetComponent<UIButton>().isEnabled = main != -1 && (AGreenGuider.IsDone || AGreenGuider.HasTakeIn);
        int vice = data.GetEquipID(12);
        viceWeapon.GetComponent<UIButton>().isEnabled = AGreenGuider.IsDone && vice != -1;
        int weapon = data.GetEquipID(50);
        dagger.GetComponent<UIButton>().isEnabled = AGreenGuider.IsDone && weapon != -1;
        int grenadeid = data.GetEquipID(41);
        grenade.GetComponent<UIButton>().isEnabled = AGreenGuider.IsDone && grenadeid != -1 && data.GetAmmoInClip(41) > 0;
        int flashid = data.GetEquipID(42);
        flash.GetComponent<UIButton>().isEnabled = AGreenGuider.IsDone && flashid != -1 && data.GetAmmoInClip(42) > 0;
    }

    private void OnClose(GameObject go) { NGUITools.SetActive(panel, false); }
    private void OnMainWeapon(GameObject go) { SelectWeapon(11); }
    private void OnViceWeapon(GameObject go) { SelectWeapon(12); }
    private void OnDagger(GameObject go) { SelectWeapon(50); }
    private void OnGrenade(GameObject go) { SelectWeapon(41); }
    private void OnFlash(GameObject go) { SelectWeapon(42); }

    /// <summary>
    /// Closes the panel after every selection, so the user reopens it to choose again.
    /// </summary>
    private void SelectWeapon(int weaponpos)
    {
        GameUIFacade.SelectWeapon(weaponpos);
        NGUITools.SetActive(panel, false);
    }
}
