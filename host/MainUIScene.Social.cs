using System;
using UnityEngine;
using static Scenes;

/// <summary>
/// The social screens of the "MainUI" scene: the chat box (the brief line of the last world message
/// and the board it expands into), the friend window's list, the dialogs of adding a friend, the
/// friend requests and the blacklist, the modals of a chat line's talker and of the gender, and the
/// rows their lists clone.
/// </summary>
public static partial class MainUIScene
{
    /// <summary>
    /// Dialog key and class: the friend dialogs the friend window opens, the request dialog
    /// FriendManager queues when a player asks, and the profile ViewManager shows.
    /// </summary>
    static readonly string[,] socialDialogs =
    {
        { "AddFriend", "AddFriendDialog" },
        { "FriendRequestList", "FriendRequestList" },
        { "FriendRequestDialog", "FriendRequestDialog" },
        { "BlackList", "BlackList" },
        { "RoleInfo", "RoleInfoDialog" },
    };

    /// <summary>
    /// Modal key and class: what can be done with the talker of a chat line, and the role's gender.
    /// </summary>
    static readonly string[,] socialModals =
    {
        { "ChatShortcut", "ChatShortcutModal" },
        { "Gender", "GenderModal" },
    };

    static void BuildSocial(GameObject chat, GameObject dialogRoot, GameObject modalRoot)
    {
        Screens(dialogRoot, socialDialogs);
        Screens(modalRoot, socialModals);

        var brief = Child(chat, "brief", true).AddComponent<ChatBrief>();
        brief.talkName = Label(brief.gameObject, "talkName", null);
        brief.talkName.font = UIFont.myh;

        var board = Child(chat, "board", false);
        chat.GetComponent<ChatContainer>().board = board;
        var talk = board.AddComponent<TalkBoard>();
        UIInput typed = Input(board, "chatInput");
        talk.input = typed.gameObject.AddComponent<ChatUIInput>();
        talk.input.input = typed;
        // the emotion picker stays hidden until asked for
        talk.emotion = Child(board, "emotion", false).AddComponent<Emotion>();
        List(talk, "list", typeof(TalkContentList));
        Rows(talk.list, typeof(TalkContentItem));
    }

    static void FurnishSocial(Component screen)
    {
        switch (screen)
        {
            case FriendWindow friends:
                Toolbar(friends, "socialToolbar", typeof(SocialToolbar), socialTabs);
                List(friends, "list", typeof(FriendListMgr));
                Rows(friends.list, typeof(FriendListItem));
                break;
            case AddFriendDialog add:
                Buttons(add, "Add", "Close");
                break;
            case FriendRequestList requests:
                Rows(List(requests.gameObject, "list", typeof(FriendRequestListMgr)), typeof(FriendRequestItem));
                Buttons(requests, "Accept", "Ignore", "View", "Close");
                break;
            case BlackList blacks:
                List(blacks, "listMgr", typeof(BlackListMgr));
                Rows(blacks.listMgr, typeof(BlacklistItem));
                Buttons(blacks, "Relieve", "Close");
                break;
            case HeadIconSelectDialog heads:
                List(heads, "headIconTable", typeof(HeadIconTableComponent));
                Rows(heads.headIconTable, typeof(HeadIconTableItem));
                Buttons(heads, "Confirm", "Close");
                break;
            case RoleInfoDialog info:
                Buttons(info, "Close");
                break;
            case ChatShortcutModal shortcut:
                // the two actions it turns off for a friend or on their own channel
                Part(shortcut, "friend", typeof(BoxCollider), typeof(UIButton));
                Part(shortcut, "whisper", typeof(BoxCollider), typeof(UIButton));
                break;
            case GenderModal gender:
                UIEventListener.Get(Child(gender.gameObject, "Close", true)).onClick += go => gender.onClose();
                break;
        }
    }

    /// <summary>
    /// The row a list clones for each entry (its listItemPrefab): an inactive object under the list
    /// with the row's component and a collider taking the click that selects it, Engine.Wire giving
    /// the row's labels and icons; and the sprite marking the row selected (its highlightPrefab).
    /// </summary>
    static void Rows(Component list, Type row)
    {
        var template = Child(list.gameObject, "Row", false);
        template.AddComponent<BoxCollider>();
        template.AddComponent(row);
        list.GetType().GetField("listItemPrefab").SetValue(list, template);
        var highlight = Child(list.gameObject, "Highlight", false);
        highlight.AddComponent<UISprite>();
        list.GetType().GetField("highlightPrefab").SetValue(list, highlight);
    }

    /// <summary>
    /// The buttons of a dialog: each calls the dialog's "on" + its name.
    /// </summary>
    static void Buttons(Component dialog, params string[] names)
    {
        foreach (string name in names)
            Button(dialog.gameObject, name);
    }
}
