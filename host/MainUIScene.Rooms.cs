using System;
using UnityEngine;
using static Scenes;

/// <summary>
/// The parts of the room and match screens: the lines' and rooms' lists with their items, a
/// room's two sides of member slots, the qualifying team's slots, the lists of the players to
/// invite and of the invitation, and the buttons of the room dialogs (each calls the dialog's
/// "on" + its name); a room's watcher has his panel (ObservePanel).
/// </summary>
public static partial class MainUIScene
{
    /// <summary>Member slots of a room side: half the largest player limit of the tables.</summary>
    const int SideSlots = 4;

    /// <summary>Member slots of a qualifying team (RankManager's team limit).</summary>
    const int TeamSlots = 4;

    static void FurnishRooms(Component screen)
    {
        switch (screen)
        {
            case LineWindow line:
                Items(List(line.gameObject, "lines", typeof(LineListMgr)), typeof(LineListItem));
                break;
            case LobbyWindow lobby:
                Items(lobby.list, typeof(BattleListItem));
                break;
            case RoomWindow room:
                room.police = Side(room, "police", 1);
                room.terrist = Side(room, "terrist", 2);
                Part(room, "observePanel", typeof(ObservePanel)).SetActive(false);
                break;
            case QualifyingWindow qualifying:
                qualifying.itemSlots = new QualifyingMember[TeamSlots];
                for (int i = 0; i < TeamSlots; i++)
                    qualifying.itemSlots[i] = Child(qualifying.gameObject, "Member" + i, true).AddComponent<QualifyingMember>();
                break;
            case GameInvitation invitation:
                List(invitation, "list", typeof(InviteListMgr));
                Items(invitation.list, typeof(BattleInvitationItem));
                Buttons(invitation, "Agree", "Ignore");
                break;
            case GiftPersonDialog people:
                List(people, "personList", typeof(GiftPersonList));
                Items(people.personList, typeof(GiftPersonItem));
                break;
            case BattleRoomDialog member:
                Buttons(member, "AddFriend", "Kick", "CheckEquipInfo", "Upgrade");
                break;
            case RankMatchDialog match:
                Buttons(match, "Cancel");
                break;
        }
    }

    /// <summary>
    /// A side of the room window: its slots, each showing a player's card or the button to move
    /// there.
    /// </summary>
    static BattleSide Side(RoomWindow room, string field, int sideid)
    {
        var side = Part(room, field, typeof(BattleSide)).GetComponent<BattleSide>();
        side.sideid = sideid;
        side.members = new MemberSideItem[SideSlots];
        for (int i = 0; i < SideSlots; i++)
        {
            var member = Child(side.gameObject, "Member" + i, false).AddComponent<MemberSideItem>();
            // the card's name label is named after its side, so the console tells the sides apart
            member.playerCard = Child(member.gameObject, "playerCard", true).AddComponent<PlayerCard>();
            member.playerCard.playerName = Label(member.playerCard.gameObject, field, null);
            side.members[i] = member;
        }
        return side;
    }

    /// <summary>
    /// The row a list clones for each entry (its listItemPrefab), with a collider taking the click
    /// that selects it, and the sprite marking the row chosen (its highlightPrefab). Both are
    /// prefab templates outside the scene, so a dialog switching on all its children when it opens
    /// (NGUITools.SetActive) shows no blank row.
    /// </summary>
    static void Items(Component list, Type row)
    {
        Items(list, row.Name + ": BoxCollider, " + row.Name);
    }
}
