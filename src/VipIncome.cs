/*
 * Shows the gold and experience bonuses of one VIP level and whether its gift is held. Refresh
 * shows the VIP marker and the optional EffectHolder from HasGiftConfig, and greys the percentage
 * labels when the gift is not held. It runs on enable and again when an obtained gift belongs to
 * this vipLevel.
 */
using UnityEngine;

using com.syvanex.data;

/// <summary>
/// 显示一个VIP级别的信息
/// </summary>
public class VipIncome : MonoBehaviour
{
  /// <summary>
  /// VIP级别，0表示玩家状态，1-6
  /// </summary>
  public int vipLevel = 1;

  /// <summary>
  /// 控制是否获得VIP的feedback
  /// </summary>
  private GameObject gained;

  /// <summary>
  /// 金币加成
  /// </summary>
  private UILabel gold;

  /// <summary>
  /// 经验加成
  /// </summary>
  private UILabel exp;

  private EffectHolder holder;

  public void Awake()
  {
    gained = transform.FindChild("VIP").gameObject;
    gold = transform.FindChild("GoldVal").GetComponent<UILabel>();
    exp = transform.FindChild("ExpVal").GetComponent<UILabel>();
    holder = gameObject.GetComponent<EffectHolder>();
    if (holder != null)
    {
      holder.enabled = false;
    }
    // The marker and effect start off until the first Refresh.
    gained.SetActive(false);
  }

  /// <summary>
  /// 激活对象时显示信息
  /// </summary>
  public void OnEnable()
  {
    Refresh();
    ActivityManager.GiftObtain += OnGiftObtain;
  }

  public void OnDisable()
  {
    ActivityManager.GiftObtain -= OnGiftObtain;
  }

  void OnGiftObtain(int giftid)
  {
    Gift gift = GameData.instance.GetGift(giftid);
    if ((gift != null) && (gift.vip == vipLevel))
    {
      Refresh();
    }
  }


  public void Refresh()
  {
    bool obtained = ActivityManager.HasGiftConfig(vipLevel);
    gained.SetActive(obtained);

    VIP vip = GameData.instance.GetVip(vipLevel);
    // With no VIP data the labels keep their old text, but the marker and effect still update.
    if (vip != null)
    {
      // The NGUI colour tags grey the text, e.g. gold 10 shows [808080]+10%[-] when not held and
      // +10% when held.
      string format = !obtained ? "[808080]+{0}%[-]" : "+{0}%";
      gold.text = string.Format(format, vip.gold);
      exp.text = string.Format(format, vip.exp);
    }
    if (holder != null)
    {
      holder.enabled = obtained;
    }
  }
}
