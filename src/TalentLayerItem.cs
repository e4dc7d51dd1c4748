/*
 * Renders one list row of three talent slots from a TalentLayerData. Render refreshes the lock
 * state and starts one refresh coroutine per slot on the given owner, then returns null so the
 * caller doesn't wait. A click on a slot passes it to the open TalentDlg for highlighting. While
 * the row is enabled, a TalentAdded event re-checks the lock and moves the EffectCharger over the
 * matching slot.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 有三个项的天赋列表项
/// </summary>
public class TalentLayerItem : BaseListItem<TalentLayerData>
{
  /// <summary>
  /// 要求等级不足时所显示的层的控制对象
  /// </summary>
  public GameObject lockObj;

  /// <summary>
  /// 要求等级文字控件
  /// </summary>
  public UILabel lockLabel;

  /// <summary>
  /// 左边项
  /// </summary>
  public TalentListItem left;

  /// <summary>
  /// 中间项
  /// </summary>
  public TalentListItem middle;

  /// <summary>
  /// 右边项
  /// </summary>
  public TalentListItem right;

  private EffectCharger effectAdded;

  public override void Awake()
  {
    // EffectCharger is optional, and every use checks it for null.
    effectAdded = GetComponent<EffectCharger>();
    UIEventListener.Get(left.gameObject).onClick += OnLeft;
    UIEventListener.Get(middle.gameObject).onClick += OnMiddle;
    UIEventListener.Get(right.gameObject).onClick += OnRight;
  }

  protected void OnEnable()
  {
    TalentManager.TalentAdded += OnTalentAdded;
  }

  protected void OnDisable()
  {
    if (effectAdded != null)
    {
      effectAdded.Detach();
    }
    TalentManager.TalentAdded -= OnTalentAdded;
  }

  /// <summary>
  /// 天赋增加进行的处理
  /// </summary>
  /// <param name="id">天赋ID</param>
  /// <param name="point">当前天赋等级</param>
  void OnTalentAdded(int id, int point)
  {
    RefreshLockObj();
    if (effectAdded != null)
    {
      if (left.talentid == id)
      {
        // Vector3.back sets the effect one unit toward negative z from the slot.
        effectAdded.offset = left.transform.localPosition + Vector3.back;
      }
      else if (middle.talentid == id)
      {
        effectAdded.offset = middle.transform.localPosition + Vector3.back;
      }
      else if (right.talentid == id)
      {
        effectAdded.offset = right.transform.localPosition + Vector3.back;
      }
      else
      {
        // A talent from another row ends here without the sound; with no EffectCharger the sound
        // plays for any added talent.
        return;
      }
      effectAdded.Attach();
    }
    AudioTools.PlayAudio(41);
  }

  private void RefreshLockObj()
  {
    if (lockObj != null)
    {
      // The row stays locked until the total used talent points reach unlocklevel, e.g. 4 used
      // with unlocklevel 5 is locked, 5 unlocks it.
      bool locked = TalentManager.UsedTalentPoint < data.unlocklevel;
      lockObj.SetActive(locked);
      lockLabel.text = !locked ? string.Empty : TextPool.Get(357, data.unlocklevel);
      left.Lock(locked);
      middle.Lock(locked);
      right.Lock(locked);
    }
  }

  private void OnLeft(GameObject go)
  {
    if (TalentDlg.Instance != null)
    {
      TalentDlg.Instance.Highlight(left);
    }
  }

  private void OnMiddle(GameObject go)
  {
    if (TalentDlg.Instance != null)
    {
      TalentDlg.Instance.Highlight(middle);
    }
  }

  private void OnRight(GameObject go)
  {
    if (TalentDlg.Instance != null)
    {
      TalentDlg.Instance.Highlight(right);
    }
  }

  public override Coroutine Render(MonoBehaviour coMgr)
  {
    RefreshLockObj();
    // talentids is read at indexes 0 to 2, so it must hold at least three entries.
    coMgr.StartCoroutine(left.Refresh(data.talentids[0]));
    coMgr.StartCoroutine(middle.Refresh(data.talentids[1]));
    coMgr.StartCoroutine(right.Refresh(data.talentids[2]));
    return null;
  }

  /// <summary>
  /// Render does all the work, so the base task is sealed as an empty one.
  /// </summary>
  protected sealed override IEnumerator RenderTask()
  {
    yield break;
  }
}
