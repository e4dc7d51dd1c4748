/*
 * Shows the user's medal total and the medal list from CsRankMgr. Selecting a list item writes
 * that medal's name and info into the child MedalDetail. Awake needs a child MedalListMgr, because
 * it subscribes to it without a null check.
 */
using UnityEngine;

public class MedalPanel : TPanel
{
    private MedalDetail mMedalDetail;
    private MedalListMgr list;
    public UILabel mendalCount;

    public void Awake()
    {
        list = gameObject.GetComponentInChildren<MedalListMgr>();
        list.onItemSelected += OnMedalSelected;

        mMedalDetail = gameObject.GetComponentInChildren<MedalDetail>();
    }

    public override System.Collections.IEnumerator Render()
    {
        // Waits one frame before filling the labels and the list.
        yield return 0;

        // Formats pooled text entry 198 with the user's medal count.
        mendalCount.text = TextPool.Get(198, UserManager.GetMetalCount());

        list.SetDataSouce(CsRankMgr.instance.getMedals());
        yield return StartCoroutine(list.RenderTask());
    }


    public void OnMedalSelected(BaseListItem<com.syvanex.data.Medal> item)
    {
        com.syvanex.data.Medal medal = item.data;
        mMedalDetail.medalName.text = medal.name;
        mMedalDetail.condition.text = medal.info;
    }
}
