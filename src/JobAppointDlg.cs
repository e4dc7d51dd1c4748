using System;
using UnityEngine;

/// <summary>
/// Gives a clan member a duty ("AppointJobs"): one button for each duty after the captain's
/// (assistant, secretary, commander, monitor, diplomat).
/// </summary>
public class JobAppointDlg : Dialog
{
    /// <summary>
    /// The member, set before the dialog is shown.
    /// </summary>
    public static int RoleId;

    public GameObject[] jobs;
    public GameObject cancel;

    public override void Awake()
    {
        base.Awake();
        foreach (GameObject job in jobs)
            UIEventListener.Get(job).onClick += OnJob;
        UIEventListener.Get(cancel).onClick += OnCancel;
    }

    void OnJob(GameObject go)
    {
        SocietyManager.SignDuty(RoleId, com.syvanex.society.ScSocietyInfo.ADMIN_ASSISTANT + Array.IndexOf(jobs, go));
        DialogMgr.Hide(this);
    }

    void OnCancel(GameObject go)
    {
        DialogMgr.Hide(this);
    }
}
