using System.Collections;
using UnityEngine;

/// <summary>
/// The clan window ("NewClanWindow"): the tab it opens on is chosen before it loads. A role in a
/// clan sees the clan's detail (name, captain, members, notice) or its member list; a role without
/// one is asked to found a clan or to join one (GuildAsk).
/// </summary>
public class ClanWindow : Window
{
    public enum PanelType
    {
        Detail,
        ClanTab,
        ApplyTab
    }

    public static PanelType panelType;

    /// <summary>
    /// The clan's detail, the panel of its member list (ClanTab), and the panel of a role without a
    /// clan, whose button asks again.
    /// </summary>
    public GameObject detail;
    public ClanPanel memberPanel;
    public GameObject apply;
    public GameObject ask;

    public UILabel clanName;
    public UILabel captain;
    public UILabel memberCount;
    public UILabel clanNotice;
    public GameObject changeNotice;
    public GameObject requests;
    public GameObject showMembers;
    public GameObject quit;
    public GameObject showDetail;

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(changeNotice).onClick += OnChangeNotice;
        UIEventListener.Get(requests).onClick += go => DialogMgr.Load("GuildInvitation");
        UIEventListener.Get(showMembers).onClick += go => Show(PanelType.ClanTab);
        UIEventListener.Get(quit).onClick += go => SocietyManager.Quit();
        UIEventListener.Get(showDetail).onClick += go => Show(PanelType.Detail);
        UIEventListener.Get(ask).onClick += go => DialogMgr.Load("GuildAsk");
    }

    public void OnEnable()
    {
        SocietyManager.onSocietyChanged += OnSocietyChanged;
        SocietyManager.onKickout += OnSocietyChanged;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        SocietyManager.onSocietyChanged -= OnSocietyChanged;
        SocietyManager.onKickout -= OnSocietyChanged;
    }

    protected override IEnumerator RenderTask()
    {
        Show(panelType);
        if (panelType == PanelType.ApplyTab)
            DialogMgr.Load("GuildAsk");
        yield break;
    }

    void OnSocietyChanged()
    {
        Show(panelType);
    }

    /// <summary>
    /// Shows the panel of that type; a role in a clan is not asked to join one, and one without a
    /// clan sees only the panel asking him.
    /// </summary>
    void Show(PanelType type)
    {
        bool joined = SocietyManager.HasJoin();
        if (joined == (type == PanelType.ApplyTab))
            type = joined ? PanelType.Detail : PanelType.ApplyTab;
        panelType = type;
        NGUITools.SetActive(detail, type == PanelType.Detail);
        NGUITools.SetActive(memberPanel.gameObject, type == PanelType.ClanTab);
        NGUITools.SetActive(apply, type == PanelType.ApplyTab);
        var info = SocietyManager.SocietyInfo;
        if (type != PanelType.Detail || info == null)
            return;
        clanName.text = info.name;
        captain.text = info.ownername;
        memberCount.text = string.Format("{0}/{1}", info.membercount, info.capacity);
        clanNotice.text = info.notice;
    }

    void OnChangeNotice(GameObject go)
    {
        RichTextModal.type = RichTextModal.Type.Noticer;
        RichTextModal.defaultNotice = SocietyManager.SocietyInfo.notice;
        ModalMgr.Load("RichText");
    }
}
