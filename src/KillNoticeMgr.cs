/*
 * Shows a kill feed in a fixed array of KillNoticeMsg slots, with the first msgCount slots in use.
 * A new kill fills the next slot. When every slot is full, the rows are shifted up by copying
 * content and the last slot is reused. FixedUpdate removes the oldest row after five seconds,
 * again by shifting and then hiding the last used slot.
 */
using System;
using client.data;
using UnityEngine;
using client;
using com.syvanex.data;
using DataPool = client.DataPool;

public class KillNoticeMgr : MonoBehaviour
{
    public KillNoticeMsg[] noticeMsgs;
    private int msgCount;

    public void Awake()
    {
        EventManager.AddListener(BattleEvent.Notice_Kill, onBattleKill);
    }

    public void OnDestroy()
    {
        EventManager.RemoveListener(BattleEvent.Notice_Kill, onBattleKill);
    }

    public void OnEnable()
    {
        msgCount = 0;
        HideAll();
    }

    public void FixedUpdate()
    {
        if (msgCount <= 0)
        {
            return;
        }
        KillNoticeMsg msg = noticeMsgs[0];
        // Only slot 0 is checked because it holds the oldest row. After the shift, the last used
        // slot duplicates the one before it, so that slot is hidden.
        if (Time.time >= msg.time + 5)
        {
            ScrollOne();
            noticeMsgs[msgCount - 1].Activate(false);
            msgCount--;
        }
    }

    private void onBattleKill(GameEvent evt)
    {
        KillNotice data = (KillNotice)evt.data;

        string killer = GetColorName(data.killerid);
        string deader = GetColorName(data.deadid);
        // Equal names, including both empty, drop the killer name.
        if (killer.Equals(deader))
        {
            killer = string.Empty;
        }
        string weapon;
        string sketchType = string.Empty;

        // The killer's Property.Sketch takes precedence. Otherwise the weapon item's sprite and
        // sketch type are used, and with neither the sprite name is "R.I.P".
        PlayerData killerdata = DataPool.GetPlayerData(data.killerid);
        if (killerdata != null && killerdata.Property != null)
        {
            weapon = killerdata.Property.Sketch;
        }
        else
        {
            Item item = GameData.instance.getItem(data.weaponid);
            if (item != null)
            {
                weapon = item.sketchSprite;
                sketchType = item.sketchType;
            }
            else
            {
                weapon = "R.I.P";
            }
        }

        // A killtype of 2 shows the headshot marker.
        AddMessage(killer, weapon, deader, sketchType, data.killtype == 2);
    }

    private void AddMessage(string killer, string weapon, string deader, string sketchType, bool headshot = false)
    {
        // For example, with 5 slots in use the shift drops slot 0, the count becomes 4, the new
        // message goes into slot 4, and the count returns to 5.
        if (msgCount >= noticeMsgs.Length)
        {
            ScrollOne();
            msgCount = noticeMsgs.Length - 1;
        }
        KillNoticeMsg msg = noticeMsgs[msgCount];
        msg.Clone(killer, weapon, deader, sketchType);
        msg.Activate(true, headshot);
        msgCount++;
    }

    private void ScrollOne()
    {
        for (int i = 0; i < msgCount - 1; i++)
        {
            noticeMsgs[i].Clone(noticeMsgs[i + 1]);
        }
    }

    private void HideAll()
    {
        msgCount = 0;
        for (int i = 0; i < noticeMsgs.Length; i++)
        {
            if (noticeMsgs[i].gameObject.activeSelf)
            {
                noticeMsgs[i].Activate(false);
            }
        }
    }

    private static string GetColorName(int roleid)
    {
        PlayerData data = DataPool.GetPlayerData(roleid);
        if (data == null)
        {
            return string.Empty;
        }

        // Side 1 uses text 311, side 2 uses text 312, and any other side uses text 313, each
        // formatted with the name.
        int textId = data.side == 1 ? 311 : (data.side == 2 ? 312 : 313);
        return TextPool.Get(textId, data.name);
    }
}
