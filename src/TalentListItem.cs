/*
 * Shows one talent slot. Refresh stores the id and hides the slot when no talent data exists.
 * Otherwise it writes the points label as current/max and loads the icon through the current
 * window's loader. While enabled it listens for TalentAdded and updates the label only for its own
 * id. Lock hides the label and turns off the collider so the slot takes no clicks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using com.syvanex.data;

/// <summary>
/// 天赋列表项
/// </summary>
public class TalentListItem : MonoBehaviour
{
  /// <summary>
  /// 该项对应的天赋Id
  /// </summary>
  public int talentid { get; set; }

  /// <summary>
  /// 天赋用的图片控件
  /// </summary>
  private UITexture icon;

  /// <summary>
  /// 天赋所拥有的点数
  /// </summary>
  private UILabel points;

  public void Awake()
  {
    // The Icon and PointsVal children must exist, or Awake throws here.
    icon = transform.FindChild("Icon").GetComponent<UITexture>();
    points = transform.FindChild("PointsVal").GetComponent<UILabel>();
  }

  public void OnEnable()
  {
    TalentManager.TalentAdded += OnTalentAdded;
  }

  public void OnDisable()
  {
    TalentManager.TalentAdded -= OnTalentAdded;
    // Clearing the texture on disable drops the reference; the next Refresh assigns it again.
    icon.mainTexture = null;
  }

  /// <summary>
  /// 刷新该项的信息
  /// </summary>
  /// <param name="id">要刷新的天赋Id</param>
  public IEnumerator Refresh(int id)
  {
    talentid = id;

    Talent t = GameData.instance.GetTalent(id);
    if (t == null)
    {
      gameObject.SetActive(false);
      yield break;
    }

    gameObject.SetActive(true);

    // For example, 2 points in a talent with maxLevel 5 shows 2/5.
    points.text = string.Format("{0}/{1}", TalentManager.GetTalentPoint(talentid), t.maxLevel);
    AssetLoader func = WindowMgr.current.loader;
    string name = string.Format("UI/Images/Icon/Talent/{0}", t.icon);
    // Waits for the load to finish before reading the texture by the same path.
    yield return func.Load(name, true);
    icon.mainTexture = AssetLoader.getResource<Texture2D>(name);
  }

  /// <summary>
  /// 锁定解锁该项
  /// </summary>
  /// <param name="locked">是否要锁定</param>
  public void Lock(bool locked)
  {
    points.gameObject.SetActive(!locked);
    collider.enabled = !locked;
  }


  /// <summary>
  /// 天赋增加进行的处理
  /// </summary>
  /// <param name="id">天赋ID</param>
  /// <param name="point">当前天赋等级</param>
  void OnTalentAdded(int id, int point)
  {
    if ((id == talentid) && (points != null))
    {
      Talent talent = GameData.instance.GetTalent(id);
      if (talent != null)
      {
        // Uses the point given by the event rather than asking TalentManager again.
        points.text = string.Format("{0}/{1}", point, talent.maxLevel);
      }
    }
  }
}
