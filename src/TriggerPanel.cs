/*
 * Positions and toggles the on-screen trigger sprite. Awake caches the child objects and the UI
 * pixel scale, and Start hides the panel. Draw moves it under a touch and shows the drag or fire
 * state. Restore returns it to its layout position and republishes the layout rectangle in Region.
 */
using UnityEngine;

public class TriggerPanel : MonoBehaviour
{
    public GameObject panel;
    public UISprite dock;
    public UISprite drag;
    public UISprite fire;

    private GameObject dockGo;
    private GameObject dragGo;
    private GameObject fireGo;
    private Transform panelTrans;

    public static TriggerPanel Instance { get; private set; }
    public static Rect Region;
    public static float scales { get; private set; }

    public void Awake()
    {
        Instance = this;
        panelTrans = panel.transform;
        // The scale converts screen pixels into UI units; it is captured once here and Draw uses
        // it for every position.
        scales = UIRoot.GetPixelSizeAdjustment(gameObject);
        dockGo = dock.gameObject;
        dragGo = drag.gameObject;
        fireGo = fire.gameObject;
    }

    public void OnDestroy()
    {
        Instance = null;
    }

    public void Start()
    {
        Hide();
    }

    public void Show()
    {
        gameObject.SetActive(true);
        Restore();
    }

    public void Hide()
    {
        Restore();
        gameObject.SetActive(false);
    }

    public void Draw(float alpha, float x, float y, bool shooted)
    {
        // Each sprite is switched only when its state differs, avoiding repeated SetActive calls;
        // the dock stays hidden while the trigger is drawn under a touch.
        if (dock != null && dockGo.activeSelf)
        {
            dockGo.SetActive(false);
        }
        // The drag sprite shows before the shot and the fire sprite after it.
        if (drag != null && dragGo.activeSelf == shooted)
        {
            dragGo.SetActive(!shooted);
        }
        if (fire != null && fireGo.activeSelf != shooted)
        {
            fireGo.SetActive(shooted);
        }
        // clamp is half the trigger width in UI units, so the panel edge stays inside the allowed
        // range.
        float clamp = LLayout.TriggerW * 0.5f * scales;
        float half = Screen.width * scales * 0.5f;
        // x is made relative to the screen centre and confined between clamp and half - clamp,
        // which is the right half of the screen. With Screen.width 1024 and scales 1, half is 512
        // and a touch at 900 becomes 388.
        x = Mathf.Clamp(x * scales - half, clamp, half - clamp);
        // y is measured from a fixed centre and kept clamp away from the top and bottom edges.
        y = Mathf.Clamp(y * scales - 384f /* 768*0.5f */, clamp - 384f, 384f - clamp);
        panelTrans.localPosition = new Vector3(x, y, 2);
    }

    public void Restore()
    {
        // While idle, the dock follows Status.FireShow.
        if (dock != null && dockGo.activeSelf != Status.FireShow)
        {
            dockGo.SetActive(Status.FireShow);
        }
        if (drag != null && dragGo.activeSelf)
        {
            dragGo.SetActive(false);
        }
        if (fire != null && fireGo.activeSelf)
        {
            fireGo.SetActive(false);
        }
        LLayout.Layout(panelTrans, LTitle.Trigger);
        // Region is refreshed from the layout each time the panel is restored.
        Region = LLayout.TriggerRect;
    }
}
