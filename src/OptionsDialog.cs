/*
 * An options dialog that can close, quit, open the layout editor modal, or reset all layout and
 * option settings.
 */
using UnityEngine;

public class OptionsDialog : Dialog {

    public GameObject close;
    public GameObject quitGame;

    public GameObject modeReset;
    public GameObject modeCustom;

    public GameObject buttonGroup;
    public GameObject sliderGroup;
    public OptionsDialog()
	{
	}


	public override void Awake()
	{
        UIEventListener.Get(close).onClick += OnClose;
        UIEventListener.Get(quitGame).onClick += OnQuit;
        UIEventListener.Get(modeReset).onClick += OnDefaultMode;
        UIEventListener.Get(modeCustom).onClick += OnCustomMode;
	}

    void onVideo(GameObject go)
    {
    }

    void OnClose(GameObject go)
    {
        DialogMgr.Hide(this);
    }

    void OnQuit(GameObject go)
    {
        Util.Quit();
    }

    void OnCustomMode(GameObject go)
    {
        ModalMgr.Load("Layout");
    }

    void OnDefaultMode(GameObject go)
    {
        // Deletes the saved layout, options and configs, then turns both groups off and on. This
        // makes their objects run OnDisable and OnEnable again with the defaults in place.
        LLayout.DeleteAll();
        GameOptions.DeleteAll();
        GlobalConfigs.DeleteConfigs();
        buttonGroup.SetActive(false);
        sliderGroup.SetActive(false);
        buttonGroup.SetActive(true);
        sliderGroup.SetActive(true);

        // LayoutBoard.Instance can be null, and in that case no relayout happens.
        if (LayoutBoard.Instance != null)
        {
            LayoutBoard.Instance.LayoutAll();
        }
    }
}
