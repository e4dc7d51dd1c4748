/*
 * Routes broadcast and reminder events to two on-screen boards while the bar is enabled. It
 * subscribes in OnEnable and unsubscribes in OnDisable. Common, lottery, priority and
 * anti-addiction texts each start a coroutine that waits until DialogMgr.AutoQueuePop is true,
 * then hands the text to rollingBoard with a type tag. Red-packet announcements and claim results
 * build their text from TextPool and go straight to redPacket.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using client;
using client.data;
using UnityEngine;

public class BoardBar : MonoBehaviour
{
    public NoticeBoard rollingBoard;
    public RedPacketBoard redPacket;

    /// <summary>
    /// The handlers added here must match the ones OnDisable removes, so that re-enabling the bar
    /// never adds a second copy. CheckTimeOn runs after TimeUp is hooked, so any TimeUp it raises
    /// right away already reaches OnRemindMessage.
    /// </summary>
    public void OnEnable()
    {
        UserManager.rollingMessageReceived += OnRollingMessage;
        // Lottery messages share the common handler, so they roll with the Common type.
        ActivityManager.LotteryMsg += OnRollingMessage;
        TalkManager.LabaMessage += OnPriorityMessage;
        AntiAddictionSystem.TimeUp += OnRemindMessage;
        ActivityManager.RedPacket += OnRedPacketMsg;
        ActivityManager.RedPacketRet += OnRedPacketRet;
        AntiAddictionSystem.CheckTimeOn();
    }

    public void OnDisable()
    {
        UserManager.rollingMessageReceived -= OnRollingMessage;
        ActivityManager.LotteryMsg -= OnRollingMessage;
        TalkManager.LabaMessage -= OnPriorityMessage;
        AntiAddictionSystem.TimeUp -= OnRemindMessage;
        ActivityManager.RedPacket -= OnRedPacketMsg;
        ActivityManager.RedPacketRet -= OnRedPacketRet;
    }

    private void OnRollingMessage(string message)
    {
        // StartCoroutine fails on an inactive GameObject, so messages that arrive while the bar is
        // hidden are dropped.
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(Rolling(message, NoticeBoard.Type.Common));
        }
    }

    private void OnPriorityMessage(string message)
    {
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(Rolling(message, NoticeBoard.Type.Laba));
        }
    }

    private void OnRemindMessage(string message)
    {
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(Rolling(message, NoticeBoard.Type.Remind));
        }
    }

    /// <summary>
    /// Each message waits in its own coroutine, checking once per fixed update until
    /// DialogMgr.AutoQueuePop is true.
    /// </summary>
    private IEnumerator Rolling(string msg, NoticeBoard.Type type)
    {
        while (!DialogMgr.AutoQueuePop)
        {
            yield return new WaitForFixedUpdate();
        }
        rollingBoard.Startup(msg, type);
    }

    private void OnRedPacketMsg(HongbaoData brd)
    {
        // With a sender name, RP_FROM is filled with the name and sumticket. With a null or empty
        // name, RP_UP_TOP gets only sumticket.
        var message = !string.IsNullOrEmpty(brd.data.name)
            ? TextPool.Get(BoardText.RP_FROM, brd.data.name, brd.data.sumticket)
            : TextPool.Get(BoardText.RP_UP_TOP, brd.data.sumticket);
        redPacket.Startup(brd.data.hongbaoid, message, brd.Remain);
    }

    private void OnRedPacketRet(int amount)
    {
        // Zero or a negative amount counts as a miss, and Finish is told false. For example, 0
        // gives RP_MISSED and false, while 5 gives RP_GOT with 5 and true.
        var message = amount <= 0 ? TextPool.Get(BoardText.RP_MISSED) : TextPool.Get(BoardText.RP_GOT, amount);
        redPacket.Finish(message, amount > 0);
    }
}
