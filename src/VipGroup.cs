using UnityEngine;

using com.syvanex.data;

/// <summary>
/// 控制一组VIP信息的显示
/// </summary>
public class VipGroup : MonoBehaviour
{
  /// <summary>
  /// 6个VIP的名字,0表示为普通玩家，此值为1-6
  /// </summary>
  public GameObject[] vips;

  /// <summary>
  /// 激活对象时刷新信息
  /// </summary>
  public void OnEnable()
  {
    // VIP levels run 1 to 6 while the array is 0-based, so vips needs at least six entries.
    for (int i = 1; i <= 6; ++i)
    {
      vips[i - 1].SetActive(ActivityManager.HasGiftConfig(i));
    }
  }
}
