using System.Linq;
using com.syvanex.fight;
using com.syvanex.gclient;
using UnityEngine;
using Xunit;
using static Frames;

/// <summary>
/// The kick vote in a room's fight as the program plays it: called from the battle options' score
/// tab and shown on the battle screen, counted by the stand-in.
/// </summary>
public partial class OnlineBattleTests
{
    /// <summary>
    /// Carl fights on Alice's side: the score tab's vote puts a button on his row, which opens the
    /// reasons; the reason picked goes to the room, the vote's panel shows, and Bob's accept with
    /// Alice's own puts Carl out of the room.
    /// </summary>
    [Fact]
    public void AKickVoteCalledFromTheScoreTabShowsOnTheBattleScreenAndPutsThePlayerOut()
    {
        Peer bob = Peer("bob"), carl = Peer("carl");
        StartFight(null, bob, carl);
        int room = CurrentRoom.instance.id;

        UICamera.Click(GameObject.Find("TopPanel/Options"));
        Click(GameObject.Find("scorePanel/vote"));
        KillLine row = GameOption.Instance.GetComponentsInChildren<KillLine>().Single(l => l.playerName.text == "carl");
        Click(row.vote);
        Click(DialogMgr.currentDialog.transform.FindChild("Vote1").gameObject);
        ScVoteKickoutInfo info = bob.Expect<ScVoteKickoutInfo>();
        Assert.Equal(new[] { me, carl.RoleId, BoardText.VoteTemplate + 1 }, new[] { info.voteid, info.kickid, info.reason });
        TickUntil(() => VoteIndicator.Instance.panel.activeSelf);

        bob.Send(new CsVoteKickoutResponse(room, CsVoteKickoutResponse.RES_ACCEPT));
        Assert.Equal(ScVoteKickoutFinal.RES_KICK, carl.Expect<ScVoteKickoutFinal>().result);
        TickUntil(() => !VoteIndicator.Instance.panel.activeSelf && !CurrentRoom.instance.isExist(carl.RoleId));
    }
}
