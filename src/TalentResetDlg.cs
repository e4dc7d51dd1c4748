/*
 * Confirmation dialog for resetting talent or research points. Show stores a price id and shows
 * that price's note and gem cost. OK sends reset type 1 for Price_Talent or 2 for any other id,
 * but only if the user can buy one unit, then hides. On disable the price id goes back to -1.
 */
using UnityEngine;

using com.syvanex.data;
using com.syvanex.task;

public class TalentResetDlg : Dialog
{
  public const int Price_Talent = 10;

  public const int Price_Research = 11;

  /// <summary>
  /// 确定按钮
  /// </summary>
  public GameObject ok;

  /// <summary>
  /// 取消按钮
  /// </summary>
  public GameObject no;

  /// <summary>
  /// 显示价格的文字控件
  /// </summary>
  public UILabel content;

  /// <summary>
  /// 价格表主键
  /// </summary>
  private int priceid;

  public override void Awake()
  {
    UIEventListener.Get(ok).onClick += OnOK;
    UIEventListener.Get(no).onClick += OnNo;
  }

  public override void OnEnable()
  {
    base.OnEnable();
  }

  public override void OnDisable()
  {
    base.OnDisable();
    priceid = -1;
  }

  public void Show(int prcid)
  {
    priceid = prcid;
    Price price = GameData.instance.getPrice(priceid);
    content.text = TextPool.Get(409, price.note, price.gem);
  }

  void OnOK(GameObject go)
  {
    // If CanBuy fails, nothing is sent and the dialog stays open.
    if (UserManager.CanBuy(GameData.instance.getPrice(priceid), 1))
    {
      GsServer.Instance.Send(new CsResetTalent(priceid == Price_Talent ? 1 : 2));
      DialogMgr.Hide(this);
    }
  }

  private void OnNo(GameObject go)
  {
    Hide();
  }

  private void Hide()
  {
    DialogMgr.Hide(this);
  }
}
