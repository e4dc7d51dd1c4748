/*
 * Shows one queued guild join request: an applicant id paired with the applicant's Property. The
 * player can accept, refuse or view the applicant. On enable, Render loads the head icon and then
 * the rank icon in turn, and sets the name last. Accept and refuse send the decision for
 * curData.Key and hide the dialog. View leaves it open.
 */
using System.Collections;
using com.syvanex.user;
using UnityEngine;
using System.Collections.Generic;

public class NewMemberGuildDialog : QueuedDialogImp<KeyValuePair<int, Property>>
{
    public UITexture rank;
    public UILabel userName;
    public UITexture head;
    public GameObject confirm;
    public GameObject refuse;
    public GameObject close;
    public GameObject friend;

	public override void Awake()
	{
        base.Awake();

        UIEventListener.Get(confirm).onClick += OnConfirm;
        UIEventListener.Get(refuse).onClick += OnRefuse;
        UIEventListener.Get(close).onClick += OnClose;
        UIEventListener.Get(friend).onClick += OnView;
	}

    public override void OnEnable()
    {
        base.OnEnable();
        StartCoroutine(Render());
    }

    public override IEnumerator Render()
    {
        // Yields once before reading curData and starting the loads.
        yield return 0;

        var newcomerProperty = curData.Value;
        string iconPath = CsUserLogoMgr.instance.GetIconPath(newcomerProperty.iconid);

        AssetLoader loader = WindowMgr.current.loader;

        yield return loader.Load(iconPath);

        Texture2D texture = AssetLoader.getResource<Texture2D>(iconPath);
        head.mainTexture = texture;

        iconPath = CsRankMgr.instance.getRankIconPath(newcomerProperty.rank);
        yield return loader.Load(iconPath);

        texture = AssetLoader.getResource<Texture2D>(iconPath);
        rank.mainTexture = texture;

        userName.text = newcomerProperty.name;
    }

    /// <summary>
    /// Textures are released on disable, so the next request starts with empty icons until its own
    /// loads finish.
    /// </summary>
    public override void OnDisable()
    {
        base.OnDisable();
        rank.mainTexture = null;
        head.mainTexture = null;
    }

    private void OnClose(GameObject sender)
    {
        DialogMgr.Hide(this);
    }

    void OnRefuse(GameObject go)
    {
        SocietyManager.Refuse(curData.Key);
        DialogMgr.Hide(this);
    }

    void OnConfirm(GameObject sender)
    {
        // Accept sends AlowJoin for the applicant id, then hides the dialog.
        SocietyManager.AlowJoin(curData.Key);
        DialogMgr.Hide(this);
    }

    void OnView(GameObject go)
    {
        ViewManager.View(curData.Key);
    }
}
