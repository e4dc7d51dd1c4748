/*
 * Holds death-screen toolbar state: a list of navigable role ids with a cursor that starts at the
 * hero, a reborn action that buys a relive, and HP and armor labels filled from a role's player
 * data.
 */
using UnityEngine;
using client.data;
using System;
using System.Globalization;
using System.Collections.Generic;

public class BattleDeathToolbar : IToolbar
{
    public UILabel hp;
    public UILabel ac;

    public Countdown rebornTime;
    public FriendListItem playerInfo;

    private List<int> roleids;
    private int current = -1;

    public void SetNavigablePlayers(List<int> roles)
    {
        roleids = roles;
        // current is -1 when the hero is not in the list.
        current = roles.IndexOf(client.DataPool.HeroID);
    }

    public void onBack() { }
    public void onForward() { }

    public void onReborn()
    {
        com.syvanex.data.Price price = GameData.instance.getPrice(Reborn_Price_ID);
        // Checks the purchase with a count of 1 and invokes onRecover only when a handler is set.
        if (UserManager.CanBuy(price, 1) && GameUIFacade.onRecover != null)
            GameUIFacade.onRecover();
    }

    int Navigate(bool forward = true)
    {
        // Adding Count before the modulo keeps the index non-negative when stepping back: with 5
        // roles and current 0, back gives (0 - 1 + 5) % 5 = 4.
        current = (current + (forward ? 1 : -1) + roleids.Count) % roleids.Count;
        return roleids[current];
    }

    void UpdateInfo(int roleid)
    {
        PlayerData data = client.DataPool.GetPlayerData(roleid);
        if (data == null)
        {
            return;
        }
        hp.text = data.hp.ToString(CultureInfo.InvariantCulture);
        ac.text = data.ac.ToString(CultureInfo.InvariantCulture);
    }

    public const int Reborn_Price_ID = 5;
}
