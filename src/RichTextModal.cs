using com.syvanex.data;
using System;
using UnityEngine;

/// <summary>
/// Edits either a broadcast "speaker" message or the society notice. The mode and the prefilled
/// notice are static fields that the caller must set before the modal is enabled, because OnEnable
/// reads them. Each mode shows only its own send button. Both submit paths filter the text, limit
/// it to 50 characters, and hide the dialog on success.
/// </summary>
public class RichTextModal : BaseModal
{
    public enum Type
    {
        Speaker,
        Noticer
    }
    public UILabel title;
    public UIInput input;
    public GameObject doSpeaker;
    public GameObject confirm;
    public GameObject cancel;
    public UILabel price;

    /// <summary>
    /// These are static, so one value is shared by every instance and stays set between openings.
    /// </summary>
    public static Type type;
    public static String defaultNotice = String.Empty;

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(doSpeaker).onClick += OnSpeaker;
        UIEventListener.Get(confirm).onClick += OnConfirm;
        UIEventListener.Get(cancel).onClick += OnCancel;
        input.activeColor = Color.white;
    }

    public override void OnEnable()
    {
        base.OnEnable();

        input.text = String.Empty;

        // Speaker mode only sets a placeholder. Noticer mode prefills the current notice when one
        // is given, and otherwise shows placeholder 506.
        switch (type)
        {
            case Type.Speaker:
                input.defaultText = TextPool.Get(456);
                break;
            case Type.Noticer:
                if (String.IsNullOrEmpty(defaultNotice))
                {
                    input.defaultText = TextPool.Get(506);
                }
                else
                {
                    input.text = defaultNotice;
                }
                break;
        }
        // Only one submit button is visible, so each mode reaches exactly one of OnSpeaker and
        // OnConfirm.
        doSpeaker.gameObject.SetActive(Type.Speaker == type); 
        confirm.gameObject.SetActive(Type.Noticer == type);
        //HUWUE渠道特殊设置
        if (ThirdPartyDelegate.Instance.PlatForm.Equals("$huwe"))
        {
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

    private void OnSpeaker(GameObject go)
    {
        // Filtering happens before validation, so the length limit applies to the filtered text.
        String contend = Formatter.Filter(input.text, true, true);
        if (CheckContent(contend, 456, 50))
        {
            GsServer.Instance.Send(new com.syvanex.chat.CsBroadcastMessage(contend, 1));
            ModalMgr.Hide(this);
        }
    }

    private void OnConfirm(GameObject go)
    {
        String contend = Formatter.Filter(input.text, false, false);
        if (!CheckContent(contend, 456, 50))
        {
            return;
        }
		// A change request is sent only when the text differs from the society's current notice.
		// An unchanged notice just closes the dialog.
		if (!SocietyManager.SocietyInfo.notice.Equals(contend))
        {
            SocietyManager.ChangeNotice(contend);
        }
        ModalMgr.Hide(this);
    }

    private void OnCancel(GameObject go)
    {
        ModalMgr.Hide(this);
    }

    /// <summary>
    /// An empty value shows emptyid. A longer one shows 480 with the limit; for example, 51
    /// characters with maxid 50 shows message 480 with 50.
    /// </summary>
    private bool CheckContent(String content, int emptyid, int maxid)
    {
        if (String.IsNullOrEmpty(content))
        {
            Callboard.Show(emptyid);
            return false;
        }
        if (content.Length > maxid)
        {
            Callboard.Show(480, maxid);
            return false;
        }
        return true;
    }

}
