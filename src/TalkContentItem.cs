using System.Collections;
using UnityEngine;

/// <summary>
/// A chat message as the chat lists show it: the talker's gender and name, then the text. Tapping
/// another player's line opens what can be done with him (ChatShortcutModal).
/// </summary>
public class TalkContentItem : BaseListItem<TalkMessage>
{
    /// <summary>
    /// Color of a horn broadcast's text.
    /// </summary>
    const string LabaColor = "#ffd200";

    public UISprite gender;
    public UILabel talkName;
    public NGUIHTML content;

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(gameObject).onClick += OnTalker;
    }

    protected override IEnumerator RenderTask()
    {
        gender.spriteName = GameData.IconGender(data.gender);
        talkName.text = TextPool.Get(567, data.rolename);
        content.html = FormContent(data);
        yield break;
    }

    void OnTalker(GameObject go)
    {
        if (data.roleid == UserManager.GetUserId())
            return;
        ChatShortcutModal.TalkRole = data;
        ModalMgr.Load("ChatShortcut");
    }

    /// <summary>
    /// The message's text as HTML: its emotions are already &lt;img&gt; tags; a horn broadcast
    /// stands out in its color.
    /// </summary>
    public static string FormContent(TalkMessage msg)
    {
        if (msg.type == 0)
            return msg.content;
        return string.Format("<font color='{0}'>{1}</font>", LabaColor, msg.content);
    }
}
