/*
 * Quick-start choice between a single-player bot room at the AI level given by
 * RobotLevelData.OpenID and a ranked quick join. Both choices hide the dialog and clear the dialog
 * queue before switching windows.
 */
using UnityEngine;
using com.syvanex.data;

public class QuickGameDialog: Dialog
{
    public UIImageButton close;
    public UIImageButton single;
    public UIImageButton ranking;

    public UILabel label;

	public QuickGameDialog()
	{
	}

	public override void Awake()
	{
        UIEventListener.Get(close.gameObject).onClick += OnClose;
        UIEventListener.Get(single.gameObject).onClick += OnSingle;
        UIEventListener.Get(ranking.gameObject).onClick += OnRanking;
	}

    void OnClose(GameObject go)
    {
        DialogMgr.Hide(this);
    }

    public override void OnEnable()
    {
        base.OnEnable();
        // OpenID is one-based here: an OpenID of 3 reads aiLevels[2].
        AILevel level = RobotConfigs.Instance.aiLevels[RobotLevelData.OpenID - 1];
        label.text = level.info;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        label.text = string.Empty;
    }

    void OnSingle(GameObject go)
    {
        DialogMgr.Hide(this);
        DialogMgr.ClearQueue();
        RobotLevelData.SelectLevel(RobotLevelData.OpenID);
        WindowMgr.LoadWindow("BotRoomWindow");
    }

    void OnRanking(GameObject go)
    {
        DialogMgr.Hide(this);
        DialogMgr.ClearQueue();

        RankManager.Create(0);
        QualifyingWindow cw = (QualifyingWindow)WindowMgr.GetWindow("QualifyingWindow");
        // The flag is set before Show, so the window already has it when it is shown.
        cw.isQuickJoin = true;
        WindowMgr.Show(cw);
    }
}
