/*
 * Lets the player pick a gender by sending CsSetSex to GsServer, 0 for the male button and 1 for
 * the female one. The modal does not hide itself after either click.
 */
using UnityEngine;
using com.syvanex.user;


/// <summary>
/// 性别调整对话框
/// </summary>
public class GenderModal : BaseModal {

    #region 元素
    public UILabel content;

    public GameObject male;

    public GameObject female;
    #endregion

    #region 基础方法
    public override void Awake() {
        base.Awake();
        UIEventListener.Get(male).onClick += OnMale;
        UIEventListener.Get(female).onClick += OnFemale;
        content.text = TextPool.Get(457);
    }
    #endregion

    void OnMale(GameObject go) {
        GsServer.Instance.Send(new CsSetSex(0));
    }

    void OnFemale(GameObject go) {
        GsServer.Instance.Send(new CsSetSex(1));
    }
    
}
