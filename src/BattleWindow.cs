/*
 * Battle screen window that shows or hides the green-hand entry button. It shows itself again
 * after a server retry succeeds, and refreshes the rank point label each time it is enabled.
 * Handlers added in Awake and Start are removed in OnDestroy.
 */
using UnityEngine;

public class BattleWindow : Window
{
	public GameObject greenWizzard;
    public UILabel scoreLabel;

	public override void Awake()
	{
		base.Awake();
		UIEventListener.Get(greenWizzard).onClick += OnGreenWizzard;
		UserManager.refreshGreenFightStatus += onFreshmanStatus;
		// A progress of int.MaxValue counts as a finished challenge, so the entry is hidden
		// whatever the finished flag says.
		if ( UserManager.greenHandProgress != int.MaxValue )
		{
			greenWizzard.SetActive(!UserManager.isGreenFightFinished);
		}
		else
		{
			// 挑战完成的用户直接移除出口
			greenWizzard.SetActive(false);
		}
	}

	private void OnGreenWizzard( GameObject sender )
	{
		EventManager.Dispatch( (IndexedString)"GreenMode" , null );
	}

	private void onFreshmanStatus()
	{
		greenWizzard.SetActive( !UserManager.isGreenFightFinished);
	}

    public void Start()
    {
        GsServer.Instance.RetrySuccess += ShowThis;
		UserManager.CheckShowAnnouce();
    }

    private void ShowThis()
    {
        WindowMgr.Show(this, true, false);
        CurrentRoom.instance.Clear();
		GreenHandWizzard.instance.Hide();
		// Below 14, the green-hand guide is triggered again after the Hide above.
		if (UserManager.greenHandProgress < 14)
			GreenHandWizzard.instance.Trigger();
    }

    public void OnEnable()
    {
        if (scoreLabel != null)
        {
            scoreLabel.text = TextPool.Get(436, UserManager.RankPoint);
        }
    }

    public override void OnDestroy()
    {
        GsServer.Instance.RetrySuccess -= ShowThis;
        UserManager.refreshGreenFightStatus -= onFreshmanStatus;
        base.OnDestroy();
    }
}
