/*
 * Starts up to two coroutines on enable, each of which queues a reminder dialog. The enhance
 * prompt waits until Deblocker.UserLevel reaches 8. The equip prompt needs three UserManager flags
 * already set and fires when ranknum plus roomnum equals 1. Both first wait for
 * UserPrompts.ServerResponsed. They then poll once a second until the UI is quiet and the current
 * window is not one of the listed purchase or upgrade windows. The lifetime counters cap how often
 * each coroutine is started, and the daily counters end each loop.
 */
using System.Collections;
using UnityEngine;

public class PromptMgr : MonoBehaviour
{
    protected void OnEnable()
    {
        // A coroutine is started only while its lifetime count is below 2, and the check repeats
        // on every enable.
        if (UserPrompts.EnhanceCounts < 2)
            StartCoroutine(EnhancePrompt());

        if (UserPrompts.EquipCounts < 2)
            StartCoroutine(EquipPrompt());
    }

    IEnumerator EnhancePrompt()
    {
        // The level is polled once a minute, so the prompt can lag reaching level 8 by up to 60
        // seconds.
        while (Deblocker.UserLevel < 8)
            yield return new WaitForSeconds(60);
        // Checked every physics step, so the daily counters below are not read before the server
        // flag is set.
        while (!UserPrompts.ServerResponsed)
            yield return new WaitForFixedUpdate();
        while (UserPrompts.TodayEnhances < 1)
        {
            if (!IsEnhancePromptOn)
            {
                // Blocked by the UI state: the check is retried a second later and no counter is
                // touched.
                yield return new WaitForSeconds(1); continue;
            }
            if (UserManager.GetHornor() < 500)
            {
                // Below 500 the check repeats after a minute.
                yield return new WaitForSeconds(60); continue;
            }
            // The counters go up before the dialog is queued, so with TodayEnhances now 1 the loop
            // ends after the next wait unless the counter is reset meanwhile.
            UserPrompts.TodayEnhances++;
            DialogMgr.queueDialog("EnhanceRecommender", false);
            UserPrompts.EnhanceCounts++;
            // Waits in 5-second steps while a window animates or the current window is rendering,
            // then sleeps an hour before the loop condition is checked again.
            while (WindowMgr.isAnimationPlaying
                || WindowMgr.current != null && WindowMgr.current.IsRendering)
                yield return new WaitForSeconds(5);
            yield return new WaitForSeconds(3600);
        }
    }

    IEnumerator EquipPrompt()
    {
        // Unless all three flags are set, the coroutine ends at once, and it is not retried until
        // OnEnable runs again.
        while (!UserManager.isGreenBuyCleared
            || !UserManager.isGreenEquipCleared
            || !UserManager.isGreenHandFinished)
            yield break;
        while (!UserPrompts.ServerResponsed)
            yield return new WaitForFixedUpdate();
        while (UserPrompts.TodayEquips < 1)
        {
            if (!IsEquipPromptOn)
            {
                yield return new WaitForSeconds(1); continue;
            }
            // True only when the sum is exactly 1, for example 1 and 0; a sum of 0 or 2 takes the
            // hour-long wait.
            bool shouldBing = (UserManager.fightStat.ranknum
                                + UserManager.fightStat.roomnum) == 1;
            if (shouldBing)
            {
                UserPrompts.TodayEquips++;
                UserPrompts.EquipCounts++;
                DialogMgr.queueDialog("Remainder", false);
                UserPrompts.TodayWins = 0;
                UserPrompts.TodayLoses = 0;
                // TodayEquips is now 1, so after this minute's wait the loop exits unless the
                // counter is reset.
                yield return new WaitForSeconds(60);
            }
            else
                yield return new WaitForSeconds(3600);
        }
    }

    bool IsEnhancePromptOn
    {
        get
        {
            return IsNonDisturbing
                && !IsConsuming
                && !IsEnhancing;
        }
    }

    bool IsEquipPromptOn
    {
        get
        {
            // Besides the shared checks, the equip prompt is held back while the room, qualifying
            // or bot windows are current.
            Window window = WindowMgr.current;
            if (window != null
                && (window.name.Equals("RoomWindow")
                    || window.name.Equals("QualifyingWindow")
                    || window.name.Equals("BotLevelWindow")
                    || window.name.Equals("BotRoomWindow")))
                return false;
            return IsNonDisturbing
                && !IsConsuming
                && !IsEnhancing;
        }
    }

    bool IsConsuming
    {
        get
        {
            Window window = WindowMgr.current;
            // The current window's name must match one of seven names exactly; a null current
            // window counts as not consuming.
            if (window != null
                && (window.name.Equals("RechargeWindow")
                    || window.name.Equals("ShopWindow")
                    || window.name.Equals("RouletteWindow")
                    || window.name.Equals("ActivityForm")
                    || window.name.Equals("BarrackWindow")
                    || window.name.Equals("RolePurchase")
                    || window.name.Equals("WeekCardWindow")))
                return true;
            return false;
        }
    }

    bool IsEnhancing
    {
        get
        {
            Window window = WindowMgr.current;
            if (window != null
                && (window.name.Equals("UpgradeListWindow")
                    || window.name.Equals("PromoteWindow")
                    || window.name.Equals("NewPromoteWindow")
                    || window.name.Equals("EquipWindow")))
                return true;
            // Besides the four windows, a current FormMgr form named SlotForm also counts as
            // enhancing.
            FForm form = FormMgr.Current;
            if (form != null
                && form.name.Equals("SlotForm"))
                return true;
            return false;
        }
    }

    bool IsNonDisturbing
    {
        get
        {
            // All three managers must report empty, so a prompt is never queued over an open
            // dialog, form or modal.
            return UserManager.isGreenHandFinished
                && DialogMgr.IsEmpty
                && FormMgr.IsEmpty
                && ModalMgr.IsEmpty;
        }
    }
}
