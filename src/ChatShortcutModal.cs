/*
 * Pop-up of actions for the chat participant held in the static TalkRole, which must be set before
 * the modal is enabled because OnEnable reads its roleid. Each button handler acts on TalkRole
 * when it is non-null and then hides the modal through ModalMgr. Disabling clears TalkRole and the
 * dimmer's background-click callback, so a background click closes the modal only while it is
 * open.
 */
using UnityEngine;

public class ChatShortcutModal : BaseModal {

    /// <summary>
    /// Set by whoever opens the modal. OnDisable resets it to null, so each opening needs a fresh
    /// value.
    /// </summary>
    public static TalkMessage TalkRole;

    public GameObject friend;
    public GameObject battle;
    public GameObject whisper;
    public GameObject black;
    public GameObject check;
    private UIButton friendBtn;
    private UIButton whisperBtn;

    public override void Awake () {
        base.Awake();
        UIEventListener.Get(friend).onClick += OnFriend;
        UIEventListener.Get(battle).onClick += OnBattle;
        UIEventListener.Get(whisper).onClick += OnWhisper;
        UIEventListener.Get(black).onClick += OnBlack;
        UIEventListener.Get(check).onClick += OnCheck;
    }

    public override void OnEnable () {
        base.OnEnable();
        // The UIButton components are looked up on the first enable and then reused.
        if (friendBtn == null) friendBtn = friend.GetComponent<UIButton>();
        if (whisperBtn == null) whisperBtn = whisper.GetComponent<UIButton>();
        bool isFriend = FriendManager.isFriend(TalkRole.roleid);
        // Befriending is disabled in the friend channel or for existing friends. Whispering is
        // disabled in the whisper channel.
        friendBtn.isEnabled = TalkManager.Channel != TalkChannel.Friend && !isFriend;
        whisperBtn.isEnabled = TalkManager.Channel != TalkChannel.Whisper;
        ModalDimmer.instance.BackgroundClicked = OnBgClicked;
    }

    public override void OnDisable () {
        base.OnDisable();
        TalkRole = null;
        ModalDimmer.instance.BackgroundClicked = null;
    }

    private void OnFriend (GameObject go) {
        if (TalkRole != null) {
            FriendManager.Request(TalkRole.roleid);
        }
        ModalMgr.Hide(this);
    }
    
    private void OnBattle (GameObject go) {
        if (TalkRole != null) {
            FightManager.JoinRoomByRoleId(TalkRole.roleid);
        }
        ModalMgr.Hide(this);
    }

    private void OnWhisper (GameObject go) {
        if (TalkRole != null) {
            // A friend is chatted with in the friend channel by talker id. Anyone else becomes the
            // whisper partner.
            if (FriendManager.isFriend(TalkRole.roleid)) {
                TalkManager.TalkerId = TalkRole.roleid;
                ChatContainer.instance.Show(TalkChannel.Friend);
            } else {
                TalkManager.WhisperRole = TalkPartner.From(TalkRole);
                ChatContainer.instance.Show(TalkChannel.Whisper);
            }
        }
        ModalMgr.Hide(this);
    }

    private void OnBlack (GameObject go) {
        if (TalkRole != null) {
            TalkManager.Black(TalkRole.roleid);
            // Redraws the chat view after the role is passed to TalkManager.Black.
            ChatContainer.instance.Refresh();
        }
        ModalMgr.Hide(this);
    }

    private void OnCheck (GameObject go) {
        if (TalkRole != null) {
            ViewManager.View(TalkRole.roleid);
        }
        ModalMgr.Hide(this);
    }

    private void OnBgClicked () {
        ModalMgr.Hide(this);
        ModalDimmer.instance.BackgroundClicked = null;
    }
}
