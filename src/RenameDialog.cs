/*
 * Lets the player choose a new name, either typed or from the dice button, and sends it to the
 * server. The dialog stays open after sending. It closes only when UserManager raises
 * UserNameChanged, which it listens for only while enabled. The static Instance points at the last
 * dialog to run Awake and is cleared on destroy.
 */
using System;
using UnityEngine;
using com.syvanex.user;

public class RenameDialog : Dialog
{

    public GameObject confirm;
    public GameObject close;
    public GameObject dice;
    public UIInput input;

	public RenameDialog()
	{
	}

    public static RenameDialog Instance { get; private set; }

	public override void Awake()
	{
        Instance = this;
        UIEventListener.Get(confirm).onClick += OnConfirm;
        UIEventListener.Get(close).onClick += OnClose;
        UIEventListener.Get(dice).onClick += OnDice;
	}

    public override void OnEnable()
    {
        base.OnEnable();
        // Text 394 is placeholder text; OnConfirm rejects it if left unchanged.
        input.text = TextPool.Get(394);

        // This subscription is removed again in OnDisable, so a hidden dialog ignores name
        // changes.
        UserManager.UserNameChanged += OnNameChanged;

        // On this one platform tag, the Android delegate is told the main UI is left while the
        // dialog is open; OnDisable tells it to start the main UI again.
        if(ThirdPartyDelegate.Instance.PlatForm.Equals("$huwe"))
        {
            (ThirdPartyDelegate.Instance as AndroidDelegate).OnLeaveMainUI();
        }
    }

    public override void OnDisable()
    {
        base.OnDisable();

        UserManager.UserNameChanged -= OnNameChanged;
        if (ThirdPartyDelegate.Instance.PlatForm.Equals("$huwe"))
        {
            (ThirdPartyDelegate.Instance as AndroidDelegate).OnStartMainUI();
        }
    }

    public void OnDestroy()
    {
        Instance = null;
    }

    public void OnNameChanged()
    {
        DialogMgr.Hide(this);
    }

    void OnConfirm(GameObject go)
    {
        string name = input.text;
        if (string.IsNullOrEmpty(name) || name.Equals(TextPool.Get(394)))
        {
            Callboard.Show(395);
            return;
        }
        // The limit counts string Length: a 9-character name is rejected with message 432, and an
        // 8-character name is sent.
        if (name.Length > 8)
        {
            Callboard.Show(432);
            return;
        }

        GsServer.Instance.Send(new CsChangeName(name));
    }

    void OnClose(GameObject go)
    {
        DialogMgr.Hide(this);
    }

    void OnDice(GameObject go)
    {
        // Replaces the input text with a random name, which the player can still edit before
        // confirming.
        input.text = GameData.instance.GetRadName();
    }
}
