/*
 * Draws an on-screen debug toolbar and, on its second tab, sliders that tune touch sensitivity, a
 * speed value and aim parameters. Most tuned values are public statics, so what is set here is
 * shared by all instances and holds between frames. Their defaults come from the static
 * constructor.
 */
using UnityEngine;

public class DebugPannel : MonoBehaviour
{
    private static readonly string[] toolbarTitle;
    private static int aiid;
    public static float SpeedVal;
    public static bool assistAim;
    public static float errorRangeInInch;
    public static float fovForAim;
    public static float BulletSize;
    private readonly Rect radarRect;
    private readonly Rect rockerRect;
    private readonly Rect sliderRect;
    private string[] guns;
    private int selectedGun;
    private int selectedToolbarIndex;

    public DebugPannel()
    {
        this.radarRect = new Rect(10f, 40f, 100f, 100f);
        // Uses the screen height at construction: the 100 px box's top sits at Screen.height −
        // 110, leaving 10 px below it.
        this.rockerRect = new Rect(10f, (float)(Screen.height - 10 - 100), 100f, 100f);
        this.sliderRect = new Rect(150f, 50f, 300f, 300f);
    }

    private void Start()
    {
        this.selectedToolbarIndex = 0;
    }

    public void OnGUI()
    {
        // The toolbar returns the selected index, which persists in the field; indexes 0 and 2
        // draw nothing more.
        this.selectedToolbarIndex = GUI.Toolbar(new Rect(10f, 10f, 150f, 20f), this.selectedToolbarIndex, DebugPannel.toolbarTitle);
        if (this.selectedToolbarIndex == 1)
        {
            this.DrawOps();
        }
    }

    private void DrawOps()
    {
        GUILayout.BeginArea(this.sliderRect);
        // Looked up on every GUI pass; it expects the user object from ClientManager to have a
        // TouchRotator below it.
        TouchRotator componentInChildren = ClientManager.GetUser().GetComponentInChildren<TouchRotator>();
        // The slider keeps sensitivity within 10–300 and writes it straight into the component.
        componentInChildren.sensitivity = GUILayout.HorizontalSlider(componentInChildren.sensitivity, 10f, 300f, new GUILayoutOption[0]);
        GUILayout.Label("sensitivity : " + componentInChildren.sensitivity, new GUILayoutOption[0]);
        GUILayout.Button("Create AI", new GUILayoutOption[0]);
        GUILayout.Space(30f);
        DebugPannel.SpeedVal = GUILayout.HorizontalSlider(DebugPannel.SpeedVal, 0.5f, 10.5f, new GUILayoutOption[0]);
        GUILayout.Label("Speed : " + DebugPannel.SpeedVal, new GUILayoutOption[0]);
        GUILayout.Space(30f);
        GUILayout.BeginHorizontal(new GUILayoutOption[0]);
        DebugPannel.assistAim = GUILayout.Toggle(DebugPannel.assistAim, "Assist Aim", new GUILayoutOption[0]);
        DebugPannel.errorRangeInInch = GUILayout.HorizontalSlider(DebugPannel.errorRangeInInch, 0.001f, 0.3f, new GUILayoutOption[0]);
        GUILayout.EndHorizontal();
        GUILayout.Label("ErrorRange : " + DebugPannel.errorRangeInInch, new GUILayoutOption[0]);
        GUILayout.Space(30f);
        // The fov and bullet-size sliders share one row with the fov label first; the bullet size
        // has no label.
        GUILayout.BeginHorizontal(new GUILayoutOption[0]);
        GUILayout.Label("fov : " + DebugPannel.fovForAim, new GUILayoutOption[0]);
        DebugPannel.fovForAim = GUILayout.HorizontalSlider(DebugPannel.fovForAim, 1f, 20f, new GUILayoutOption[0]);
        DebugPannel.BulletSize = GUILayout.HorizontalSlider(DebugPannel.BulletSize, 0.01f, 0.2f, new GUILayoutOption[0]);
        GUILayout.EndHorizontal();
        GUILayout.EndArea();
    }

    static DebugPannel()
    {
        DebugPannel.aiid = 1001;
        DebugPannel.SpeedVal = 5f;
        DebugPannel.errorRangeInInch = 0.12f;
        DebugPannel.fovForAim = 5f;
        DebugPannel.BulletSize = 0.02f;
        // Three titles, so the toolbar index ranges from 0 to 2.
        DebugPannel.toolbarTitle = new string[]
        {
            "nth",
            "ops",
            "weapons"
        };
    }
}
