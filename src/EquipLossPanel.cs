/*
 * Shows the equipment that lost durability in the player's last fight and lets them repair the
 * selected piece. Render builds one EquipLossItemData for each entry in the fight detail's
 * durableloss map whose item is still in the depot. It then resets and renders the list,
 * reselecting a just-repaired item when an id is given. The repair button looks up the cost in
 * CurrentRoom.equipRepairCost and asks EquipManager to repair. The panel listens for repair events
 * only while enabled and rerenders when either fires.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using com.syvanex.item;
using com.syvanex.data;
using com.syvanex.fight;

public class EquipLossItemData
{
    public int itemid;
    public int durableloss;
}

public class EquipLossListItem : BaseListItem<EquipLossItemData>
{
    public UILabel lossVal;
    public UILabel itemName;
    public UITexture weapon;
    public UISlider durable;
    public EquipLevel stars;
    public UISprite levelTag;

    override public void Awake()
    {
        base.Awake();

        // levelTag is passed by reference so the lookup can fill it from this item's hierarchy.
        Judger.GetLevelTag(transform, ref levelTag);
    }

    override protected IEnumerator RenderTask()
    {
        com.syvanex.data.Item dynamic = GameData.instance.getItem(data.itemid);
        int duration = DepotManager.GetDynamic(dynamic.id).duration;
        // Missing durability is counted in whole hundreds and priced at repairCost each. With
        // durability 1000, duration 750 and repairCost 4, the 250 missing gives 2 units and a
        // shown cost of 8.
        int duroft = (dynamic.durability - duration) / 100;
		int durolString = duroft * dynamic.repairCost;
		lossVal.text = durolString.ToString(CultureInfo.InvariantCulture);
		
        itemName.text = dynamic.name;

        stars.SetLevel(dynamic.star);
        // Fill ratio of current to maximum durability, so 750 of 1000 shows 0.75.
        durable.sliderValue = (float)duration / dynamic.durability;
        Judger.SetLevelTag(levelTag, dynamic.levelTag);

        string path = GameData.instance.GetIconPath(dynamic);
        AssetLoader loader = WindowMgr.current.loader;
        // Waits for the icon to load before reading it back from the loader's cache.
        yield return loader.Load(path);
        Texture2D resource = AssetLoader.getResource<Texture2D>(path);
		weapon.mainTexture = resource;
    }

    public void OnDisable()
    {
        // Clears the texture and texts so old content is not shown when the item is enabled again
        // before its next render.
        weapon.mainTexture = null;
        itemName.text = string.Empty;
        lossVal.text = string.Empty;
        if (durable != null) durable.sliderValue = 0;
    }
}

public class EquipLossListMgr : ListComponent<EquipLossItemData> { }
public class EquipLossPanel : MonoBehaviour
{
    public EquipLossListMgr list;
    public UIImageButton repair;

    public void Awake()
    {
        UIEventListener.Get(repair.gameObject).onClick += DoRepair;
    }

    public void OnEnable()
    {
        FightManager.onRepairLastEquip += onRepairResult;
        EquipManager.onEquipItemRepaired += onEquipItemRepair;
    }

    public void OnDisable()
    {
        FightManager.onRepairLastEquip -= onRepairResult;
        EquipManager.onEquipItemRepaired -= onEquipItemRepair;
    }

    void DoRepair(GameObject go)
    {
        EquipLossItemData data = list.selectedData;
        if (data != null)
        {
            com.syvanex.data.Item itemData = GameData.instance.getItem(data.itemid);
            com.syvanex.item.Item dynamic = DepotManager.GetDynamic(data.itemid);
            if (itemData == null || dynamic == null)
            {
                return;
            }

            int cost = 0;
            // If there is no entry, cost stays 0 and no repair is requested.
            CurrentRoom.equipRepairCost.TryGetValue(data.itemid, out cost);
            if (cost > 0 && UserManager.CanRepair(cost))
            {
                EquipManager.RepairItem(data.itemid);
            }
        }
    }

    void onRepairResult()
    {
        StartCoroutine(Render());
    }

    void onEquipItemRepair(int itemid)
    {
        StartCoroutine(Render(itemid));
    }

    /// <summary>
    /// An itemid of -1 means there is no item to reselect after rendering.
    /// </summary>
    public IEnumerator Render(int itemid = -1)
    {
        if (NGUITools.GetActive(gameObject))
        {
            ScSelfFightDetail info = CurrentRoom.selfFightDetail;
            if (info == null) yield break;

            EquipLossItemData selected = null;

            Dictionary<int, int> losses = info.durableloss;
            // The array is sized to the whole map, so items that are gone from the depot leave
            // null slots at its end.
            EquipLossItemData[] datas = new EquipLossItemData[losses.Count];
            int index = 0;
            foreach (KeyValuePair<int, int> loss in losses)
            {
                com.syvanex.item.Item item = DepotManager.GetDynamic(loss.Key);
                if (item == null)
                {
                    continue;
                }

                EquipLossItemData data = new EquipLossItemData
                {
                    durableloss = item.duration,
                    itemid = loss.Key,
                };

                datas[index] = data;
                ++index;

                if (itemid != -1 && itemid == loss.Key)
                {
                    selected = data;
                }
            }

            list.Reset();
            list.SetDataSouce(datas);
            // The list render runs as its own coroutine, so the selection below is applied without
            // waiting for it to finish.
            StartCoroutine(list.RenderTask());

            if (selected != null)
            {
                list.SetSelectedItem(selected);
            }
        }
    }
}
