/*
 * Shows one equipped item: Render loads the item's icon texture, hides the placeholder icon, sets
 * the star level and chooses between a durability bar and a broken marker. OnDisable restores the
 * empty look, and BattleEquipItemSlot calls it before each render so an empty position keeps the
 * placeholder. SetDataSource must run before Render.
 */
using System.Collections;
using com.syvanex.data;
using com.syvanex.item;
using UnityEngine;

public class BattleEquipPicker : MonoBehaviour
{
    /// <summary>
    /// Key into the set's equipmap that selects which item this picker shows.
    /// </summary>
    public int position;
    public UITexture weapon;
    public DurableBar durable;
    public EquipLevel equipLevel;
    private com.syvanex.data.Item mData;

    public GameObject brokenObj;
    public GameObject iconObj;
    
    public void Awake()
    {
        // Starts with the durability holder visible but its bar hidden, and no broken marker,
        // until an item is rendered.
        brokenObj.SetActive(false);
        durable.gameObject.SetActive(true);
        durable.durable.gameObject.SetActive(false);

        if (iconObj == null)
        {
            // Uses a child named Icon as the placeholder when none is assigned.
            Transform spTran = transform.FindChild("Icon");
            if (spTran != null)
            {
                iconObj = spTran.gameObject;
            }
        }
    }

    public void SetDataSource(com.syvanex.data.Item data)
    {
        mData = data;
    }

    public IEnumerator Render()
    {
        string path = GameData.instance.GetIconPath(mData);
        AssetLoader assLoader = WindowMgr.current.loader;
        yield return assLoader.Load(path, true);

        Texture2D tex2d = AssetLoader.getResource<Texture2D>(path);
        weapon.mainTexture = tex2d;

        NGUITools.SetActive(weapon.gameObject, true);
        if (iconObj != null)
        {
            iconObj.SetActive(false);
        }
        
        equipLevel.SetLevel(mData.star);
        
        // 耐久度条
        if (durable == null)
        {
            yield break;
        }

        com.syvanex.item.Item costData = DepotManager.GetDynamic(mData.id);
        // Items whose durability is 0 or less show neither bar nor marker. For other items, a
        // missing depot entry or a duration below 1 shows the broken marker. Any other case fills
        // the bar from the remaining duration against the maximum.
        if (mData.durability > 0)
        {
            if (costData == null || costData.duration < 1)
            {
                durable.durable.gameObject.SetActive(false);
                brokenObj.SetActive(true);
            } else
            {
                durable.durable.gameObject.SetActive(true);
                durable.durable.sliderValue = DepotManager.GetDisplayedDurationValue(costData.duration, mData.durability);
                brokenObj.SetActive(false);
            }
        } else
        {
            durable.durable.gameObject.SetActive(false);
            brokenObj.SetActive(false);
        }
    }

    public void OnDisable()
    {
        if (weapon != null)
        {
            weapon.mainTexture = null;
            NGUITools.SetActive(weapon.gameObject, false);
        }
        if (equipLevel != null)
        {
            NGUITools.SetActive(equipLevel.gameObject, false);
        }

        // Returns to the Awake look, except that the weapon texture is also cleared and the
        // placeholder icon is shown again.
        brokenObj.SetActive(false);
        durable.durable.gameObject.SetActive(false);
        if (iconObj != null)
        {
            iconObj.SetActive(true);
        }
    }   
}
