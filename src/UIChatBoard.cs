/*
 * Lays out a board around HTML text: Awake takes the first NGUIHTML and the first UISprite among
 * the direct children, and setting ContentText rewrites the text, measures its bounds, shifts the
 * content so it is centred horizontally above the origin, and scales and centres the background to
 * those bounds plus borderSize. Start reapplies the existing text so the layout runs once; Follow
 * attaches a UIFollowTarget.
 */
using UnityEngine;
public class UIChatBoard : MonoBehaviour {
    UISprite background;
    public float borderSize;

    NGUIHTML content;

    public string ContentText {
        get {
            return content.html;
        }
        set {
            content.html = value;
            Bounds cbound = NGUIMath.CalculateRelativeWidgetBounds(content.transform);
            // With bounds of 200 by 40, the content moves to x -100, y 40 and the background gets
            // scale 200 + borderSize by 40 + borderSize, centred at y 20.
            content.transform.localPosition = new Vector3(-cbound.size.x / 2f, cbound.size.y, -cbound.size.z / 2f);
            background.transform.localScale = cbound.size + new Vector3(borderSize, borderSize, borderSize);
            background.transform.localPosition = new Vector3(0, cbound.size.y/2f, 0);
        }
    }
    public void Awake() {
        for(int i = 0; i < transform.childCount; i++){
            GameObject widgetGo = transform.GetChild(i).gameObject;
            if (content == null)
                content = widgetGo.GetComponent<NGUIHTML>();
            if (background == null)
                background = widgetGo.GetComponent<UISprite>();
        }
    }

    public void Start() {
        ContentText = content.html;
    }

    public void Follow(GameObject target, Vector3 offset) {
        UIFollowTarget follower = this.gameObject.AddComponent<UIFollowTarget>();
        follower.target = target.transform;
        follower.offset = offset;
    }
}
