/*
 * Shows a titled message with either a single OK button or a Yes/No pair and reports which button
 * was pressed. Callers call Show first and assign Done afterwards, because Show clears Done. A
 * click hides the modal, then invokes Done once with the matching Style and clears it.
 */
using UnityEngine;
using System;

/// <summary>
/// 确认对话框
/// </summary>
public class ConfirmBox : BaseModal {

    #region 枚举
    public enum Type {
        OK,
        YesNo
    }
    public enum Style {
        OK = 1,
        Yes,
        No
    }
    #endregion

    #region 元素
    /// <summary>
    /// 确定(有)
    /// </summary>
    public GameObject ok;
    /// <summary>
    /// 是
    /// </summary>
    public GameObject yes;
    /// <summary>
    /// 否
    /// </summary>
    public GameObject no;
    /// <summary>
    /// 标题
    /// </summary>
    public UILabel title;
    /// <summary>
    /// 内容
    /// </summary>
    public UILabel content;
    #endregion

    /// <summary>
    /// 状态回调
    /// </summary>
    public Action<Style> Done;

    #region 基础方法
    public override void Awake() {
        base.Awake();
        UIEventListener.Get(ok).onClick += OnDone;
        UIEventListener.Get(yes).onClick += OnDone;
        UIEventListener.Get(no).onClick += OnDone;
    }
	
    #endregion
    #region 自定义方法
    public void Show(string text, string theme, Type type) {
        content.text = text;
        // A null or empty theme falls back to the TextPool concept text with id 34.
        title.text = string.IsNullOrEmpty(theme) ? TextPool.GetConcept(34) : theme;
        ok.SetActive(type == Type.OK);
        yes.SetActive(type == Type.YesNo);
        no.SetActive(type == Type.YesNo);
        Done = null;
    }

    void OnDone(GameObject go) {
        ModalMgr.Hide(this);
        if (Done != null) {
            if (go == ok) {
                Done(Style.OK);
            } else if (go == yes) {
                Done(Style.Yes);
            } else if (go == no) {
                Done(Style.No);
            }
            // Because Done is cleared here, a second click before a new Show and a new Done
            // assignment has no callback to run.
            Done = null;
        }
    }

    #endregion
}
