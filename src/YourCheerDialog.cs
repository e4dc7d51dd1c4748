/*
 * Queued dialog that shows one user from the BasicInfo of the current entry. It loads the avatar
 * and then the rank icon through the current window's loader, and sets the name last. OnEnable
 * starts Render, and OnDisable drops both textures. Confirm queues the "Cheer" dialog before
 * hiding this one, while close only hides it.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using com.syvanex.friend;

public class YourCheerDialog : QueuedDialogImp<KeyValuePair<int, BasicInfo>>
{
    public UITexture rank;
    public UILabel userName;
    public UITexture head;
    public GameObject confirm;
    public GameObject close;

    public override void Awake()
    {
        base.Awake();

        UIEventListener.Get(confirm).onClick += OnConfirm;
        UIEventListener.Get(close).onClick += OnClose;
    }

    public override void OnEnable()
    {
        base.OnEnable();
        StartCoroutine(Render());
    }

    public override IEnumerator Render()
    {
        // Waits one frame before reading curData.
        yield return 0;
        BasicInfo info = curData.Value;
        string path = CsUserLogoMgr.instance.GetIconPath(info.iconid);
        AssetLoader loader = WindowMgr.current.loader;
        yield return loader.Load(path);
        Texture2D tex = AssetLoader.getResource<Texture2D>(path);
        head.mainTexture = tex;

        path = CsRankMgr.instance.getRankIconPath(info.rank);
        yield return loader.Load(path);
        tex = AssetLoader.getResource<Texture2D>(path);
        rank.mainTexture = tex;
        // The name is set only after both icons have loaded, and OnDisable does not clear it, so
        // the label keeps its previous text until then.
        userName.text = info.name;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        rank.mainTexture = null;
        head.mainTexture = null;
    }

    void OnClose(GameObject sender)
    {
        DialogMgr.Hide(this);
    }

    void OnConfirm(GameObject sender)
    {
        DialogMgr.queueDialog("Cheer", true);
        DialogMgr.Hide(this);
    }
}
