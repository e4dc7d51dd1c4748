/*
 * Drives the rank panel's group tabs, rank list and detail view. Render reads the user's rank,
 * switches to the tab of its group and runs RenderTask. RenderTask fills the list with that
 * group's ranks and then shows and selects the user's rank, or shows the group's first rank.
 * Toolbar clicks reach onTabSwitch through RankToolbar, which maps tab names to group numbers;
 * SetPressedState maps those numbers back to names. Picking a list item shows that rank's details.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using com.syvanex.data;
using com.syvanex.user;

public class RankPanel : TPanel {

    private RankToolbar mToolbar;

    private int mActive;

    private RankLevelInfo mRankLevelInfo;

    private RankListMgr list;

    public void Awake() {

        mToolbar = base.gameObject.GetComponentInChildren<RankToolbar>();

        mToolbar.panel = this;

        mActive = 1; // default tab 菜鸟营

        mRankLevelInfo = base.gameObject.GetComponentInChildren<RankLevelInfo>();

        list = base.gameObject.GetComponentInChildren<RankListMgr>();
        list.onItemSelected += onItemSelected;
    }

    void onItemSelected(BaseListItem<Rank> sender) {
        mRankLevelInfo.Render(sender.data.id);
    }

    public override IEnumerator Render() {
        // Yields one frame before reading the user's rank.
        yield return 0;

        int rankId = UserManager.userInfo.pro.rank;

        // switch to target tab
        Rank rank = CsRankMgr.instance.getRank(rankId);
        mActive = rank.group;

        SetPressedState(mActive);

        StartCoroutine(RenderTask());
    }

    public void onTabSwitch(GameObject sender) {
        // The numbers are group ids for GetGroupRank; any other name leaves 0, which no tab maps
        // to.
        int type = 0;
        switch (sender.name) {
            case "Recruit":
                type = 1;
                break;
            case "Sergeant":
                type = 3;
                break;
            case "XSergeant":
                type = 4;
                break;
            case "Officer":
                type = 5;
                break;
            case "Veteran":
                type = 2;
                break;
            default:
                break;
        }

        if (type == mActive)
            return;

        mActive = type;
        // StartCoroutine cannot run on an inactive GameObject, so an inactive panel only records
        // the tab.
        if (gameObject.activeInHierarchy)
            StartCoroutine(RenderTask());
    }


    private IEnumerator RenderTask() {

        LinkedList<Rank> oRanks = CsRankMgr.instance.GetGroupRank(mActive);

        list.SetDataSouce(oRanks);
        // Waits for the list to build its items so they can be searched below.
        yield return StartCoroutine(list.RenderTask());

        BaseListItem<Rank> values = null;
        foreach (BaseListItem<Rank> value in list.GetListItems()) {
            if (value.data.id == UserManager.userInfo.pro.rank) {
                values = value;
                break;
            }
        }
        // Only the user's own rank is selected in the list; the fallback shows the first rank
        // without selecting it.
        if (values != null) {
            list.Select(values.gameObject);
            mRankLevelInfo.Render(values.data);
        } else {
            mRankLevelInfo.Render(oRanks.First.Value);
        }
        yield break;
    }

    private void SetPressedState(int type) {
        switch (type) {
            case 1:
                mToolbar.SetPressedState("Recruit");
                break;
            case 3:
                mToolbar.SetPressedState("Sergeant");
                break;
            case 4:
                mToolbar.SetPressedState("XSergeant");
                break;
            case 5:
                mToolbar.SetPressedState("Officer");
                break;
            case 2:
                mToolbar.SetPressedState("Veteran");
                break;
            default:
                mToolbar.SetPressedState("Recruit");
                break;
        }

    }
}
