/*
 * Browses guilds one page at a time and can jump to a guild by name. Enabling subscribes to page
 * changes and requests page 0. Each new page fills the list, selects and scrolls to a searched
 * name when it is on that page, and updates the page buttons and label. The arrow buttons request
 * neighbouring pages while the list is not refreshing.
 */
using System;
using com.syvanex.data;
using System.Collections.Generic;
using System.Collections;
using com.syvanex.society;
using UnityEngine;

public class JoinGuildDialog : RenderableDialog
{
    GuildListMgr list;

    public UIButton prevPageBtn;
    public UIButton nextPageBtn;
    public UILabel pageInfo;
    public UIInput clanName;
    public GameObject search;
    int pageIndex;
    int totalPage;

    public override void Awake()
    {
        base.Awake();

        list = GetComponentInChildren<GuildListMgr>();
        UIEventListener.Get(prevPageBtn.gameObject).onClick += onLastPage;
        UIEventListener.Get(nextPageBtn.gameObject).onClick += onNextPage;
        UIEventListener.Get(search.gameObject).onClick += OnSearch;
    }

    public override void OnEnable()
    {
        base.OnEnable();

        SocietyManager.onPageChanged += render;
        // Resets the local page index to 0 and requests that page in one step.
        SocietyManager.SocietyList(pageIndex = 0);

        var platform = ThirdPartyDelegate.Instance.PlatForm;
        if (platform.Equals("$huwe"))
        {
            ((AndroidDelegate)ThirdPartyDelegate.Instance).OnLeaveMainUI();
        }
    }

    void render()
    {
        // Page events that arrive before any page exists are ignored.
        if (SocietyManager.SocietyPage == null) return;
        StartCoroutine(Render());
    }

     protected override IEnumerator RenderTask()
    {
         LinkedList<SocietyBriefInfo> list = SocietyManager.SocietyPage.societylist;
         SocietyBriefInfo socInfo = null;
         int scollIndex = 0;
         string searchName = SocietyManager.SearchClanName;

         // scollIndex counts the rows before the match. With no match it ends at the page's
         // length, and with no search it stays at 0.
         if (!string.IsNullOrEmpty(searchName))
         {
             foreach (SocietyBriefInfo item in list)
             {
                 if (item.name.Equals(searchName))
                 {
                     socInfo = item;
                     break;
                 }
                 scollIndex++;
             }

         }

         this.list.SetDataSouce(SocietyManager.SocietyPage.societylist);

         yield return StartCoroutine(this.list.RenderTask());

         if (socInfo != null)
         {
             this.list.SetSelectedItem(socInfo);
         }

         // Scrolls so the row above the match is in view, kept between 0 and 17. A match at index
         // 4 scrolls to 3, and index 0 or no search scrolls to 0.
         this.list.ScrollTo(Mathf.Clamp(scollIndex - 1 , 0, 17));

         // pageindex is 0-based and shown plus one: pageindex 2 of 5 reads 3/5, with both buttons
         // enabled.
         pageIndex = SocietyManager.SocietyPage.pageindex;
         totalPage = SocietyManager.SocietyPage.totalpage;

         if (prevPageBtn != null)
         {
             prevPageBtn.isEnabled = pageIndex > 0;
         }

         if (nextPageBtn != null)
         {
             nextPageBtn.isEnabled = pageIndex + 1 < totalPage;
         }

         if (pageInfo != null)
         {
             pageInfo.text = string.Format("{0}/{1}", pageIndex + 1, totalPage);
         }
    }

    void onLastPage(GameObject go)
    {
        // Ignored while the list reports that it is refreshing.
        if (pageIndex > 0 && !list.refreshing)
        {
            SocietyManager.SocietyList(pageIndex - 1);
        }
    }

    void onNextPage(GameObject go)
    {
        if (pageIndex <= totalPage && !list.refreshing)
        {
            SocietyManager.SocietyList(pageIndex + 1);
        }
    }

    void onJoin()
    {
        if (list.selectedItem != null)
        {
            SocietyManager.Join(list.selectedItem.data.id);
        }
        else
        {
            Callboard.Show(549);
        }
    }

    void OnSearch(GameObject go)
    {
        // An empty name shows the placeholder as the message instead of searching.
        if (string.IsNullOrEmpty(clanName.text))
        {
            Callboard.Show(clanName.defaultText);
            return;
        }
        SocietyManager.GetSocietyPage(clanName.text);
    }

    public override void OnDisable()
    {
        base.OnDisable();
        SocietyManager.onPageChanged -= render;

        if(clanName != null)
            clanName.text = string.Empty;

        var platform = ThirdPartyDelegate.Instance.PlatForm;
        if (platform.Equals("$huwe"))
        {
            ((AndroidDelegate)ThirdPartyDelegate.Instance).OnStartMainUI();
        }
    }
}
