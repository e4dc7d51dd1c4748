using System;
using System.Collections.Generic;
using com.syvanex.data;
using com.syvanex.equip;

/// <summary>
/// Strengthening the weapons: research points won on the slot machine ("SlotForm") and spent on a
/// weapon's research progress, the promotion of a fully researched weapon to its next version
/// (with the pieces it needs), and the parts (pieces) fused into guns or sold.
/// </summary>
public static class Strengthener
{
    /// <summary>
    /// Honor one stake costs; a gem stake costs one gem a time.
    /// </summary>
    public const int PriceHonor = 100;

    /// <summary>
    /// A run of spins pauses on a result with this many matching reels, so the extra reel may be
    /// tried on it.
    /// </summary>
    public const int PauseSames = 2;

    /// <summary>
    /// Extra reel spins one result may have.
    /// </summary>
    public const int MaxAppends = 3;

    /// <summary>
    /// The points one stake wins by the matching reels (none, a pair, three, four), as the form
    /// previews them and the game server pays them.
    /// </summary>
    public static readonly int[] Odds = { 200, 200, 1000, 10000, 100000 };

    /// <summary>
    /// Texts shown when the pieces' gun is owned already (the shop's), when the points or the pieces
    /// are short, when a spin is refused
    /// (5140 + ScSlotMachineFailRes result), when parts are sold and when points are sold
    /// (5150 + ScSaleStudyPoint result).
    /// </summary>
    const int TextOwned = 81;
    const int TextNoPoints = 5135;
    const int TextNotReady = 5136;
    const int TextFewPieces = 5137;
    const int TextSpinFailed = 5140;
    const int TextPartsSold = 5145;
    const int TextPointsSold = 5150;

    /// <summary>
    /// The reels of the last spin (SlotMachine ids) and the extra reel (0 before it spun).
    /// </summary>
    static readonly List<int> reels = new List<int>();

    /// <summary>
    /// Gun (item) id to its research progress.
    /// </summary>
    static readonly Dictionary<int, int> progress = new Dictionary<int, int>();

    static int moneyType = CsSlotMachineStart.TYPE_HONOR;

    /// <summary>
    /// The stake's multiple: 1, 10 or 100.
    /// </summary>
    public static int multiple = 1;

    /// <summary>
    /// Unspent research points.
    /// </summary>
    public static int studyPoint;

    public static int slot4;

    /// <summary>
    /// Extra reel spins left on this result.
    /// </summary>
    public static int AppSurplus;

    /// <summary>
    /// Spins left in a run, and whether a run of several spins is going.
    /// </summary>
    public static int MultiTimes;
    public static bool Mutiple;

    /// <summary>
    /// The weapon model the upgrade window shows, and the page of the parts carousel.
    /// </summary>
    public static int PromoteType;
    public static int currentPage;

    /// <summary>
    /// The upgrade window animates a research or a promotion.
    /// </summary>
    public static bool AdvanceRolling;

    public static event Action<int> StudyPoint;

    /// <summary>
    /// A spin's three reels, the extra reel, and the points won when the result was taken.
    /// </summary>
    public static event Action<int, int, int> ThriceSlot;
    public static event Action<int> ExtraSlot;
    public static event Action<int> SlotEnd;

    /// <summary>
    /// A gun was researched (gun id, progress) or promoted (the new gun id).
    /// </summary>
    public static event Action<int, int> ProgressGun;
    public static event Action<int> PromoteGun;

    /// <summary>
    /// Pieces were fused into their gun: the piece id.
    /// </summary>
    public static event Action<int> GunFusion;

    /// <summary>
    /// The owned version of the model shown; -1 when none is owned.
    /// </summary>
    public static int CurrentVersion
    {
        get { return DepotManager.GetCurrentVersion(PromoteType); }
    }

    /// <summary>
    /// The part (version) of the model shown: the owned one, else the first; and those after and
    /// before it.
    /// </summary>
    public static Part CurrentPart
    {
        get { return PartOf(Math.Max(CurrentVersion, 0)); }
    }

    public static Part NextPart
    {
        get { return PartOf(Math.Max(CurrentVersion, 0) + 1); }
    }

