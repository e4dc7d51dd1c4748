/*
 * Main talent screen. On enable it writes the talent and research point counts to the two upgrade
 * buttons and subscribes to TalentManager events. On disable it unsubscribes and destroys any
 * graph effect. A changed event relabels a button and sets its FlagHolder marker when points are
 * above zero. A reset of type 1 or 2 refreshes the matching counts and income panels, and AllSync
 * does both. Buttons open the talent, research and reset dialogs, or the upgrade window when
 * Enhance is open. Closing the talent dialog with changes spawns an effect under graphTransform.
 */
using UnityEngine;

/// <summary>
/// 天赋主界面
/// </summary>
public class TalentWindow : Window
{
  /// <summary>
  /// 升级天赋按钮
  /// </summary>
  public UIButton btnLevelUpgrade;

  /// <summary>
  /// 升级天赋文字控件
  /// </summary>
  public UILabel lblLevelUpgrade;

  public TalentGraph talentGraph;

  /// <summary>
  /// 显示custom card的天赋加成
  /// </summary>
  public TalentIncome[] talentIncomes;

  /// <summary>
  /// 重置custom card天赋按钮
  /// </summary>
  public GameObject resetTalentPoints;

  /// <summary>
  /// 升级研究天赋按钮
  /// </summary>
  public UIButton btnEquipUpgrade;

  /// <summary>
  /// 强化按钮
  /// </summary>
  public UIButton btnStrengthen;

  /// <summary>
  /// 可升级点数文字控件
  /// </summary>
  public UILabel lblEquipUpgrade;

  /// <summary>
  /// 研究信息数组
  /// </summary>
  public ResearchIncome[] researchIncomes;

  /// <summary>
  /// 重置研究天赋按钮
  /// </summary>
  public GameObject resetResearchPoints;

  public GameObject graphEffect;

  public Transform graphTransform;

  private GameObject graphFvx;

  private FlagHolder talengFlag;

  private FlagHolder researchFlag;

  public override void Awake()
  {
    base.Awake();
    UIEventListener.Get(btnLevelUpgrade.gameObject).onClick += OnLevelUpdate;
    UIEventListener.Get(btnEquipUpgrade.gameObject).onClick += OnEquipUpdate;
    UIEventListener.Get(btnStrengthen.gameObject).onClick += OnStrengthen;
    UIEventListener.Get(resetTalentPoints.gameObject).onClick += OnResetTalent;
    UIEventListener.Get(resetResearchPoints.gameObject).onClick += OnResetResearch;
    talengFlag = btnLevelUpgrade.GetComponent<FlagHolder>();
    researchFlag = btnEquipUpgrade.GetComponent<FlagHolder>();
  }

  public void OnEnable()
  {
    // Labels are filled from current values before subscribing, so they are right even if no event
    // arrives while the window is open.
    OnTalentChanged(TalentManager.VisibleTalentPoint);
    OnResearchChanged(TalentManager.researchPoint);

    TalentManager.TalentChanged += OnTalentChanged;
    TalentManager.ResearchChanged += OnResearchChanged;
    TalentManager.AllSync += OnAllSync;
    TalentManager.TalentReset += OnReset;
  }

  public override void OnDisable()
  {
    base.OnDisable();
    TalentManager.TalentChanged -= OnTalentChanged;
    TalentManager.ResearchChanged -= OnResearchChanged;
    TalentManager.AllSync -= OnAllSync;
    TalentManager.TalentReset -= OnReset;

    if (graphFvx != null)
    {
      GameObject.Destroy(graphFvx);
      graphFvx = null;
    }
  }


  /// <summary>
  /// 可使用的天赋点数增加处理
  /// </summary>
  /// <param name="point">可使用的天赋点数</param>
  void OnTalentChanged(int point)
  {
    lblLevelUpgrade.text = TextPool.Get(359, point);
    FlagHolder.Changed(talengFlag, point > 0);
  }

  void OnResearchChanged(int point)
  {
    lblEquipUpgrade.text = TextPool.Get(359, point);
    // Unlike OnTalentChanged, the marker here follows TalentManager.VisibleResearchPoint, not the
    // point argument.
    FlagHolder.Changed(researchFlag, TalentManager.VisibleResearchPoint > 0);
  }

  private void OnAllSync()
  {
    OnReset(1);
    OnReset(2);
  }

  /// <summary>
  /// Type 1 refreshes the talent side and type 2 the research side; any other value does nothing.
  /// </summary>
  private void OnReset(int type)
  {
    switch (type)
    {
      case 1:
        OnTalentChanged(TalentManager.VisibleTalentPoint);
        talentGraph.Refresh();
        for (int i = 0; i < talentIncomes.Length; ++i)
        {
          talentIncomes[i].Refresh();
        }
        break;
      case 2:
        OnResearchChanged(TalentManager.researchPoint);
        for (int i = 0; i < researchIncomes.Length; ++i)
        {
          researchIncomes[i].Refresh();
        }
        break;
    }
  }

  /// <summary>
  /// 打开级别升级天赋
  /// </summary>
  /// <param name="go">被点击的object</param>
  private void OnLevelUpdate(GameObject go)
  {
    TalentDlg dlg = ((TalentDlg)DialogMgr.Load("TalentDialog"));
    if (dlg != null)
    {
      // Assigning Closed replaces any earlier handler rather than adding another.
      dlg.Closed = TalentDlgClosed;
    }
  }

  private void TalentDlgClosed(bool changed)
  {
    // The old effect is destroyed first, so at most one graph effect exists; if changed is false,
    // none is left.
    if (graphFvx != null)
    {
      GameObject.Destroy(graphFvx);
    }
    if (changed)
    {
      // Placed one unit toward negative z from graphTransform and parented to it; graphFvx keeps
      // it so OnDisable or the next close can destroy it.
      graphFvx = (GameObject)GameObject.Instantiate(
        graphEffect, graphTransform.position + Vector3.back, graphTransform.rotation);
      graphFvx.transform.parent = graphTransform;
    }
  }


  /// <summary>
  /// 打开装备升级天赋
  /// </summary>
  /// <param name="go">被点击的object</param>
  private void OnEquipUpdate(GameObject go)
  {
    DialogMgr.Load("ResearchTalent");
  }

  /// <summary>
  /// 强化
  /// </summary>
  /// <param name="go">被点击的object</param>
  private void OnStrengthen(GameObject go)
  {
    // The upgrade window opens only when Deblocker reports Enhance as open.
    if (Deblocker.CheckOpen("Enhance", true))
    {
      WindowMgr.LoadWindow("UpgradeListWindow");
    }
  }

  /// <summary>
  /// 重置级别天赋
  /// </summary>
  /// <param name="go">被点击的object</param>
  private void OnResetTalent(GameObject go)
  {
    TalentResetDlg dlg = ((TalentResetDlg)DialogMgr.Load("ResetTalent"));
    // Both reset buttons use the same ResetTalent dialog; the price id passed here decides which
    // reset type OK sends.
    dlg.Show(TalentResetDlg.Price_Talent);
  }

  /// <summary>
  /// 重置研究天赋
  /// </summary>
  /// <param name="go">被点击的object</param>
  private void OnResetResearch(GameObject go)
  {
    TalentResetDlg dlg = ((TalentResetDlg)DialogMgr.Load("ResetTalent"));
    dlg.Show(TalentResetDlg.Price_Research);
  }
}
