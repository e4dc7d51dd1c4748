/*
 * Renders one ExhibitData entry as a list row. The row shows a label, a not-owned marker, an icon
 * and a level tag. Roles are looked up through CsRoleMgr and items through GameData. Each icon is
 * loaded asynchronously through the current dialog's loader. OnDisable clears the row so a reused
 * row does not show stale content.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.data;

public class ExhibitListItem : BaseListItem<ExhibitData> {
    public UITexture icon;
    public UILabel desc;
    public GameObject nonown;

    public UISprite levelTag;

    public override void Awake() {
        base.Awake();
        // levelTag is passed by ref, so Judger.GetLevelTag may replace the field before RenderTask
        // uses it.
        Judger.GetLevelTag(transform, ref levelTag);
    }

    protected override IEnumerator RenderTask() {
        switch (data.type) {
            case ExhibitData.Type.Role: {
                    Role role = CsRoleMgr.instance.GetRoleById(data.id);
                    desc.text = role.name;
                    nonown.SetActive(!EquipManager.IsOwnedActor(data.id));
                    string iconPath = CsRoleMgr.instance.GetIconPath(role);
                    AssetLoader loader = ModalMgr.currentDialog.loader;
                    // The coroutine waits here until the load finishes, so getResource is only
                    // read after that.
                    yield return loader.Load(iconPath, true);
                    icon.mainTexture = AssetLoader.getResource<Texture2D>(iconPath);
                    Judger.SetLevelTag(levelTag, null);
                }
                break;
            case ExhibitData.Type.Item: {
                    com.syvanex.data.Item item = GameData.instance.getItem(data.id);
                    // An item with a non-null GetSubjoin result gets an empty label instead of its
                    // name.
                    desc.text = GameData.instance.GetSubjoin(data.id) == null ? item.name : string.Empty;
                    nonown.SetActive(!DepotManager.Contains(data.id));
                    string iconPath = GameData.instance.GetIconPath(item);
                    AssetLoader loader = ModalMgr.currentDialog.loader;
                    yield return loader.Load(iconPath, true);
                    icon.mainTexture = AssetLoader.getResource<Texture2D>(iconPath);
                    // Roles pass null to SetLevelTag, while items pass their own levelTag.
                    Judger.SetLevelTag(levelTag, item.levelTag);
                }
                break;
            // An unrecognised type resets every widget, including the level tag.
            default:
                desc.text = string.Empty;
                nonown.SetActive(false);
                icon.mainTexture = null;
                Judger.SetLevelTag(levelTag, null);
                break;
        }
    }

    public void OnDisable() {
        icon.mainTexture = null;
        desc.text = string.Empty;
        nonown.SetActive(false);
    }
}
