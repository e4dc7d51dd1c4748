using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Collects free text about a player and records the report as an analytics event. SetCriminal must
/// be called first to choose the reported role. The same platform-specific delegate calls as the
/// other input dialogs run on enable and disable.
/// </summary>
public class ReportModal : BaseModal
{
    public GameObject report;
    public GameObject cancel;
    public UIInput input;
    private int roleid;
    private String rolename;
    public void SetCriminal(int rid, String rname)
    {
        roleid = rid;
        rolename = rname;
    }

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(report).onClick += OnReport;
        UIEventListener.Get(cancel).onClick += OnCancel;
    }

    private void OnReport(GameObject go)
    {
        String content = input.text;
        // A null or empty text becomes an empty string, so a report with no text is still
        // recorded.
        if (String.IsNullOrEmpty(content))
        {
            content = String.Empty;
        }
        String name = "report";
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add("roleid", UserManager.GetUserId().ToString());
        parameters.Add("criminal", roleid.ToString());
        parameters.Add("content", content);
        TalkingDataGA.OnEvent(name, parameters);
        // Message 362 with the stored role name confirms the report, and then the dialog fades
        // out.
        Callboard.Show(362, rolename);
        ModalMgr.Hide(this);
    }

    private void OnCancel(GameObject go)
    {
        ModalMgr.Hide(this);
    }

    public override void OnEnable()
    {
        base.OnEnable();

        //HUWUE渠道特殊设置
        if (ThirdPartyDelegate.Instance.PlatForm.Equals("$huwe"))
        {
            // On the matching platform, opening the dialog reports leaving the main UI and closing
            // it reports returning.
            AndroidDelegate androidDelegte = (AndroidDelegate)ThirdPartyDelegate.Instance;
            androidDelegte.OnLeaveMainUI();
        }
    }
    public override void OnDisable()
    {
        base.OnDisable();

        //HUWUE渠道特殊设置
        if (ThirdPartyDelegate.Instance.PlatForm.Equals("$huwe"))
        {
            AndroidDelegate androidDelegte = (AndroidDelegate)ThirdPartyDelegate.Instance;
            androidDelegte.OnStartMainUI();
        }
    }
}
