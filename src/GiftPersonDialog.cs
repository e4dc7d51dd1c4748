/*
 * Lets the player pick a friend or society member, either to give an item to or to invite to a
 * room or rank. Which one depends on the static style chosen before the dialog is enabled. The two
 * tabs fill a GiftPersonList through Switch. In Present style the members tab is paged and filled
 * later by OnPageChanged when SocietyManager reports a page. The present and invite buttons act on
 * the selected entry and hide the dialog once a request is sent.
 */
using System.Collections.Generic;
using UnityEngine;

public class GiftPersonDialog : Dialog
{
    public UIImageButton friends;
    public UIImageButton members;
    public GiftPersonList personList;

    public GameObject present;
    public GameObject invite;
    public GameObject cancel;

    public enum Style
    {
        Present,
        Invite_Room,
        Invite_Rank,
    }

    /// <summary>
    /// Static, so every instance shares it and it keeps its value between openings. OnEnable reads
    /// it to choose which action button is visible.
    /// </summary>
    [HideInInspector]
    public static Style style = Style.Present;

    public GameObject pages;
    public GameObject prev;
    public GameObject next;
    public UILabel pageInfo;
    /// <summary>
    /// Zero-based index of the members page being shown; the label displays it plus one.
    /// </summary>
    int curPage;

    public override void Awake()
    {
        UIEventListener.Get(friends.gameObject).onClick += OnFriends;
        UIEventListener.Get(members.gameObject).onClick += OnMembers;

        UIEventListener.Get(present).onClick += OnPresent;
        UIEventListener.Get(invite).onClick += OnInvite;
        UIEventListener.Get(cancel).onClick += OnCancel;
        UIEventListener.Get(prev).onClick += OnPrev;
        UIEventListener.Get(next).onClick += OnNext;
    }

    public override void OnEnable()
    {
        base.OnEnable();

        // Subscribed only while enabled and removed in OnDisable, so page results are not handled
        // while the dialog is hidden.
        SocietyManager.MemberPageChanged += OnPageChanged;

        present.SetActive(Style.Present == style);
        invite.SetActive(style == Style.Invite_Room || Style.Invite_Rank == style);

        // Each opening starts on the friends tab.
        Switch(0);
    }

    public override void OnDisable()
    {
        base.OnDisable();

        SocietyManager.MemberPageChanged -= OnPageChanged;
    }

    /// <summary>
    /// Needs a selected entry with data. Giving to oneself only shows a notice, and the item comes
    /// from GiftPersonData's static Type and ItemId.
    /// </summary>
    void OnPresent(GameObject go)
    {
        var t = personList.selectedItem;
        if (t != null && t.data != null)
        {
            if (UserManager.isOwner(t.data.roleid))
            {
                Callboard.Show(613);
            }
            else
            {
                GsServer.Instance.Send(new com.syvanex.shop.CsGiveItem(GiftPersonData.Type, GiftPersonData.ItemId, t.data.roleid));
                DialogMgr.Hide(this, false);
            }
        }
        else
        {
            Callboard.Show(458);
        }
    }

    void OnInvite(GameObject go)
    {
        var tem = personList.selectedItem;
        if (tem != null && tem.data != null)
        {
            var t = tem.data;
            // Someone already in the rank or room only gets a notice, and the dialog stays open.
            // Otherwise a notice is shown, the invite is sent and the dialog hides.
            if (style == Style.Invite_Rank)
            {
                if (RankManager.contains(t.roleid))
                {
                    Callboard.Show(86); //对方已经进入排行榜
                    return;
                }
                else
                {
                    Callboard.Show(139);
                    RankManager.RankInvite(t.roleid);
                }
            }
            else if (style == Style.Invite_Room)
            {
                if (CurrentRoom.instance.isExist(t.roleid))
                {
                    Callboard.Show(34); //对方已经进入房间
                    return;
                }
                else
                {
                    Callboard.Show(139);
                    FightManager.Invite(t.roleid, CurrentRoom.instance.id);
                }
            }
            DialogMgr.Hide(this, false);
        }
        else
        {
            Callboard.Show(35);	//请选择邀请玩家
        }
    }

    void OnCancel(GameObject go)
    {
        DialogMgr.Hide(this, false);
    }

    void OnFriends(GameObject go)
    {
        Switch(0);
    }

    /// <summary>
    /// The members tab needs society membership; without it only a notice is shown.
    /// </summary>
    void OnMembers(GameObject go)
    {
        if (!SocietyManager.HasJoin())
        {
            Callboard.Show(459);
        }
        else
        {
            Switch(1);
        }
    }

