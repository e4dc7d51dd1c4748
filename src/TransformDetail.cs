/*
 * Shows one gun's stats. After a part id is set, Render fills each stat label from the gun's base
 * value and addend, sets the name and star, loads the item icon through the current window's
 * loader, and then shows it. Disabling clears the texture and the stat labels so the next gun does
 * not show stale values. The buy button runs several checks before asking the research manager to
 * buy the part, and the research button opens the research window.
 */
using UnityEngine;
using System.Collections;
using System.Globalization;

public class TransformDetail : MonoBehaviour {
    public UILabel damageBar;
    public UILabel shootSpeedBar;
    public UILabel distributionBar;
    public UILabel cameraJumpBar;
    public UILabel runBar;
    public UILabel rangeBar;
    public UILabel clip;
    public UILabel penetrationBar;
    public BioDamageBar bioBar;
    public UIButton buy;
    public UILabel star;
    public UIButton goResearch;
    public UITexture weapon;
    public UILabel weaponName;
    /// <summary>
    /// Part id used as the key for the gun, item and part lookups; SetDataSource must set it before
    /// Render runs.
    /// </summary>
    private int data;

    public void SetDataSource(int pid) {
        this.data = pid;
    }

    public void OnDisable() {
        weapon.mainTexture = null;
        damageBar.text = string.Empty;
        shootSpeedBar.text = string.Empty;
        distributionBar.text = string.Empty;
        cameraJumpBar.text = string.Empty;
        runBar.text = string.Empty;
        rangeBar.text = string.Empty;
        clip.text = string.Empty;
        penetrationBar.text = string.Empty;
    }

    public IEnumerator Render() {
        com.syvanex.data.Gun gun = GameData.instance.GetGun(data);
        // When no gun exists for the id, nothing on the panel is changed.
        if (gun != null) {

            damageBar.text = Util.GetLeveldStr(gun.damageBar,gun.damageBarAddend,false);
            shootSpeedBar.text = Util.GetLeveldStr(gun.shootSpeedBar,gun.shootSpeedBarAddend,false);
            distributionBar.text = Util.GetLeveldStr(gun.DistributionBar,gun.DistributionBarAddend,false);
            cameraJumpBar.text = Util.GetLeveldStr(gun.cameraJumpBar,gun.cameraJumpBarAddend,false);
            runBar.text = Util.GetLeveldStr(gun.runBar,gun.runBarAddend,false);
            rangeBar.text = Util.GetLeveldStr(gun.rangeBar,gun.rangeBarAddend,false);
            // Unlike the other rows, the clip label pairs clip with ammo rather than with an
            // addend.
            clip.text = Util.GetLeveldStr(gun.clip,gun.ammo,false);
            penetrationBar.text = Util.GetLeveldStr(gun.penetrationBar,gun.penetrationBarAddend,false);
            bioBar.Set(gun.bioBar);

            AssetLoader loader = WindowMgr.current.loader;
            com.syvanex.data.Item item = GameData.instance.getItem(data);
            weaponName.text = item.name;
            star.text = item.star.ToString(CultureInfo.InvariantCulture);
            string icon = GameData.instance.GetIconPath(item);
            yield return loader.Load(icon);
            
            Texture2D texture2d = AssetLoader.getResource< Texture2D>(icon);

            // The weapon object is activated and given its texture one fixed update after the icon
            // has loaded.
            yield return new WaitForFixedUpdate();
            NGUITools.SetActive(weapon.gameObject, true);
            weapon.mainTexture = texture2d;
            com.syvanex.data.Part part = ResearchData.GetPart(data);
        }
    }

    public void Awake() {
        UIEventListener.Get(buy.gameObject).onClick += OnBuy;
        UIEventListener.Get(goResearch.gameObject).onClick += OnResearch;
    }

    private void OnResearch(GameObject research) {
        WindowMgr.LoadWindow("ResearchWindow");
    }

    public void OnBuy(GameObject sender) {
        com.syvanex.data.Part part = ResearchData.GetPart(data);

        if (part == null) {
            return;
        }

        int count = ResearchManager.GetPartCount(data);
        int partVersion = DepotManager.GetCurrentVersion(part.modelType);
        // A negative current version for the part's model type shows message 102 and stops.
        // Message 91 follows when the holding count has reached a positive maxHolding.
        if (partVersion < 0) {
            Callboard.Show(102);
            return;
        }

        if (part.maxHolding == count && part.maxHolding > 0) {
            Callboard.Show(91);
            return;
        }

        // The purchase goes through only when UserManager.CanBuy allows it.
        if (UserManager.CanBuy(part)) {
            ResearchManager.BuyParts(data);
        }
    }
}
