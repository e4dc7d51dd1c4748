/*
 * Lets the player pick a head icon from the logo set, starting with the current icon as the
 * selected entry, and sends the choice to the server on confirm.
 */
using com.syvanex.data;
using System.Collections;
using UnityEngine;
using com.syvanex.user;

public class HeadIconSelectDialog : RenderableDialog
{
    public HeadIconTableComponent headIconTable;
    public GameObject waitIcon;

    public override void OnEnable()
    {
        base.OnEnable();
        StartCoroutine(Render());
    }

    protected override IEnumerator RenderTask()
    {
        // The wait icon stays visible until the table's render coroutine finishes.
        waitIcon.SetActive(true);        
        headIconTable.SetDataSouce(CsUserLogoMgr.instance.getLogoIdSet());

        int curIconID = UserManager.userInfo.pro.iconid;
        headIconTable.selectedData =  CsUserLogoMgr.instance.GetLogo(curIconID);

        yield return StartCoroutine(headIconTable.RenderTask());

        waitIcon.SetActive(false);
    }

    public void onConfirm()
    {
        GsServer.Instance.Send(new ChangeIcon(headIconTable.selectedData.id));
        onClose();
    }
}
