/*
 * Runs a chat input board. The send button and the input's submit event both filter the typed text
 * and pass it to Send, which checks that it is not empty, not on cooldown and not longer than 50.
 * Accepted text is filtered again and queued through TalkManager as a TalkMessage built from the
 * current user's profile. imageCount is shared state: GetLength rewrites it on every input change,
 * OnEmotionInputed checks it before adding an emotion, and each send attempt resets it. OnEnable
 * and OnDisable attach and detach the emotion callback and, when the platform name matches, notify
 * the Android delegate.
 */
using UnityEngine;
using System.Collections;

using com.syvanex.user;

public class ChatBoard : MonoBehaviour {

    /// <summary>
    /// Cap on images per message; OnEmotionInputed refuses another emotion once imageCount reaches
    /// it.
    /// </summary>
    public const int ImageMax = 2;

    public GameObject send;

    public ChatUIInput input;

    public Emotion emotion;

    public UISprite openEmotion;

    protected int imageCount;

    protected virtual int goalid { get; set; }

    public virtual void Awake() {
        UIEventListener.Get(send).onClick += OnSendMessage;
        UIEventListener.Get(openEmotion.gameObject).onClick += onOpenEmotion;
        input.onmessage += OnSendMessage;
        input.OnChanged += OnMessageChanged;
    }

    public virtual void OnEnable() {
        if (emotion != null) {
            emotion.emotionSelected = OnEmotionInputed;
        }

		if(ThirdPartyDelegate.Instance.PlatForm.Equals("$huwe"))
			((AndroidDelegate)ThirdPartyDelegate.Instance).OnLeaveMainUI();
    }

    public virtual void OnDisable() {
        if (emotion != null) {
            emotion.emotionSelected = null;
            emotion.Hide();
        }

		if(ThirdPartyDelegate.Instance.PlatForm.Equals("$huwe"))
			((AndroidDelegate)ThirdPartyDelegate.Instance).OnStartMainUI();
    }

    public virtual void Refresh() {
		/* do nothing */
    }

    /// <summary>
    /// Returns false for empty text, for text TalkManager reports as on cooldown, and for text
    /// longer than 50 as measured by GetLength, which also rewrites imageCount; overriding classes
    /// can add more checks.
    /// </summary>
    protected virtual bool Send(string msg) {
        if (string.IsNullOrEmpty(msg)) return false;
        if (TalkManager.InCD(msg)) return false;
        int len = GetLength(msg, out imageCount);
        if(len > 50) {
            // The length notice is shown only for over-long text; the empty and cooldown cases
            // return false without one.
            Callboard.Show(480,50);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Counts each image tag pair as one character, e.g. "ab&lt;img src=x&gt;y&lt;/img&gt;cd" gives
    /// openTag 2, adds 3, continues on "cd", adds 2, returning 5 with imgs 1.
    /// </summary>
    private int GetLength(string msg, out int imgs) {
        imgs = 0;
        string txt = msg;
        int count = 0;

        while (true) {
            int openTag = txt.IndexOf("<img src=", 0);
            int closeTag = txt.IndexOf("</img>", 0);
            // The open tag must come before the close tag, so a stray close tag is not taken for
            // an image; with no close tag closeTag is -1 and the rest is counted as plain text.
            if (openTag >= 0 && openTag < closeTag) {
                imgs++;
                count += (openTag + 1);
                txt = txt.Substring(closeTag + "</img>".Length);
            } else {
                count += txt.Length;
                break;
            }
        }

        return count;
    }

    private void OnEmotionInputed(EmotionItem emotionItem) {
        if (imageCount >= ImageMax) {
            Callboard.Show(662);
            return;
        }
        input.onEmotion(emotionItem);
    }

    private void OnSendMessage(GameObject sender) {
        string msg = Formatter.Filter(input.value, true, false);

        if (Send(msg)) {
            Queue(msg);
        }

        // The input is cleared and imageCount reset even when Send refuses the text.
        input.clear();
        imageCount = 0;
    }

    private void onOpenEmotion(GameObject sender) {
        emotion.Toggle();
    }

    private void OnSendMessage(string message) {
        string msg = Formatter.Filter(message, true, false);
        if (Send(msg)) {
            Queue(msg);
        }
        input.clear();
        imageCount = 0;
    }

    private void OnMessageChanged() {
        GetLength(input.value, out imageCount);
    }

    private void Queue(string msg) {
        msg = Formatter.Filter(msg, false, false);

        var p = UserManager.userInfo.pro;
        var chatMsg = new TalkMessage() {
            channel = TalkManager.Channel,
            roleid = UserManager.GetUserId(),
            rolename = p.name,
            vip = p.vipstatus,
            content = msg,
            readed = true,
            goalid = goalid,
            monthcard = p.monthcard,
            icon = p.iconid,
            rank = p.rank,
            clanRank = SocietyManager.ClanRank
        };

        TalkManager.QueueFPSMsg(chatMsg);
    }
}
