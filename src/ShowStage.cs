/*
 * Stage window that lists camp roles and shows the selected role's model on a stage that can be
 * turned. RenderTask fills roleList. Selecting an item clears the stage and starts LoadRole, which
 * loads the assets, instantiates the model under stageTrans and resets its transform. A sequence
 * number discards loads overtaken by a newer selection, and the loading flag blocks turning while
 * a load runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;

/// <summary>
/// 主城场景舞台
/// </summary>
public class ShowStage : Window {
    public GameObject turnLeft;   //旋转按钮
    public GameObject turnRight;
    public Transform stageTrans;
    public StageRoleList roleList;        //角色列表
    private GameObject roleObj;           //角色模型对象
    private int roleActorid = -1;         //角色ID
    private bool loading;                 //加载中，不可操作。
    /// <summary>
    /// Incremented on every LoadRole call; a load whose number no longer matches is abandoned.
    /// </summary>
    private int loadSeq;                  //最近一次加载的序号
    private Vector3 stageAngles = Vector3.zero;

    public override void Awake() {
        base.Awake();

        fullScreen = true;

        UIEventListener.Get(turnLeft).onClick += OnTurnLeft;
        UIEventListener.Get(turnRight).onClick += OnTurnRight;

        roleList.onItemSelected += OnRoleSelcted;
    }

    protected override IEnumerator RenderTask() {
        yield return StartCoroutine(LoadRoleList());
    }

    public override void OnDisable() {
        base.OnDisable();
        // Resetting to -1 makes selecting the same role again after reopening reload its model.
        roleActorid = -1;
        Clear();
    }

    private void Clear() {
        stageTrans.localEulerAngles = stageAngles = Vector3.zero;
        if (roleObj != null) {
            Destroy(roleObj);
            roleObj = null;
        }
    }

    private void OnTurnLeft(GameObject go) {
        if (loading) {
            return;
        }
        // Each click turns the stage 5 degrees about y, and stageAngles holds the running total so
        // turns accumulate.
        stageAngles.y += 5;
        stageTrans.localEulerAngles = stageAngles;
    }

    private void OnTurnRight(GameObject go) {
        if (loading) {
            return;
        }
        stageAngles.y -= 5;
        stageTrans.localEulerAngles = stageAngles;
    }

    private void OnRoleSelcted(BaseListItem<IntWraper> item) {
        // Selecting the role that is already shown does nothing.
        if (roleActorid == (int)item.data) {
            return;
        }
        Clear();
        roleActorid = (int)item.data;
        Role role = CsRoleMgr.instance.GetRoleById(roleActorid);
        StartCoroutine(LoadRole(role));
    }

    private IEnumerator LoadRole(Role role) {
        loading = true;
        int seq = ++loadSeq;
        //预先记录uid，在加载过程中，可能会快速的连续点击。这时此异步方法会被连续调用，产生预料之外的错误。
        string path = "model/tps/" + role.tp;
        yield return StartCoroutine(loader.LoadRole(false, role));
        //加载完毕，如果角色已经更换，则本次异步没必要继续执行
        if (roleActorid != role.id || seq != loadSeq) {
            yield break;
        }
        GameObject tpl = AssetLoader.getResource<GameObject>(path);
        if (tpl != null) {
            roleObj = (GameObject)Instantiate(tpl);
            Util.ChangeLayer(roleObj, 10);
            roleObj.name = role.tp;
            Transform cache = roleObj.transform;
            cache.parent = stageTrans;
            // The model sits at the stage origin with unit scale and no rotation, so only
            // stageTrans turns it.
            cache.localPosition = Vector3.zero;
            cache.localScale = Vector3.one;
            cache.localRotation = Quaternion.identity;
        }
        loading = false;
    }

    private IEnumerator LoadRoleList() {
        BetterList<int> camps = CsRoleMgr.instance.GetCampIdList(true);
        List<IntWraper> wraps = new List<IntWraper>();
        foreach (var id in camps)
            wraps.Add(new IntWraper(id));
        //显示第一个角色
        if (wraps.Count > 0)
            StartCoroutine(roleList.Render(wraps, 0));
        else
            yield return null;
        yield return null;
    }

}
