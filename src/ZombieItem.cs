/*
 * List cell for one zombie role. It shows the name and the bio-skill text, or empty text when no
 * skill is found, and loads the icon through the current window's loader. The icon is white when
 * EquipManager.Zombies holds the role id and grey otherwise. Disabling the cell clears its texture
 * and text.
 */
using System.Collections;
using com.syvanex.data;
using UnityEngine;

public class ZombieItem : BaseListItem<Role>
{
    public UILabel Name;
    public UILabel Desc;
    public UITexture Icon;

    protected override IEnumerator RenderTask()
    {
        Name.text = data.name;
        var skill = GameData.instance.GetBioSkill(data.bioSkill);
        Desc.text = skill == null ? string.Empty : skill.info;
        var path = CsRoleMgr.instance.GetZombieIconPath(data);
        var loader = WindowMgr.current.loader;
        yield return loader.Load(path);
        Icon.mainTexture = AssetLoader.getResource<Texture2D>(path);
        Icon.color = EquipManager.Zombies.Contains(data.id) ? Color.white : Color.gray;
    }

    public void OnDisable()
    {
        Icon.mainTexture = null;
        Name.text = Desc.text = string.Empty;
    }
}
