/*
 * Offers a set of canned chat lines. On enable it fills the labels from the room owner's set or
 * the other players' set. A button click passes that button's label text to onSelected and hides
 * the dialog. A background click through UIDimmer also hides it. Disabling clears both the dimmer
 * delegate and onSelected, so the opener must set onSelected on each showing.
 */
using System;
using UnityEngine;
using com.syvanex.user;

public class QuickChat : Dialog {


    public GameObject[] btns;
    public UILabel[] contents;
    public string[] ownerWords = new string[] {"请大家都准备一下！",
        "请等一下我，谢谢！",
        "大家匀一匀撒！",
        "血战到底进来吧！",
        "钓鱼岛是中国的！"};
    public string[] actorWords = new string[]{"请开始游戏！",
        "请把不准备的人踢掉？",
        "请等一下我, 谢谢！",
        "房主换张地图吧！",
        "钓鱼岛是中国的！"};

    public Action<string> onSelected;

    public QuickChat()
	{

	}

	public override void Awake()
	{
        base.Awake();
        foreach (GameObject go in btns)
        {
            UIEventListener.Get(go).onClick += OnMessage;
        }
	}

    void OnMessage(GameObject sender)
    {
        // Buttons map to labels by index, so contents needs an entry at every index of btns.
        for (int i = 0; i < btns.Length; i++)
        {
            if (btns[i] == sender)
            {
                if(onSelected != null)
                {
                    onSelected(contents[i].text);
                }
            }
        }
        DialogMgr.Hide(this);
    }

    public override void OnEnable()
    {
        base.OnEnable();
        UIDimmer.instance.backgroundClickedDelegate = OnClose;

        string[] words = (!CurrentRoom.instance.isOwner(UserManager.GetUserId())) ?
            actorWords : ownerWords;

        // Only as many labels as both arrays cover are filled; any extra labels keep their
        // previous text.
        for (int i = 0; i < contents.Length && i < words.Length; ++i)
        {
            contents[i].text = words[i];
        }
    }

    void OnClose()
    {
        DialogMgr.Hide(this);
    }

    public override void OnDisable()
    {
        base.OnDisable();
        UIDimmer.instance.backgroundClickedDelegate = null;
        this.onSelected = null;
    }
}
