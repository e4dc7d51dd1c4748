/*
 * Runs one text-input dialog that serves five jobs: reporting a player, renaming the current room,
 * setting a room key, entering a room password, and entering a spectator password. A caller first
 * picks the job with one of the Set methods. That method records the target ids and the mode, and
 * sets the title, the placeholder and an empty input. OnConfirm then branches on the stored mode,
 * validates the text, and sends the matching request. Any path that gets past validation hides the
 * dialog through ModalMgr.
 */
using com.syvanex.data;
using System;
using System.Collections.Generic;
using UnityEngine;

public class InputModal : BaseModal
{

    public enum Type
    {
        Report,
        Title,
        Key,
        Password,
        WatchRoom
    }

    /// <summary>
    /// Only the Set methods assign this mode. Until one of them runs it holds the enum's default,
    /// Report.
    /// </summary>
    private Type type;
    public GameObject confirm;
    public GameObject cancel;
    public UIInput input;
    public UILabel title;
    /// <summary>
    /// Each of these ids is -1 until a Set method assigns it. None of them is cleared afterwards,
    /// so a value can carry over into a later use of the dialog.
    /// </summary>
    private int roleid = -1;
    private string rolename = String.Empty;
    private int roomid = -1;
    private int friendid = -1;
    public void SetCriminal(int rid, string rname)
    {
        roleid = rid;
        rolename = rname;
        type = Type.Report;
        title.text = TextPool.Get(466);
        input.defaultText = TextPool.Get(467);
        input.text = string.Empty;
    }

    /// <summary>
    /// Both ids are overwritten here, which lets the Password branch tell a friend join (frid other
    /// than -1) from a plain room join.
    /// </summary>
    public void SetPassword(int rmid, int frid)
    {
        roomid = rmid;
        friendid = frid;
        type = Type.Password;
        title.text = TextPool.Get(465);
        input.defaultText = TextPool.Get(464);
        input.text = string.Empty;
    }

    public void SetKey()
    {
        type = Type.Key;
        title.text = TextPool.Get(465);
        input.defaultText = TextPool.Get(464);
        input.text = string.Empty;
    }
    public void SetTitle()
    {
        type = Type.Title;
        title.text = TextPool.Get(510);
        input.defaultText = TextPool.Get(511);
        input.text = string.Empty;
    }

    /// <summary>
    /// Reuses the password prompt texts. Only roomid is updated; friendid keeps whatever value it
    /// had before.
    /// </summary>
    public void SetWatchRoom(int id)
    {
        roomid = id;
        type = Type.WatchRoom;
        title.text = TextPool.Get(465);
        input.defaultText = TextPool.Get(464);
        input.text = string.Empty;
    }

    /// <summary>
    /// Handlers are attached once in Awake, so they are not duplicated however often the dialog is
    /// reopened.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(confirm).onClick += OnConfirm;
        UIEventListener.Get(cancel).onClick += OnCancel;
    }

    private void OnConfirm(GameObject go)
    {
        String content = input.text;
        switch (type)
        {
            // When the text is empty, the report title text is shown as a hint and the method
            // returns before the dialog is hidden. This keeps the dialog open so the user can
            // type.
            case Type.Report:
                if (String.IsNullOrEmpty(content))
                {
                    Callboard.Show(TextPool.Get(466));
                    return;
                }
                String name = "report";
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                parameters.Add("roleid", UserManager.GetUserId().ToString());
                parameters.Add("criminal", roleid.ToString());
                parameters.Add("content", content);
                // The report is logged twice, once as an analytics event and once as a report
                // request to the game server for the current room. After that a confirmation
                // naming the reported role is shown.
                TalkingDataGA.OnEvent(name, parameters);
                GsServer.Instance.Send(new com.syvanex.fight.CsReport(0, roleid, content, CurrentRoom.instance.id));
                Callboard.Show(362, rolename);
                break;
            case Type.Title:
                // The check runs on a trimmed copy, but the raw text is what gets sent. For
                // example, "  ab  " passes and reaches ChangeTitle with its spaces still in place.
                if (!CheckTitle(content)) return;
                FightManager.ChangeTitle(CurrentRoom.instance.id, content);
                break;
            case Type.Key:
                if (!CheckPassword(content)) return;
                FightManager.EncryptRoom(CurrentRoom.instance.id, content);
                break;
            case Type.Password:
                if (!CheckPassword(content)) return;
                Window window = WindowMgr.current;
                // Nothing is sent when there is no current window. Either way the dialog still
                // hides at the end.
                if (window != null)
                {
                    // A friend id takes precedence over a room id. When both are -1, no join
                    // request is made.
                    if (friendid != -1)
                        FightManager.JoinFriendRoomPassword(friendid, content);
                    else if (roomid != -1)
                        FightManager.JoinRoomPassword(roomid, content);
                }
                break;
            case Type.WatchRoom:
                if (!CheckPassword(content)) return;
                FightManager.WatchRoom(roomid, content);
                break;
        }
        ModalMgr.Hide(this);
    }
    private void OnCancel(GameObject go)
    {
        ModalMgr.Hide(this);
    }
    /// <summary>
    /// On the platform this string names, the delegate is told the main UI is being left. OnDisable
    /// reverses that call.
    /// </summary>
    public override void OnEnable()
    {
        base.OnEnable();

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
    public static bool CheckPassword(String src)
    {
        int pwd;
        // Only 1 to 4 characters with no surrounding whitespace that parse as an Int32 are
        // accepted. "0427" passes, " 42" fails the trim test, "12345" fails on length, and "-12"
        // passes because TryParse accepts a sign.
        if (src.Length == 0 || src.Length > 4 || src.Length != src.Trim().Length || !Int32.TryParse(src, out pwd))
        {
            Callboard.Show(464);
            return false;
        }
        return true;
    }
    public static bool CheckTitle(String src)
    {
        // Trimming means whitespace alone counts as empty. "   " becomes "" and is rejected with
        // message 511.
        src = src.Trim();
        if (src.Length == 0 || src.Length > 10)
        {
            Callboard.Show(511);
            return false;
        }
        return true;
    }
}
