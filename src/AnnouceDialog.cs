/*
 * Lists announcements, built from dynamic notices and game-data boards and sorted by weight. It
 * shows the selected one's text or picture panel and offers a check button that opens the window
 * or dialog the announcement names. The list data is rebuilt on enable if empty and again whenever
 * NoticeManager raises NoticeLoaded. The list is only rendered after OnShowDialog sets the showed
 * flag. Selection state is cleared on disable.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class AnnouceDialog : Dialog
{
    public UIButton close;
    public UIButton check;
    public UILabel title;
    public DraggableLabel draggableLabel;
    public UITexture texture;
    public GameObject labelPanel;
    public GameObject picturePanel;
    public AnnounceCellMgr cellMgr;
    private BaseListItem<AnnounceCellData> selectedItem;
    private readonly List<AnnounceCellData> celldatas;
    /// <summary>
    /// Set by OnShowDialog and cleared on disable. A notice load only re-renders the list while
    /// this is true.
    /// </summary>
    private bool showed;

    public AnnouceDialog()
    {
        celldatas = new List<AnnounceCellData>();
    }

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(close.gameObject).onClick += onHide;
        UIEventListener.Get(check.gameObject).onClick += OnCheck;
        cellMgr.onItemSelected += OnItemSelected;
    }

    public override void OnEnable()
    {
        base.OnEnable();
        // Whether the data is forced to rebuild depends on the value RequestDynmic returns. The
        // handler is subscribed afterwards and removed in OnDisable, so each enable adds exactly
        // one subscription.
        Invalidate(NoticeManager.RequestDynmic(false));
        NoticeManager.NoticeLoaded += OnNoticeLoaded;
    }

    public void OnShowDialog()
    {
        showed = true;
        ShowCellList();
    }

    public override void OnDisable()
    {
        base.OnDisable();
        // The old selection is unhighlighted before the reference is dropped, so an item is not
        // left looking selected the next time the dialog opens.
        Focus(selectedItem, false);
        selectedItem = null;
        showed = false;
        NoticeManager.NoticeLoaded -= OnNoticeLoaded;
    }

    public void onHide(GameObject sender)
    {
        DialogMgr.Hide(this, false);
    }

    private void OnNoticeLoaded()
    {
        Invalidate(true);
        if (showed) {
            ShowCellList();
        }
    }

    private void Invalidate(bool force)
    {
        // An existing list is kept unless it is empty or a rebuild is forced. Either way, the
        // detail title, content and check button are reset below until an item is selected.
        if (celldatas.Count == 0 || force) {
            celldatas.Clear();
            foreach (DynamicNotice n in NoticeManager.dynamicNotices.Values) {
                celldatas.Add(new AnnounceCellData { board = n.ToBoard(), weight = n.weight });
            }

            foreach (com.syvanex.data.ActivityBoard b in GameData.instance.Boards) {
                celldatas.Add(new AnnounceCellData { board = b, weight = b.weight });
            }

            celldatas.Sort(Compare);
        }

        draggableLabel.SetContent(string.Empty);
        title.text = string.Empty;
        check.gameObject.SetActive(false);
    }

    private static int Compare(AnnounceCellData d1, AnnounceCellData d2)
    {
        // Higher weight sorts first, and ties go to the lower board id. For example, weights 5 and
        // 3 give 3 - 5 = -2, so the weight-5 item comes first.
        int ret = d2.weight - d1.weight;
        return ret == 0 ? d1.board.id - d2.board.id : ret;
    }

    private void OnCheck(GameObject sender)
    {
        var data = selectedItem == null ? null : selectedItem.data.board;
        if (data != null) {
            DialogMgr.Hide(this, false);

            // A window target wins over a dialog target. The dialog queue is cleared before
            // loading, so the chosen dialog is shown next.
            if (!string.IsNullOrEmpty(data.window)) {
                WindowMgr.LoadWindow(data.window);
            }
            else if (!string.IsNullOrEmpty(data.dialog)) {
                DialogMgr.ClearQueue();
                DialogMgr.Load(data.dialog);
            }
        }
    }

    private void OnItemSelected(BaseListItem<AnnounceCellData> item)
    {
        var board = item.data.board;

        if (board != null) {
            // A pic value of zero or below means a text announcement. Literal backslash-n
            // sequences in the content become real line breaks.
            if (board.pic <= 0) {
                title.text = board.title;

                StringBuilder sb = new StringBuilder(board.content);
                draggableLabel.SetContent(sb.Replace("\\n", "\n").ToString());

                labelPanel.SetActive(true);
                picturePanel.SetActive(false);
            }
            else {
                labelPanel.SetActive(false);
                picturePanel.SetActive(true);
            }
        }

        // The previous item is unfocused before the new one is focused, so reselecting the same
        // item still leaves it highlighted.
        Focus(selectedItem, false);
        Focus(item, true);

        selectedItem = item;

        var d = item.data.board;
        if (d != null) {
            // The check button is shown only when the board names a window or a dialog to open.
            check.gameObject.SetActive(!string.IsNullOrEmpty(d.window) || !string.IsNullOrEmpty(d.dialog));
        }
        else {
            check.gameObject.SetActive(false);
        }
    }

    private void Focus(BaseListItem<AnnounceCellData> item, bool selected)
    {
        AnnounceCellItem ci = item as AnnounceCellItem;
        if (ci != null) {
            ci.SetSelected(selected);
        }
    }

    private void ShowCellList()
    {
        cellMgr.SetDataSouce(celldatas);
        StartCoroutine(cellMgr.RenderTask());
    }
}
