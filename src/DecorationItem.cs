/*
 * Shows one decoration slot of the purchasing actor: the equipped item's name, icon and remaining
 * time. A click opens either the depot filtered to that slot or the shop. Each slot Type maps to a
 * position code and a fallback title, and the position codes match the ones Decorations uses to
 * look up the equipped item id. Decorations runs RenderTask as a coroutine, and OnDisable clears
 * what it drew.
 */
using System.Collections;
using UnityEngine;

public class DecorationItem : MonoBehaviour
{
    public enum Type
    {
        Head,
        Spine2,
        Pelvis,
        Face,
    }
    public Type type;
    public UITexture texture;
    public UILabel title;
    public UILabel remainTime;

    public void Awake()
    {
        UIEventListener.Get(gameObject).onClick += OnClicked;
    }

    int Position
    {
        get
        {
            switch (type)
            {
                case Type.Head:
                    return 101;
                case Type.Face:
                    return 104;
                case Type.Spine2:
                    return 102;
                case Type.Pelvis:
                    return 103;
                default:
                    return -1;
            }
        }
    }

    string Title
    {
        get
        {
            switch (type)
            {
                case Type.Head:
                    return TextPool.GetConcept(99);
                case Type.Face:
                    return TextPool.GetConcept(100);
                case Type.Spine2:
                    return TextPool.GetConcept(101);
                case Type.Pelvis:
                    return TextPool.GetConcept(102);
                default:
                    return string.Empty;
            }
        }
    }

    /// <summary>
    /// Does nothing without a purchasing actor. Actors of camp 3, and actors the player does not
    /// own, only get a notice.
    /// </summary>
    void OnClicked(GameObject go)
    {
        if (EquipManager.purchasingActor == null)
        {
            return;
        }
        //策划要求，没有该角色则无法装备
        if (EquipManager.purchasingActor.camp == 3)
        {
            Callboard.Show(588);
        }
        else if (!EquipManager.IsOwnedActor(EquipManager.purchasingActor.id))
        {
            Callboard.Show(507);
        }
        else
        {
            // Fills CurrentDepot.filteredItems with the group 4 items for this slot's position;
            // the next check reads that list.
            CurrentDepot.InitializeWeaponGroup(4, Position);

            // When there is nothing to choose, it records group 4 for the picker and opens the
            // shop instead of an empty depot.
            if (CurrentDepot.filteredItems.Count == 0)
            {
                CurrentPicker.instance.equipGroup = 4;
                DialogMgr.Load("GoShop");
            }
            else
            {
                // The depot opens only if its window can be fetched. The flags are set before
                // LoadWindow so the window opens in equip-picking decoration mode.
                var w = (DepotWindow)WindowMgr.GetWindow("DepotWindow");
                if (w != null)
                {
                    w.isPickingEquip = true;
                    w.isShowDecoration = true;
                    WindowMgr.LoadWindow("DepotWindow");
                }
            }
        }
    }

    public void OnDisable()
    {
        texture.mainTexture = null;
        remainTime.text = null;
    }

    /// <summary>
    /// Waits one frame, then renders the slot from three lookups. If the item, its depot entry or
    /// its subjoin data is missing, the slot is shown empty with its fallback Title. Otherwise the
    /// remaining time appears only for items with a positive maxTime, and the icon is loaded before
    /// it is assigned.
    /// </summary>
    public IEnumerator RenderTask(int itemid, int textid)
    {
        yield return 0;

        var item = GameData.instance.getItem(itemid);
        var depot = DepotManager.GetDynamic(itemid);
        var subjoin = GameData.instance.GetSubjoin(itemid);

        if (item == null || depot == null || subjoin == null)
        {
            texture.mainTexture = null;
            remainTime.text = null;
            title.text = Title;
        }
        else
        {
            title.text = item.name;

            if (item.maxTime > 0)
            {
                remainTime.text = TextPool.Get(textid, ActivityManager.FormatLeftTime(depot.desttime));
            }
            else
            {
                remainTime.text = string.Empty;
            }

            var path = GameData.instance.GetIconPath(item);
            var loader = WindowMgr.current.loader;
            yield return loader.Load(path, true);
            texture.mainTexture = AssetLoader.getResource<Texture2D>(path);
        }
    }
}