    /// <summary>
    /// Builds the list for tab 0 (friends) or tab 1 (society members), sorts it with
    /// GiftPersonData.CompareTo and starts rendering. In Present style the friends tab lists every
    /// friend, while the invite styles list only online friends. For members in Present style the
    /// list set here is empty, which clears the old rows until OnPageChanged delivers the requested
    /// page. The invite styles use the online society roles instead and skip the player's own role.
    /// </summary>
    void Switch(int type)
    {
        var collection = new List<GiftPersonData>();

        switch (type)
        {
            case 0:
                var friends = FriendManager.getFriends();
                if (style == Style.Present)
                {
                    foreach (var friend in friends)
                    {
                        var t = new GiftPersonData
                        {
                            roleid = friend.roleid,
                            prop = friend.property,
                            online = friend.online,
                            fightType = friend.fightType,
                        };
                        collection.Add(t);
                    }
                }
                else if (style == Style.Invite_Room || style == Style.Invite_Rank)
                {
                    foreach (var o in friends)
                    {
                        if (o.online)
                        {
                            var t = new GiftPersonData
                            {
                                roleid = o.roleid,
                                prop = o.property,
                                online = true,
                                fightType = o.fightType,
                            };
                            collection.Add(t);
                        }
                    }
                }

                this.friends.isPressed = true;
                members.isPressed = false;
                pages.SetActive(false);
                break;
            case 1:
                if (style == Style.Present)
                {
                    curPage = 0;
                    pages.SetActive(true);
                    // Resets to the first page; the result arrives through OnPageChanged.
                    RequestPage();
                }
                else if (style == Style.Invite_Room || style == Style.Invite_Rank)
                {
                    var roomroles = SocietyManager.OnlineRoles;
                    foreach (var role in roomroles)
                    {
                        if (UserManager.isOwner(role.Key)) continue;
                        // Members built here get no fightType, so they keep the constructor's -1.
                        var t = new GiftPersonData
                        {
                            roleid = role.Key,
                            prop = new com.syvanex.user.Property
                            {
                                name = role.Value.name,
                                vipstatus = role.Value.viplevel,
                                rank = role.Value.rank,
                                iconid = role.Value.icon,
                                monthcard = role.Value.monthcard,
                            },
                            online = true,
                        };
                        collection.Add(t);
                    }
                }

                this.friends.isPressed = false;
                members.isPressed = true;
                break;
        }

        collection.Sort();

        personList.SetDataSouce(collection);
        StartCoroutine(personList.RenderTask());
    }

    void UpdateTab()
    {
        // Uses the page total known at call time, so curPage 0 with 3 pages shows 1/3.
        pageInfo.text = string.Format("{0}/{1}", curPage + 1, SocietyManager.MemberPageTotal);
    }

    void RequestPage()
    {
        UpdateTab();
        SocietyManager.RequestPageMember(curPage, 2);
    }

    void OnPrev(GameObject go)
    {
        if (curPage < 1) return;
        --curPage;
        RequestPage();
    }

    void OnNext(GameObject go)
    {
        // Moves only while another page exists. With 3 pages, curPage 1 may advance to 2, but at 2
        // the check 2 > 1 blocks any further step.
        if (curPage > SocietyManager.MemberPageTotal - 2) return;
        ++curPage;
        RequestPage();
    }

    void OnPageChanged()
    {
        // Replies for any page other than the one currently wanted are ignored, so a late reply
        // after fast paging does not overwrite the list.
        if (SocietyManager.MemberPageIndex == curPage)
        {
            var collection = new List<GiftPersonData>();
            var members = SocietyManager.MemberPage;
            // Unlike Switch, this list is not sorted. Every member is marked online, and the rank
            // shown is cachelevel.
            foreach (var member in members)
            {
                if (UserManager.isOwner(member.roleid)) continue;
                var t = new GiftPersonData
                {
                    roleid = member.roleid,
                    prop = new com.syvanex.user.Property
                    {
                        name = member.name,
                        vipstatus = member.viplevel,
                        rank = member.cachelevel,
                        iconid = member.iconid,
                        monthcard = member.monthcard,
                    },
                    online = true,
                };
                collection.Add(t);
            }

            personList.SetDataSouce(collection);
            StartCoroutine(personList.RenderTask());
            
            // An empty first page means there are no other members, so the page controls are
            // hidden.
            if (curPage == 0 && collection.Count < 1)
            {
                pages.SetActive(false);
            }
        }
    }
}
