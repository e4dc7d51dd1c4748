/*
 * Draws the crosshair. Awake finds child transforms by name and sizes the four arm sprites and the
 * centre dot. Enable chooses which of the plain, holographic, reflex or biochem crosshairs is
 * visible, and Draw spreads the arms apart for a given sight value. The static instance is set in
 * Awake and cleared in OnDestroy.
 */
using UnityEngine;

public class CrosshairPanel : MonoBehaviour
{
    private Transform panel;
    private Transform left;
    private Transform right;
    private Transform bottom;
    private Transform top;
    private Transform middle;
    private Transform holographic;
    private Transform reflex;
    private Transform biochem;
    private int type;
    private bool enable;

    public CrosshairPanel()
    {
        // Because type starts at -1 and enable starts false, the first Enable call with any type
        // other than -1 always applies its visibility settings.
        type = -1;
    }
    public static CrosshairPanel Instance { get; private set; }

    public void Awake()
    {
        CrosshairPanel.Instance = this;
        panel = transform.FindChild("Panel");
        left = panel.FindChild("Left");
        right = panel.FindChild("Right");
        top = panel.FindChild("Top");
        bottom = panel.FindChild("Bottom");
        middle = panel.FindChild("Middle");
        middle.localPosition = Vector3.zero;
        holographic = transform.FindChild("Holographic");
        reflex = transform.FindChild("Reflex");
        biochem = transform.FindChild("Biochem");
        var biochemMiddle = biochem.FindChild("Middle");
        if ( biochemMiddle != null )
        {
            biochemMiddle.gameObject.SetActive(true);
        }

        // Horizontal arms are 20 wide and 2 high, vertical arms the reverse, and the middle dot is
        // 4 by 4.
        left.localScale    = right.localScale = new Vector3(20f, 2f);
        top.localScale = bottom.localScale = new Vector3(2f, 20f);
        middle.localScale = Vector3.one * 4f;
        middle.GetComponent<UISprite>().spriteName = "BG_input";
    }

    public void OnDestroy()
    {
        CrosshairPanel.Instance = null;
    }
	
	public void Enable(bool e, int t = 0)
    {
        // Does nothing when neither the flag nor the type has changed.
        if (enable != e || type != t)
        {
            enable = e;
            type = t;

            // Only a negative type shows the plain four-arm panel. Types 1, 2 and 4 each show one
            // overlay, and any other non-negative type, including the default 0, shows nothing.
            NGUITools.SetActive(panel.gameObject, enable && type < 0);
            NGUITools.SetActive(reflex.gameObject, enable && type == 2);
            NGUITools.SetActive(holographic.gameObject, enable && type == 1);
            NGUITools.SetActive(biochem.gameObject, enable && type == 4);
        }
    }

    public void Draw(float sight)
    {
        // Each arm sits sight plus 2 from the centre, and 2 is half the 4-unit middle dot. For
        // sight 10, left goes to x -12 and top goes to y 12.
        left.localPosition = new Vector3(-sight - 2f, 0, 0);
        right.localPosition = new Vector3(sight + 2f, 0, 0);
        top.localPosition = new Vector3(0, sight + 2f, 0);
        bottom.localPosition = new Vector3(0, -sight - 2f, 0);
    }
}
