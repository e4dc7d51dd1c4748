/*
 * Draws a two-tab IMGUI toolbar on every OnGUI call and dispatches to the draw method for the
 * selected tab, while Awake copies each float setting into its matching string field.
 */
using UnityEngine;

public class TouchPanel : MonoBehaviour
{
    private static readonly string[] ToolBar = new string[] { "自动瞄准", "射击参数" };

    private int selectedIndex;

    private float fscope;
    private float fspeed;
    private float ftime;
    private float fsize;
    private float fdelay;

    private string sscope;
    private string sspeed;
    private string stime;
    private string ssize;
    private string sdelay;

    /// <summary>
    /// Being static readonly, it reads Screen.width and Screen.height once, when the class is first
    /// initialised, and does not follow later resizes.
    /// </summary>
    private static readonly Rect ContentRect = new Rect(10, 90, Screen.width - 100, Screen.height);
    // Use this for initialization	
    void Awake()
    {
        sscope = fscope.ToString();
        sspeed = fspeed.ToString();
        stime = ftime.ToString();
        ssize = fsize.ToString();
        sdelay = fdelay.ToString();
    }

    void Start()
    {
        selectedIndex = 0;
    }

    void OnGUI()
    {
        // GUI.Toolbar returns the clicked index, or the current one when nothing is clicked, so
        // selectedIndex stays 0 or 1.
        selectedIndex = GUI.Toolbar(new Rect(10, 50, 160, 30), selectedIndex, ToolBar);

        switch (selectedIndex)
        {
            case 0:
                DrawAiming();
                break;
            case 1:
                DrawTrigger();
                break;
        }
    }

    private void DrawAiming()
    {
    }

    private void DrawTrigger()
    {
    }
}
