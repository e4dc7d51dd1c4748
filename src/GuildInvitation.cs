/*
 * Shows pending join requests and acts on the selected one. Enabling the dialog subscribes to
 * request changes and asks for the list. Each change re-renders the rows from SocietyManager's
 * current requests until OnDisable unsubscribes.
 */
using com.syvanex.data;
using System.Collections;
using UnityEngine;

public class GuildInvitation : RenderableDialog 
{
    GuildInvitationListMgr mListMgr;
    public override void Awake()
    {
        base.Awake();
        mListMgr = NGUITools.GetInChild<GuildInvitationListMgr>(gameObject);
    }

    public override void OnEnable()
    {
        base.OnEnable();
        SocietyManager.onRequestChanged += render;
        SocietyManager.RequestJoinList();
    }

    public void render()
    {
        StartCoroutine(Render());
    }

     protected override IEnumerator RenderTask()
    {
        // The requests are copied to an array and handed to the list manager, and then the
        // manager's own render coroutine is awaited.
        mListMgr.SetDataSouce(SocietyManager.GetRequests().ToArray());

        yield return StartCoroutine(mListMgr.RenderTask());
    }

     public void onAgree()
     {
         // Each of the four actions does nothing until a row is selected, and then acts on that
         // row's roleid.
         if (mListMgr.selectedItem != null)
         {
             SocietyManager.AlowJoin(mListMgr.selectedItem.data.roleid);
         }
     }

     public void onRefuse()
     {
         if (mListMgr.selectedItem != null)
         {
             SocietyManager.Refuse(mListMgr.selectedItem.data.roleid);
         }
     }

     public void onIgnore()
     {
         if (mListMgr.selectedItem != null)
         {
             SocietyManager.Refuse(mListMgr.selectedItem.data.roleid);
         }
     }

     public void onView()
     {
         if (mListMgr.selectedItem != null)
         {
             ViewManager.View(mListMgr.selectedItem.data.roleid);
         }
     }

    public override void OnDisable()
    {
        base.OnDisable();
        SocietyManager.onRequestChanged -= render;
    }
}
