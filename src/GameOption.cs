/*
 * An in-battle options window with three tabs (score, settings, robot), each opened by an image
 * button. Every tab switch marks one button pressed and shows only its matching panel. Awake wires
 * the clicks, starts the window hidden and shows the robot tab button only when offline in a
 * custom robot level. Toggle opens the window on the score tab. Showing or hiding it drives the
 * dimmer and indicators, and closing it also refreshes operations and re-initialises the virtual
 * touch controls.
 */
using UnityEngine;
using client;

public class GameOption : MonoBehaviour
{
	public GameObject scorePanel;
	public GameObject gameSettings;
	public UIImageButton btnScore;
	public UIImageButton btnOption;
	public UIButton btnClose;
	public UIButton btnQuit; // 投降
	public GameObject btnLive;

	public GameObject robotPanel;
	public UIImageButton btnRobot;

	public UIImageButton modeCustom;
	public UIImageButton modeDefault;

	public static GameOption Instance { get; private set; }

	public void Awake()
	{
		Instance = this;
		// Hidden from the start whatever the scene state, so the first Toggle call reads IsVisible
		// as false and opens it.
		NGUITools.SetActive(gameObject, false);

		UIEventListener.Get(btnClose.gameObject).onClick += OnClose;
		UIEventListener.Get(btnQuit.gameObject).onClick += OnQuit;  //投降
		UIEventListener.Get(btnScore.gameObject).onClick += OpenScore;
		UIEventListener.Get(btnOption.gameObject).onClick += OpenOption;
		UIEventListener.Get(btnRobot.gameObject).onClick += OpenRobot;

		UIEventListener.Get(modeCustom.gameObject).onClick += OnCustomMode;
		UIEventListener.Get(modeDefault.gameObject).onClick += OnDefaultMode;

		// The robot tab is offered only when all three hold: not online, mode "RobotMode", and a
		// custom robot level ID.
		bool robotMode = !Status.online && Status.mode == "RobotMode" && RobotLevelData.IsCustomID;

		btnRobot.gameObject.SetActive(robotMode);
	}


	public void OnShowLive(GameObject go)
	{
	}

	public void OnDestroy()
	{
		Instance = null;
	}

	public void OnClose(GameObject obj)
	{
		NGUITools.SetActive(gameObject, false);
	}

	private void OnQuit(GameObject go)		//投降
	{
		StopAllCoroutines();
		DialogMgr.Load("QuitWarning");		//投降警告
	}

	public void OnEnable()
	{
		if (UIDimmer.instance != null) UIDimmer.instance.Show(false, true);
		if (Indicators.Instance != null) Indicators.Instance.Play(true, false);
	}

	public void OnDisable()
	{
		if (UIDimmer.instance != null) UIDimmer.instance.Hide();
		if (Operations.Instance != null) Operations.Instance.Refresh();
		if (Indicators.Instance != null) Indicators.Instance.Play(false, true);
		// Both virtual touch inputs are re-initialised on every close, so controls resume from a
		// fresh state after the window leaves the screen.
		VirtualPanel.Init();
		LeftVirtualTouch.Init();
	}

	private void OpenScore(GameObject sender) { switchToScore(); }
	private void OpenOption(GameObject sender) { switchToSetting(); }
	private void OpenRobot(GameObject sender) { switchToRobot(); }

	private void switchToScore()
	{
		btnScore.isPressed = true;
		btnOption.isPressed = false;
		btnRobot.isPressed = false;
		scorePanel.SetActive(true);
		gameSettings.SetActive(false);
		robotPanel.SetActive(false);
	}

	private void switchToSetting()
	{
		btnScore.isPressed = false;
		btnOption.isPressed = true;
		btnRobot.isPressed = false;

		gameSettings.SetActive(true);
		scorePanel.SetActive(false);
		robotPanel.SetActive(false);

		btnQuit.isEnabled = true; // 一开机点投降的话就会变灰色一次. stupid
	}

	private void switchToRobot()
	{
		btnScore.isPressed = false;
		btnOption.isPressed = false;
		btnRobot.isPressed = true;

		robotPanel.SetActive(true);
		scorePanel.SetActive(false);
		gameSettings.SetActive(false);

		btnQuit.isEnabled = true; // 一开机点投降的话就会变灰色一次. stupid
	}

	public bool IsVisible { get { return NGUITools.GetActive(gameObject); } }

	public void Toggle()
	{
		// The state is read before flipping it, so the tab reset and gun panel hiding below run
		// only when the window is being opened, not closed.
		bool active = IsVisible;
		NGUITools.SetActive(gameObject, !active);

		if (!active)
		{
			switchToScore();
			GunPanel.Instance.Show(false);
		}
	}

	public void Hide()
	{
		NGUITools.SetActive(gameObject, false);
	}

	private void OnCustomMode(GameObject go)
	{
		if (LayoutBoard.Instance != null)
		{
			LayoutBoard.Instance.Show(true);
		}
	}

	private void OnDefaultMode(GameObject go)
	{
		// Stored layout, game options and global configs are all deleted before the settings panel
		// is shown again.
		LLayout.DeleteAll();
		GameOptions.DeleteAll();
		GlobalConfigs.DeleteConfigs();
        // Turning the panel off first when it is showing makes the following SetActive(true) raise
        // a real disable and enable on it, rather than doing nothing.
        if (gameSettings.activeInHierarchy)
        {
            gameSettings.SetActive(false);
        }
		gameSettings.SetActive(true);

		// The layout board is re-laid out only if one exists; LayoutBoard.Instance may be null
		// here.
		if (LayoutBoard.Instance != null)
		{
			LayoutBoard.Instance.LayoutAll();
		}
	}
}

public class GameSettings : MonoBehaviour
{
	public GameSettings() { }

	public void Awake()
	{
	}

	static void OnRotateThresholdChanged(float speed)
	{
	}
	
	static void OnRotateLowRatioChanged(float speed)
	{
	}
	
	static void OnRotateHighRatioChanged(float speed)
	{
	}
}
