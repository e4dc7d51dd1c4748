using System.Collections;
using UnityEngine;

/// <summary>
/// The chat board the chat box expands into: the messages of the channel TalkManager.Channel shown,
/// new ones added as they come, a tab for each channel and one choosing the role's gender (which
/// its messages carry). What is typed is sent on the channel shown; on the friend and whisper
/// channels to the friend or player talked to, so nothing is sent there before one is chosen.
/// </summary>
public class TalkBoard : ChatBoard
{
    public TalkContentList list;
    public GameObject worldTab;
    public GameObject clanTab;
    public GameObject friendTab;
    public GameObject whisperTab;
    public GameObject gender;
    public GameObject close;

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(worldTab).onClick += go => ChatContainer.instance.Show(TalkChannel.World);
        UIEventListener.Get(clanTab).onClick += go => ChatContainer.instance.Show(TalkChannel.Society);
        UIEventListener.Get(friendTab).onClick += go => ChatContainer.instance.Show(TalkChannel.Friend);
        UIEventListener.Get(whisperTab).onClick += go => ChatContainer.instance.Show(TalkChannel.Whisper);
        UIEventListener.Get(gender).onClick += go => ModalMgr.Load("Gender");
        UIEventListener.Get(close).onClick += go => ChatContainer.instance.ForceHide();
    }

    public override void OnEnable()
    {
        base.OnEnable();
        TalkManager.MessageKept += OnMessageKept;
    }

    public override void OnDisable()
    {
        TalkManager.MessageKept -= OnMessageKept;
        base.OnDisable();
    }

    public override void Refresh()
    {
        list.Reset();
        list.SetDataSouce(TalkManager.GetMessages(TalkManager.Channel));
        StartCoroutine(list.RenderTask());
    }

    protected override bool Send(string msg)
    {
        switch (TalkManager.Channel)
        {
            case TalkChannel.Friend:
                if (TalkManager.TalkerId == 0) return false;
                break;
            case TalkChannel.Whisper:
                if (TalkManager.WhisperRole == null) return false;
                break;
        }
        return base.Send(msg);
    }

    void OnMessageKept(TalkMessage msg)
    {
        if (msg.channel == TalkManager.Channel)
            StartCoroutine(list.AddChild(msg));
    }
}
