/*
 * Dialog for choosing a reason to vote out the player whose roleid is in the static Roleid. Button
 * i is labelled with the TextPool concept VoteTemplate + i and sends that same code to
 * VoteManager.VoteKickout. votes and reasons are parallel arrays, so reasons needs at least as
 * many entries as votes. Voting or closing hides the dialog, and disabling it resets Roleid.
 */
using UnityEngine;

public class VoteReasonDlg : Dialog
{
    public GameObject close;
    public GameObject[] votes;
    public UILabel[] reasons;
    /// <summary>
    /// -1 means no target. KillLine sets this before loading the dialog.
    /// </summary>
    public static int Roleid = -1;

    public override void Awake()
    {
        UIEventListener.Get(close.gameObject).onClick += OnClose;
        for (var i = 0; i < votes.Length; ++i)
        {
            UIEventListener.Get(votes[i]).onClick += OnVote;
            reasons[i].text = TextPool.GetConcept(BoardText.VoteTemplate + i);
        }
    }

    public override void OnEnable()
    {
        base.OnEnable();
        if (GameOption.Instance != null)
        {
            GameOption.Instance.Hide();
        }
    }

    public override void OnDisable()
    {
        base.OnDisable();
        Roleid = -1;
    }

    private void OnClose(GameObject go)
    {
        DialogMgr.Hide(this, false);
    }

    private void OnVote(GameObject go)
    {
        // The clicked button is matched by reference, and its index picks the code. For example,
        // the third button sends VoteTemplate + 2. The dialog hides even if no button matched.
        for (var i= 0;i<votes.Length;++i)
        {
            if (go == votes[i])
            {
                VoteManager.VoteKickout(Roleid, BoardText.VoteTemplate + i);
                break;
            }
        }
        DialogMgr.Hide(this, false);
    }
}
