/*
 * Picks the detail view that matches an item, hides the other views, passes the item to the chosen
 * view and runs its Render coroutine. The choice comes from the item's equip group, looked up by
 * subType in GameData, together with its equipPos. The chosen view is kept in activeDetail, so
 * views are toggled only when the choice changes. Before each new item, the previous view's
 * texture is shrunk to zero scale.
 */
using UnityEngine;
using com.syvanex.data;

public class ItemDetailControl : MonoBehaviour {

    public EquipLevel eqipLevel;

    public AmmoDetail ammoDetail;
    public ArmorDetail armorDetail;
    public GrenadeDetail grenadeDetail;
    public GunDetail gunDetail;
    public KnifeDetail knifeDetail;
    public ThingDetail thingDetail;
    public SubjoinDetail subjoinDetail;

    /// <summary>
    /// Null until the first Show, and HideCurrentIcon does nothing while it is null.
    /// </summary>
    private DetailComponent<Item> activeDetail;

    public void Show(Item item)
    {
        SetItem(item);
        StartCoroutine(activeDetail.Render());
    }

    public Coroutine ShowByCoroutine(Item item)
    {
        SetItem(item);
        return StartCoroutine(activeDetail.Render());
    }

    private void SetItem(Item item)
    {
        if (eqipLevel != null)
        {
            eqipLevel.SetLevel(item.star);
        }

        HideCurrentIcon();
        EquipGroup group = GameData.instance.getEquipGroup(item.subType);
        DetailComponent<Item> Detail = GetDetailWindowByGroupType(group.group, item.equipPos);
        Detail.SetDataSource(item);
        // Toggling runs only on a change, so showing two guns in a row leaves the gun view active
        // without touching the others; views left unassigned are skipped.
        if (Detail != activeDetail)
        {
            activeDetail = Detail;

            if (ammoDetail != null) NGUITools.SetActive(ammoDetail.gameObject, ammoDetail == Detail);
            if (armorDetail != null) NGUITools.SetActive(armorDetail.gameObject, armorDetail == Detail);
            if (grenadeDetail != null) NGUITools.SetActive(grenadeDetail.gameObject, grenadeDetail == Detail);
            if (gunDetail != null) NGUITools.SetActive(gunDetail.gameObject, gunDetail == Detail);
            if (knifeDetail != null) NGUITools.SetActive(knifeDetail.gameObject, knifeDetail == Detail);
            if (thingDetail != null) NGUITools.SetActive(thingDetail.gameObject, thingDetail == Detail);
            if (subjoinDetail != null) NGUITools.SetActive(subjoinDetail.gameObject, subjoinDetail == Detail);
        }
    }

    /// <summary>
    /// Group 4 splits by slot: equipPos 21 or 22 gives ammo, a subjoin slot gives subjoin, and
    /// anything else gives the thing view. Groups 2 and 3 map straight to armor and grenade. Every
    /// other group gives knife for equipPos 50 and gun otherwise; for example, group 1 with
    /// equipPos 50 yields knifeDetail.
    /// </summary>
    private DetailComponent<Item> GetDetailWindowByGroupType(int group, int equiPos)
    {
        switch (group)
        {
            case 4:
                if (equiPos == 21 || equiPos == 22)
                {
                    return ammoDetail;
                }
                if (Judger.IsSubjoin(equiPos))
                {
                    return subjoinDetail;
                }
                return thingDetail;
            case 2:     return armorDetail;
            case 3:     return grenadeDetail;
            default:
                if (equiPos == 50)
                {
                    return knifeDetail;
                }
                return gunDetail;
        }
    }

    private void HideCurrentIcon()
    {
        if (activeDetail != null)
        {
            if (ammoDetail == activeDetail)
            {
                ammoDetail.texture.transform.localScale = Vector3.zero;
            }
            else if (armorDetail == activeDetail)
            {
                armorDetail.texture.transform.localScale = Vector3.zero;
            }
            else if (grenadeDetail == activeDetail)
            {
                grenadeDetail.texture.transform.localScale = Vector3.zero;
            }
            else if (gunDetail == activeDetail)
            {
                gunDetail.texture.transform.localScale = Vector3.zero;
            }
        }
    }
	
}
