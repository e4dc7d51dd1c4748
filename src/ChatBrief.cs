/*
 * Shows the latest world chat message in a one-line strip that the user can expand or shrink, and
 * a tap on its background opens the world channel. Each message received while enabled sets the
 * channel icon, VIP badge and sender name, then lays them out left to right from measured widths
 * before filling the HTML content. The content position and its line width are both taken from the
 * same running offset.
 */
using UnityEngine;


using com.syvanex.data;

public class ChatBrief : MonoBehaviour {

    public const int MaxLength = 560;

    public const int LaBaOn = 40;

    public const int LaBaOff = 4;

    public UISprite channel;

    public VipLevel vipLevel;

    public UILabel talkName;

    public GameObject content;

    public NGUIHTML html;

    public GameObject expand;

    public GameObject shrink;

    public GameObject panel;

    public GameObject bg;

    /// <summary>
    /// Static, so the expanded or shrunk choice carries over to every ChatBrief, including ones
    /// created later.
    /// </summary>
    private static bool expanded = true;

    public void Awake() {
        Switch(expanded);
        UIEventListener.Get(expand).onClick += OnExpand;
        UIEventListener.Get(shrink).onClick += OnShrink;
        UIEventListener.Get(bg).onClick += OnBG;

        talkName.supportEncoding = false;

        vipLevel.vipLevel.transform.localScale = new Vector3(47, 22);
    }

    public void OnEnable() {
        Clear();
        TalkManager.WorldMessage += OnWorldMessage;
    }

    public void OnDisable() {
        TalkManager.WorldMessage -= OnWorldMessage;
    }

    private void OnExpand(GameObject go) {
        Switch(true);
    }

    private void OnShrink(GameObject go) {
        Switch(false);
    }

    private void OnBG(GameObject go) {
        ChatContainer.instance.Show(TalkChannel.World);
    }

    private void OnWorldMessage(TalkMessage msg) {
        // Reopens the panel only when the user left it expanded.
        if (expanded && !panel.activeSelf)
            panel.SetActive(true);

        channel.gameObject.SetActive(msg.type != 0);

        vipLevel.SetLevel(msg.vip, false, true);

        talkName.text = TextPool.Get(567, msg.rolename);
        talkName.font.MarkAsDirty(talkName.text);
        talkName.ProcessText();

        int VipOffset = msg.vip <= 0 ? 0 : 47;

        Bounds nameBox = NGUIMath.CalculateRelativeWidgetBounds(transform, talkName.transform);
        int offsetX = msg.type == 0 ? LaBaOff : LaBaOn;
        vipLevel.transform.localPosition = Vector3.right * offsetX;
        talkName.transform.localPosition = Vector3.right * (VipOffset + offsetX);
        // E.g. type not 0, VIP above 0 and a name 60 wide: the badge goes to 40, the name to 87,
        // offsetX becomes 40+47+60+8=155, and the content gets 560-155=405 of width.
        offsetX += VipOffset + (int)nameBox.size.x + 8;
        html.maxLineWidth = MaxLength - offsetX;
        content.transform.localPosition = offsetX * Vector3.right;

        try {
            html.html = TalkContentItem.FormContent(msg);
        } catch (System.Exception) {
            html.html = string.Empty;
        }
    }

    private void Switch(bool expanding) {
        expanded = expanding;
        bg.SetActive(expanded);
        panel.SetActive(expanded);
        expand.SetActive(!expanded);
        shrink.SetActive(expanded);
    }

    private void Clear() {
        talkName.text = string.Empty;
        if (html != null) {
            html.html = string.Empty;
        }
        channel.gameObject.SetActive(false);
        vipLevel.gameObject.SetActive(false);
    }
}
