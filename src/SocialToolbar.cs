/*
 * Opens social windows from toolbar callbacks; the clan entry picks the clan tab if the player has
 * joined and the apply tab otherwise.
 */
using UnityEngine;

public class SocialToolbar : IToolbar
{
    public void onClan()
    {
        ClanWindow.panelType = SocietyManager.HasJoin() ? 
            ClanWindow.PanelType.ClanTab : ClanWindow.PanelType.ApplyTab;
        WindowMgr.LoadWindow( "NewClanWindow" );
    }

    public void onFriend()
    {
        WindowMgr.LoadWindow("FriendWindow");
    }

    public void onMyCard()
    {
        WindowMgr.LoadWindow("MyCardWindow");
    }

    public void onRanking()
    {
        WindowMgr.LoadWindow("RankingWindow");
    }
}
