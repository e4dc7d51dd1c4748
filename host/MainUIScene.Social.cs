using System;
using UnityEngine;
using static Scenes;

/// <summary>
/// The social screens of the "MainUI" scene: the friend window's list, the dialogs of adding a
/// friend, the friend requests and the blacklist, and the rows their lists clone.
/// </summary>
public static partial class MainUIScene
{
    /// <summary>
    /// Dialog key and class: the friend dialogs the friend window opens, and the request dialog
    /// FriendManager queues when a player asks.
    /// </summary>
    static readonly string[,] socialDialogs =
    {
        { "AddFriend", "AddFriendDialog" },
        { "FriendRequestList", "FriendRequestList" },
        { "FriendRequestDialog", "FriendRequestDialog" },
        { "BlackList", "BlackList" },
    };

    static void BuildSocial(GameObject chat, GameObject dialogRoot, GameObject modalRoot)
    {
        for (int i = 0; i < socialDialogs.GetLength(0); i++)
        {
            var go = Child(dialogRoot, socialDialogs[i, 0], false);
            go.AddComponent<UIPanel>();
            Furnish(Add(go, socialDialogs[i, 1]));
        }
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
                List(requests.gameObject, "list", typeof(FriendRequestListMgr));
                Rows(requests.GetComponentInChildren<FriendRequestListMgr>(true), typeof(FriendRequestItem));
                Buttons(requests, "Accept", "Ignore", "View", "Close");
                break;
            case BlackList blacks:
                List(blacks, "listMgr", typeof(BlackListMgr));
                Rows(blacks.listMgr, typeof(BlacklistItem));
                Buttons(blacks, "Relieve", "Close");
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
