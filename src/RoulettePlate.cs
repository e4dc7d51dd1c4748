/*
 * Drives a roulette machine from ActivityManager events, subscribing while enabled and
 * unsubscribing when disabled. Normal plates spin when a lottery result arrives and chain one spin
 * per entry in ActivityManager.mylotterys; the Advanced plate fills the machine with gifts and
 * spins once per finished gift. Each completed spin shows an announcement or promotes the won
 * item, drops the list head, then starts the next spin or ends the run and raises Completed.
 * FixAnimation toggles flags shared with other managers around the spins.
 */
using System;
using UnityEngine;

public class RoulettePlate : MonoBehaviour
{
    public Type type;
    public UILabel gemPool;
    public RouletteMachine machine;
    bool successive;
    public static event Action Completed;
    public enum Type
    {
        Normal = 1,
        Silver,
        Golden,
        Advanced
    }
    public void OnEnable()
    {
        machine.Completed += RouletteCompleted;
        if (type == Type.Advanced) {
            // Fills the machine with current gift data at once, before any AdvancedGifts event
            // arrives.
            OnAdvancedGifts();
            ActivityManager.AdvancedGifts += OnAdvancedGifts;
            ActivityManager.FinishedGift += OnFinishedGift;
        } else {
            ActivityManager.LotteryDone += OnLotteryDone;
            ActivityManager.LotteryInfo += OnLotteryInfo;
        }
        if(gemPool != null) {
            gemPool.text = string.Empty;
        }
    }
    public void OnDisable()
    {
        machine.Completed -= RouletteCompleted;
        if (type == Type.Advanced) {
            ActivityManager.AdvancedGifts -= OnAdvancedGifts;
            ActivityManager.FinishedGift -= OnFinishedGift;
        } else {
            ActivityManager.LotteryDone -= OnLotteryDone;
            ActivityManager.LotteryInfo -= OnLotteryInfo;
        }
        // Restores automatic mode so a plate disabled mid-spin does not leave the shared flags
        // set.
        FixAnimation(true);
    }
    protected void OnLotteryDone()
    {
        var list = ActivityManager.mylotterys;
        if (list.Count > 0) {
            // Set once per run and reused for every chained spin; three queued results give true.
            successive = list.Count > 1;
            FixAnimation(false);
            // Passes -1 where the advanced path passes ActivityManager.GiftPos.
            machine.Startup(list[0].id, -1, successive);
        }
    }
    private void OnLotteryInfo()
    {
        if(gemPool != null) {
            string heros = Formatter.ToMiriade(ActivityManager.cashpool, 100000000);
            gemPool.text = heros;
        }
    }
    private void OnAdvancedGifts()
    {
        machine.Fill(ActivityManager.advancedGifts, ActivityManager.finishedGifts);
    }
    void OnFinishedGift()
    {
        var list = ActivityManager.mylotterys;
        if (list.Count > 0) {
            successive = false;
            FixAnimation(false);
            ActivityManager.AdvanceRolling = true;
            machine.Startup(list[0].id, ActivityManager.GiftPos, successive);
        }
    }
    void RouletteCompleted(int lotteryid)
    {
        var list = ActivityManager.mylotterys;
        if (list.Count > 0) {
            var gem = GameData.instance.GetGemLottery(lotteryid);
            // The value comes from the list head, which is assumed to match the lotteryid the
            // machine reports.
            var value = list[0].value;
            string announcement = WinnerInfo.From(lotteryid, value, true, true);
            if (!string.IsNullOrEmpty(announcement)) {
                Callboard.Show(announcement);
            } else if(gem != null && gem.itemNum > 0) {
                DepotManager.PromopItemTime(gem.item);
            }
            list.RemoveAt(0);
            // Advanced plates never chain: each FinishedGift event starts exactly one spin.
            if (list.Count > 0 && type != Type.Advanced) {
                machine.Startup(list[0].id, -1, successive);
            } else {
                FixAnimation(true);
                if(Completed != null) {
                    Completed();
                }
                // Completed has already been raised; the info request only follows when the gem
                // exists and has a nonzero broadcast.
                if(gem == null || gem.broadcast == 0)
                    return;
                ActivityManager.GoGemLotteryInfo(type);
            }
        }
    }
    /// <summary>
    /// False suspends dialog and legend popups and marks rolling; true reverses all of them.
    /// </summary>
    public void FixAnimation(bool auto)
    {
        DialogMgr.AutoQueuePop = auto;
        PromoteLegend.PopAuto = auto;
        ActivityManager.Rolling = !auto;
        ActivityManager.AdvanceRolling = !auto;
        RouletteCell.Waiting = !auto;
        if(!DialogMgr.IsEmpty) {
            machine.DestroyEffect(6U);
        }
    }
}
