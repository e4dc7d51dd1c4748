/*
 * Pages through the week champion list. The prev and next buttons move pageIndex, and UpdatePage
 * refreshes the page label and decides which buttons can be pressed. Each reopening goes back to
 * the first page.
 */
using UnityEngine;

public class WeekChampionDlg : Dialog
{
    public GameObject close;
    public WeekChampionList championList;
    public UIImageButton prev;
    public UIImageButton next;
    public UILabel pageInfo;

    int pageIndex = 0;
    /// <summary>
    /// Nothing in this class changes pageCount, so it stays 1.
    /// </summary>
    int pageCount = 1;

    public override void Awake()
    {
        UIEventListener.Get(close).onClick += OnClose;

        UIEventListener.Get(prev.gameObject).onClick += OnPrev;
        UIEventListener.Get(next.gameObject).onClick += OnNext;
    }

    public override void OnEnable()
    {
        base.OnEnable();

        pageIndex = 0;
        UpdatePage();
    }

    void OnClose(GameObject go)
    {
        DialogMgr.Hide(this);
    }

    void OnPrev(GameObject go)
    {
        pageIndex--;

        UpdatePage();
    }

    void OnNext(GameObject go)
    {
        pageIndex++;

        UpdatePage();
    }

    void UpdatePage()
    {
        // Page numbers shown are one-based: with index 0 and a count of 1 the label reads "1/1",
        // and both buttons are disabled.
        pageInfo.text = string.Format("{0}/{1}", pageIndex + 1, pageCount);

        prev.isEnabled = pageIndex > 0;
        next.isEnabled = pageIndex < pageCount - 1;
    }
}