    public static Part PrevPart
    {
        get
        {
            Part part = CurrentPart;
            return part != null ? ResearchData.GetPrevious(part.id) : null;
        }
    }

    static Part PartOf(int version)
    {
        if (!ResearchData.PartGroups.ContainsKey(PromoteType))
            return null;
        return ResearchData.GetPart(ResearchData.GetPIDByVersion(PromoteType, version));
    }

    public static int GetGunProgress(int gunid)
    {
        int value;
        progress.TryGetValue(gunid, out value);
        return value;
    }

    /// <summary>
    /// The pieces of a part held.
    /// </summary>
    public static int GetPieces(Part part)
    {
        com.syvanex.item.Item item = DepotManager.GetDynamic(part.pieceId);
        return item != null ? item.subcount : 0;
    }

    /// <summary>
    /// The fusion a piece counts toward while its gun is not owned yet.
    /// </summary>
    public static Fusion NoFused(int pieceid)
    {
        Fusion fusion = GameData.instance.GetFusion(pieceid);
        return fusion != null && !DepotManager.Contains(fusion.itemId) ? fusion : null;
    }

    /// <summary>
    /// Fuses the pieces into their gun once enough are held; false, with the player told, when they
    /// are short or the gun is owned already.
    /// </summary>
    public static bool GoFusion(int pieceid)
    {
        Fusion fusion = NoFused(pieceid);
        if (fusion == null)
        {
            Callboard.Show(TextOwned);
            return false;
        }
        com.syvanex.item.Item item = DepotManager.GetDynamic(pieceid);
        int held = item != null ? item.subcount : 0;
        if (held < fusion.number)
        {
            Callboard.Show(TextFewPieces, held, fusion.number);
            return false;
        }
        GsServer.Instance.Send(new CsPartsHecheng(pieceid));
        return true;
    }

    /// <summary>
    /// Spends research points on the part shown; false when they are short.
    /// </summary>
    public static bool GoProgress(int price)
    {
        Part part = CurrentPart;
        if (part == null)
            return false;
        if (studyPoint < price)
        {
            Callboard.Show(TextNoPoints);
            return false;
        }
        GsServer.Instance.Send(new CsGunResearch(part.id));
        return true;
    }

    /// <summary>
    /// Promotes the part shown to its next version once researched and with its pieces; false when
    /// it cannot be.
    /// </summary>
    public static bool GoPromote()
    {
        Part part = CurrentPart;
        Part next = NextPart;
        if (part == null || next == null)
            return false;
        if (GetGunProgress(part.id) < part.maxHolding || GetPieces(part) < part.parts)
        {
            Callboard.Show(TextNotReady);
            return false;
        }
        GsServer.Instance.Send(new CsTransform(part.id, next.id));
        return true;
    }

    public static void GunProgress(Dictionary<int, int> guns)
    {
        progress.Clear();
        foreach (KeyValuePair<int, int> pair in guns)
            progress[pair.Key] = pair.Value;
    }

    public static void GunResearch(int gunid, int value)
    {
        progress[gunid] = value;
        if (ProgressGun != null) ProgressGun(gunid, value);
    }

    public static void GunPromote(int newgunid)
    {
        if (PromoteGun != null) PromoteGun(newgunid);
    }

    public static void SynPoint(int point)
    {
        studyPoint = point;
        if (StudyPoint != null) StudyPoint(point);
    }

    /// <summary>
    /// Research points sold for honor.
    /// </summary>
    public static void SalePoint(int result, int usedpoint, int addhonor)
    {
        Callboard.Show(TextPointsSold + result, usedpoint, addhonor);
    }

    public static void Response(ScSellParts sold)
    {
        Item item = GameData.instance.getItem(sold.partsid);
        Callboard.Show(TextPartsSold, item != null ? item.name : string.Empty, sold.number);
    }

    public static void Response(ScPartsHecheng fused)
    {
        if (GunFusion != null) GunFusion(fused.partsid);
    }

    /// <summary>
    /// Clears the stake back to one honor stake.
    /// </summary>
    public static void ResetBet()
    {
        moneyType = CsSlotMachineStart.TYPE_HONOR;
        multiple = 1;
    }

