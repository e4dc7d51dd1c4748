using client;
using client.data;
using com.syvanex.fight;

/// <summary>
/// Votes to kick a player out of the room's fight: launching one, casting the user's ballot, and
/// the game server's replies that drive the vote panel and its result.
/// </summary>
public static class VoteManager
{
    public static int Accepts { get; private set; }
    public static int Rejects { get; private set; }

    /// <summary>
    /// Reason of the vote in progress, shown with its result.
    /// </summary>
    private static int reason;

    public static void VoteKickout(int roleid, int kickReason)
    {
        GsServer.Instance.Send(new CsVoteKickout(CurrentRoom.instance.id, roleid, kickReason));
    }

    /// <summary>
    /// Casts the user's ballot: CsVoteKickoutResponse.RES_ACCEPT (0) or RES_REJECT (1).
    /// </summary>
    public static void Vote(int response)
    {
        GsServer.Instance.Send(new CsVoteKickoutResponse(CurrentRoom.instance.id, response));
    }

    /// <summary>
    /// Forgets the vote, as when the fight is left.
    /// </summary>
    public static void Destroy()
    {
        Accepts = Rejects = 0;
        reason = 0;
        if (VoteIndicator.Instance != null)
        {
            VoteIndicator.Instance.Hide();
        }
    }

    /// <summary>
    /// The launch was refused.
    /// </summary>
    public static void Response(ScVoteKickoutRes res)
    {
        if (res.result == ScVoteKickoutRes.ERROR_NOTMEMBER)
        {
            Callboard.Show(BoardText.NotMemberNoVote);
        }
    }

    /// <summary>
    /// A vote opened: the panel shows the target, the reason and who launched it.
    /// </summary>
    public static void Response(ScVoteKickoutInfo info)
    {
        Accepts = Rejects = 0;
        reason = info.reason;
        if (VoteIndicator.Instance != null)
        {
            PlayerData target = DataPool.GetPlayerData(info.kickid);
            PlayerData launcher = DataPool.GetPlayerData(info.voteid);
            VoteIndicator.Instance.Show(target != null ? target.name : string.Empty,
                                        target != null ? target.side : 0,
                                        info.reason,
                                        launcher != null ? launcher.name : string.Empty,
                                        info.remaintime, info.kickid, info.voteid);
        }
    }

    /// <summary>
    /// The user's ballot was counted; the tally shows it until the next sync.
    /// </summary>
    public static void Response(ScVoteKickoutResponse response)
    {
        if (response.response == CsVoteKickoutResponse.RES_ACCEPT)
            Accepts++;
        else
            Rejects++;
        if (VoteIndicator.Instance != null)
        {
            VoteIndicator.Instance.VoteChange(Accepts, Rejects);
        }
    }

    public static void Response(ScVoteKickoutSync sync)
    {
        Accepts = sync.acceptnum;
        Rejects = sync.rejectnum;
        if (VoteIndicator.Instance != null)
        {
            VoteIndicator.Instance.VoteChange(Accepts, Rejects);
        }
    }

    /// <summary>
    /// The vote ended; a user voted out is told so, and leaves the fight when he confirms.
    /// </summary>
    public static void Response(ScVoteKickoutFinal final)
    {
        if (VoteIndicator.Instance != null)
        {
            VoteIndicator.Instance.Hide();
        }
        if (final.result == ScVoteKickoutFinal.RES_KICK && final.kickid == UserManager.GetUserId()
            && VoteResult.Instance != null)
        {
            VoteResult.Instance.Show(Accepts, Rejects, reason);
        }
    }
}
