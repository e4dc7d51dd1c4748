/*
 * Renders one gacha prize entry in a list and opens its detail modal when clicked. After one
 * frame, RenderTask shows a lock with the required rank if the user's rank is below the entry's
 * unlock level. It then fills the name and picture from an item, else from a role, else from an
 * experience amount. OnDisable clears every visual, so a reused entry starts blank. The static
 * ShowDetails is also called from GachaItem.
 */
using System.Collections;
using UnityEngine;
using com.syvanex.data;

public class GachPrizeItem : BaseListItem<GemGacha>
{
    public UILabel Name;
    public UITexture Texture;
    public UITexture Actor;
    public UISprite Icon;
    public UISprite levelTag;
    public GameObject ownObj;
    public GameObject lockObj;
    public UILabel lockLevel;

    public override void Awake()
    {
        base.Awake();
        // Looks up the level tag once at wake-up; RenderTask later sets it from the item or clears
        // it.
        Judger.GetLevelTag(transform, ref levelTag);
        UIEventListener.Get(gameObject).onClick += OnClicked;
    }

    void OnClicked(GameObject go)
    {
        ShowDetails(data);
    }

    void OnEnable()
    {
        // Role heads use the same 74 by 82 scale that GachaItem.Render applies to them.
        if (Actor != null)
            Actor.transform.localScale = new Vector3(74F, 82F, 1F);
    }

    protected override IEnumerator RenderTask()
    {
        yield return 0;
        // The lock is only ever switched on here; OnDisable is what hides it again.
        if(UserManager.GetRank() < data.unlockLevel) {
            lockObj.SetActive(true);
            lockLevel.text = TextPool.Get(602, data.unlockLevel);
        }
        var loader = WindowMgr.current.loader;
        var item = GameData.instance.getItem(data.itemId);
        if (item != null)
        {
            // An ammoVal above 1 gives the name followed directly by x and the count, e.g. item
            // name A with ammoVal 3 shows Ax3.
            if (data.ammoVal > 1)
            {
                Name.text = string.Format("{0}x{1}", item.name, data.ammoVal);
            }
            else
            {
                Name.text = GameData.ItemName(item, data.itemDuration, true);
            }
            Judger.SetLevelTag(levelTag, item.levelTag);
            var path = GameData.instance.GetIconPath(item);
            // The coroutine waits for the load before taking the texture from AssetLoader.
            yield return loader.Load(path, true);
            Texture.mainTexture = AssetLoader.getResource<Texture2D>(path);
        }
        else
        {
            Judger.SetLevelTag(levelTag, null);
            var role = CsRoleMgr.instance.GetRoleById(data.roleId);
            if (role != null)
            {
                Name.text = GameData.RoleName(role, data.roleDuration, true);
                var path = CsRoleMgr.instance.GetHeadPath(role.id);
                yield return loader.Load(path, true);
                Actor.mainTexture = AssetLoader.getResource<Texture2D>(path);
            }
            else if(data.exp > 0)
            {
                Icon.gameObject.SetActive(true);
                GameData.SetIconConceptPrice(Icon, Name, 0, 0, 0, data.exp, 0);
            }
        }
    }

    public void OnDisable()
    {
        Name.text = string.Empty;
        lockLevel.text = string.Empty;
        Texture.mainTexture = null;
        Actor.mainTexture = null;
        ownObj.SetActive(false);
        lockObj.SetActive(false);
        Icon.gameObject.SetActive(false);
    }

    /// <summary>
    /// An item takes priority over a role, and both open the same PackItem modal; only the role
    /// path passes gacha.info. If neither resolves, nothing opens.
    /// </summary>
    public static void ShowDetails(GemGacha gacha)
    {
        var item = GameData.instance.getItem(gacha.itemId);
        if (item != null)
        {
            var modal = (ItemDetailModal)ModalMgr.Load("PackItem");
            modal.ShowItem(item);
            return;
        }

        var role = CsRoleMgr.instance.GetRoleById(gacha.roleId);
        if (role != null)
        {
            var modal = (ItemDetailModal)ModalMgr.Load("PackItem");
            modal.ShowRole(role, gacha.info);
        }
    }

    /// <summary>
    /// An unknown gacha id does nothing.
    /// </summary>
    public static void ShowDetails(int gachaid)
    {
        var gacha = GameData.instance.GetGacha(gachaid);
        if (gacha != null)
        {
            ShowDetails(gacha);
        }
    }
}
