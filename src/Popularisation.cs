/*
 * Shows the user's invitees in a list, with counts of all invitees and of those whose level has
 * reached the task level, plus a share button. The display is rebuilt on enable and whenever
 * UserManager raises DORSALIOInviteChanged while the component is enabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.syvanex.user;

public class Popularisation : MonoBehaviour
{
    public UILabel userId;
    public UILabel invites;
    public UILabel complete;
    public UIButton share;
    public DORSALIOInviteeMgr inviteeMgr;

    #region Unity lifecycle

    public void Awake()
    {
        var grid = inviteeMgr.GetComponent<UIGrid>();
        UIEventListener.Get(share.gameObject).onClick += OnShare;

        var panel = base.gameObject.GetComponentInChildren<UIDraggablePanel>();
        if (panel != null) {
            // Vector3.right limits dragging of the child panel to the horizontal axis.
            panel.scale = Vector3.right;
        }
    }

    private void OnShare(GameObject go)
    {
        if (ThirdPartyDelegate.Instance.IsDORSALIO) {
            // Sharing only happens when the delegate reports IsDORSALIO. Otherwise the click does
            // nothing.
            GWPlugin.ShareContent(TextPool.Get(444, UserManager.GetUserId()));
        }
    }

    public void OnEnable()
    {
        InviteeUpdate();

        // The display is updated once immediately, then kept current through the event, which is
        // removed again in OnDisable.
        UserManager.DORSALIOInviteChanged += InviteeUpdate;
    }

    public void OnDisable()
    {
        UserManager.DORSALIOInviteChanged -= InviteeUpdate;
    }
    #endregion

    private void InviteeUpdate()
    {
        StartCoroutine(RenderTask());
    }
    private IEnumerator RenderTask()
    {
        // Waits one frame before reading the invitee data. Each change event starts its own
        // coroutine run.
        yield return 0;
        int completeCount = 0;
        var invitees = new List<InviteeData>();
        foreach (var invitee in UserManager.DorsalioInvitees.Values) {
            // An invitee counts as complete when its level is at or above DORSALIOTaskLevel.
            bool state = invitee.level >= UserManager.DORSALIOTaskLevel;
            if (state) {
                completeCount++;
            }
            invitees.Add(new InviteeData() {
                roleid = invitee.roleid, rolename = invitee.rolename,
                level = invitee.level, state = state
            });
        }

        inviteeMgr.SetDataSouce(invitees);
        StartCoroutine(inviteeMgr.RenderTask());
        userId.text = TextPool.Get(445, UserManager.GetUserId());
        // The invites label uses the total invitee count, while the complete label uses only those
        // that met the level requirement.
        invites.text = TextPool.Get(446, UserManager.DorsalioInvitees.Count);
        complete.text = TextPool.Get(447, completeCount);
    }
}