    /// <summary>
    /// Stakes honor (type 1, amount in honor) or gems (type 0, amount in gems).
    /// </summary>
    public static void DoStake(int type, int amount)
    {
        moneyType = type;
        multiple = type == CsSlotMachineStart.TYPE_HONOR ? Math.Max(1, amount / PriceHonor) : amount;
    }

    /// <summary>
    /// Spins the three reels; first starts a run of times spins. False when the stake cannot be
    /// paid.
    /// </summary>
    public static bool GoStart(int times, bool first)
    {
        if (first)
        {
            MultiTimes = times;
            Mutiple = times > 1;
        }
        bool paid = moneyType == CsSlotMachineStart.TYPE_HONOR
            ? UserManager.GetHornor() >= PriceHonor * multiple
            : UserManager.GetGem() >= multiple;
        if (!paid)
        {
            Callboard.Show(TextSpinFailed + ScSlotMachineFailRes.ERR_NORMB);
            return false;
        }
        GsServer.Instance.Send(new CsSlotMachineStart(moneyType, multiple));
        return true;
    }

    /// <summary>
    /// Spins the extra reel.
    /// </summary>
    public static void GoExtra()
    {
        GsServer.Instance.Send(new CsSlotMachineAdd());
    }

    /// <summary>
    /// Takes the result's points.
    /// </summary>
    public static void GoEnd()
    {
        GsServer.Instance.Send(new CsSlotMachineEnd());
    }

    public static void Start(int spinMultiple, List<int> selectids)
    {
        multiple = spinMultiple;
        reels.Clear();
        reels.AddRange(selectids);
        slot4 = 0;
        AppSurplus = MaxAppends;
        if (ThriceSlot != null) ThriceSlot(reels[0], reels[1], reels[2]);
    }

    public static void Extra(int selectid, int remaintimes)
    {
        slot4 = selectid;
        AppSurplus = remaintimes;
        if (ExtraSlot != null) ExtraSlot(selectid);
    }

    public static void End(int point)
    {
        if (SlotEnd != null) SlotEnd(point);
    }

    /// <summary>
    /// A refused spin ends the run; the form goes back to its start.
    /// </summary>
    public static void FailRes(int result)
    {
        Callboard.Show(TextSpinFailed + result);
        MultiTimes = 0;
        Mutiple = false;
        if (SlotEnd != null) SlotEnd(0);
    }

    /// <summary>
    /// The most reels showing one symbol among the first count reels (3, or 4 with the extra);
    /// 0 without a pair.
    /// </summary>
    public static int GetSames(int count)
    {
        List<int> shown = Shown(count == 4 ? slot4 : 0);
        int best = 0;
        foreach (int id in shown)
            best = Math.Max(best, shown.FindAll(s => s == id).Count);
        return best > 1 ? best : 0;
    }

    static List<int> Shown(int extra)
    {
        List<int> shown = new List<int>(reels);
        if (extra > 0)
            shown.Add(extra);
        return shown;
    }

    /// <summary>
    /// The symbol is one of a matching group on the reels.
    /// </summary>
    public static bool HasPair(int id)
    {
        return Shown(slot4).FindAll(s => s == id).Count > 1;
    }

    public static int GetOdds(int count)
    {
        return Odds[GetSames(count)];
    }

    /// <summary>
    /// The most matching reels the extra reel can still make, and what they win.
    /// </summary>
    public static int GetMaxSlot4()
    {
        return Math.Max(GetSames(3), 1) + 1;
    }

    public static int GetTopIncome()
    {
        return Odds[GetMaxSlot4()];
    }

    /// <summary>
    /// The extra reel showing id would already give the best result (four alike).
    /// </summary>
    public static bool IsMaxProfit(int id)
    {
        List<int> shown = Shown(id);
        foreach (int s in shown)
        {
            if (shown.FindAll(x => x == s).Count >= Odds.Length - 1)
                return true;
        }
        return false;
    }

    /// <summary>
    /// What the next extra spin costs (in stakes of honor): more for a better result and for each
    /// extra spin taken already, and always less than the best it can win.
    /// </summary>
    public static int GetAppendPrice(int sames, int max, int taken)
    {
        return Math.Min(Odds[sames] * (taken + 1) / 2, Odds[max] - 1);
    }
}
