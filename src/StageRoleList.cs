/*
 * Binds the generic list component to role ids wrapped in IntWraper and renders each item with the
 * role's name and head icon.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.data;

/// <summary>
/// 主城场景舞台上的角色列表
/// </summary>
public class StageRoleList : ListComponent<IntWraper> {

}

/// <summary>
/// 角色列表项
/// </summary>
public class StageRoleListItem : BaseListItem<IntWraper> {
    public UITexture rhead;     //角色头像
    public UILabel rname;      //角色名字

    protected override System.Collections.IEnumerator RenderTask() {
        // An id with no matching role leaves the label and the texture as they were.
        Role role = CsRoleMgr.instance.GetRoleById((int)data);
        if (role != null) {
            rname.text = role.name;
            string path = CsRoleMgr.instance.GetIconPath(role);
            AssetLoader loader = WindowMgr.current.loader;
            // Waits for the icon to load through the current window's loader before assigning it
            // as the texture.
            yield return loader.Load(path, true);
            rhead.mainTexture = AssetLoader.getResource<Texture2D>(path);
        }
    }

}
