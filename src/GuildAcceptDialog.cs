/*
 * Shows a guild's icon and name taken from iconId and guildName, which are set before enabling.
 * The show button closes the dialog and force-loads the clan window on its detail panel, and close
 * only hides it.
 */
using System.Collections;
using UnityEngine;

public class GuildAcceptDialog : Dialog
{
    public UITexture icon;
    public UILabel nameLabel;
    public UnityEngine.GameObject close;
    public UnityEngine.GameObject show;
    [HideInInspector]
    public int iconId;
    [HideInInspector]
    public string guildName;

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(close).onClick += onClose;
        UIEventListener.Get(show).onClick += onShow;
    }

    void onClose(GameObject sender)
    {
        DialogMgr.Hide(this);
    }

    void onShow(GameObject sender)
    {
        DialogMgr.Hide(this);
        // panelType is static and set before loading so the window opens on its detail panel.
        ClanWindow.panelType = ClanWindow.PanelType.Detail;
        WindowMgr.LoadWindowForce("NewClanWindow");
    }

    public override void OnEnable()
    {
        base.OnEnable();
        StartCoroutine(Render());
    }

    IEnumerator Render()
    {
        // Waiting one frame means values set just after the dialog is enabled are still read
        // below.
        yield return 0;

        nameLabel.text = guildName;

        var path = CsGuildMgr.instance.GetIconPath(iconId);

        var loader = WindowMgr.current.loader;
        yield return loader.Load(path);

        Texture2D texture = AssetLoader.getResource<Texture2D>(path);
        icon.mainTexture = texture;
    }
}
