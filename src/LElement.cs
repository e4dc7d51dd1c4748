using UnityEngine;

/// <summary>
/// One control on the layout board. It hands its title to the LMove and LZoom beside it, takes
/// its saved place each time the board shows, and while active (pressed last) it takes pinch
/// zooming.
/// </summary>
public class LElement : MonoBehaviour
{
    public LTitle title;

    [HideInInspector]
    public bool actived;

    public void Awake()
    {
        LMove move = GetComponent<LMove>();
        if (move != null)
        {
            move.title = title;
        }
        LZoom zoom = GetComponent<LZoom>();
        if (zoom != null)
        {
            zoom.title = title;
        }
    }

    public void OnEnable()
    {
        Layout();
    }

    public void Active(bool active)
    {
        actived = active;
    }

    public void Layout()
    {
        LLayout.Layout(transform, title);
    }
}
