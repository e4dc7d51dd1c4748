using UnityEngine;

/// <summary>
/// Sells pieces of a part ("SellParts"): how many, from one up to all held.
/// </summary>
public class SellPieceDialog : Dialog
{
    public UILabel itemName;
    public UILabel amount;
    public GameObject plus;
    public GameObject minus;
    public GameObject confirm;
    public GameObject cancel;

    int pieceid;
    int held;
    int count;

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(plus).onClick += OnPlus;
        UIEventListener.Get(minus).onClick += OnMinus;
        UIEventListener.Get(confirm).onClick += OnConfirm;
        UIEventListener.Get(cancel).onClick += OnCancel;
    }

    /// <summary>
    /// The pieces of a part and how many are held; all of them are offered.
    /// </summary>
    public void Set(int id, int number)
    {
        pieceid = id;
        held = number;
        com.syvanex.data.Item item = GameData.instance.getItem(id);
        itemName.text = item != null ? item.name : string.Empty;
        Show(number);
    }

    void Show(int number)
    {
        count = Mathf.Clamp(number, 1, held);
        amount.text = count.ToString();
    }

    void OnPlus(GameObject go)
    {
        Show(count + 1);
    }

    void OnMinus(GameObject go)
    {
        Show(count - 1);
    }

    void OnConfirm(GameObject go)
    {
        GsServer.Instance.Send(new com.syvanex.equip.CsSellParts(pieceid, count));
        DialogMgr.Hide(this);
    }

    void OnCancel(GameObject go)
    {
        DialogMgr.Hide(this);
    }
}
