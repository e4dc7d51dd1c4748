/*
 * Drives the crosshair's spread value and, while a weapon is in its prepared sight mode, draws a
 * scope overlay. Update reads the firing flag, which other code sets, widens the shared static
 * spread, lets it recover over time and passes it to CrosshairPanel. OnPostRender then draws a
 * black mask with a hole and crosshair lines in screen pixels through GL. All limits come from the
 * warrior's current weapon, and fallbacks apply when there is none.
 */
using UnityEngine;

public class ACrosshair : MonoBehaviour
{
    public const float sight_open = 2f;


    /// <summary>
    /// Assigned from outside. Every per-frame path checks it for null and for a living state before
    /// it reads the weapon.
    /// </summary>
    public Warrior warrior;

    private float centerX;
    private float centerY;
    /// <summary>
    /// Base radius for a 480-pixel-tall screen. Start rescales it once, so on a 960-pixel screen it
    /// becomes 384.
    /// </summary>
    private float CircleRadius = 192f;

    private static readonly Color ColorSight = Color.black;
    private static readonly Color ColorBack = Color.black;

    /// <summary>
    /// Created lazily in CreateLineMaterial. Unity's bool test also treats a destroyed material as
    /// missing, which makes it be rebuilt.
    /// </summary>
    [System.NonSerialized]
    private Material lineMaterial;

    private AWeapon weapon { get { return warrior.weapon; } }

    /// <summary>
    /// Static, so other code can read the current spread without holding this component.
    /// </summary>
    public static float sight { get; private set; }

    /// <summary>
    /// Set by code elsewhere on each shot. Update consumes it once per frame, so several shots
    /// within one frame add the spread only once.
    /// </summary>
    public static bool shooted { get; set; }

    public void Awake()
    {
        shooted = false;
        sight = 5;

        // An event mask of 0 stops this camera from sending mouse events to any layer.
        GetComponent<UnityEngine.Camera>().eventMask = 0;
    }

    public void Start()
    {
        // The center is truncated to whole pixels. The centered 1-pixel lines in DrawTeleScopeTag
        // then start on a half pixel.
        centerX = (int)(Screen.width * 0.5f);
        centerY = (int)(Screen.height * 0.5f);

        CircleRadius *= Screen.height / 480f;
    }

    public void Update()
    {
        if (CrosshairPanel.Instance == null)
            return;

        if (warrior == null || !warrior.alive || weapon == null)
        {
            CrosshairPanel.Instance.Enable(false);
            return;
        }

        int type = weapon.PrepareType;
        CrosshairPanel.Instance.Enable(true, type);

        // Example: with DistributionMin 3, DistributionMax 10 and DistributionPlus 2, the range is
        // 5 to 12, and a shot takes a spread of 6 to 8. At DistributionRecovery 10 with a 0.1 s
        // frame, it then drops to 7.
        if (shooted)
        {
            shooted = false;
            sight = Mathf.Min(sight + PlusSight, MaxSight);
        }

        if (sight > MinSight)
            sight -= Time.deltaTime * Recovery;
        // The clamp also pulls the starting value of 5 from Awake into the weapon's range on the
        // first frame.
        sight = Mathf.Clamp(sight, MinSight, MaxSight);

        CrosshairPanel.Instance.Draw(sight);
    }

    public void OnPostRender()
    {
        if (warrior == null || !warrior.alive || weapon == null)
            return;

        if (!weapon.Prepared)
            return;

        // The overlay is drawn only after the weapon reports Prepared and Judger accepts its
        // PrepareType. Otherwise the screen is left untouched.
        if (!Judger.IsSight3(weapon.PrepareType))
            return;

        CreateLineMaterial();
        lineMaterial.SetPass(0);
        DrawTeleScopeTag(CircleRadius);
    }

    /// <summary>
    /// The fixed sight_open margin is added to both bounds, so the spread never falls below
    /// DistributionMin + 2.
    /// </summary>
    private float MinSight
    {
        get
        {
            float result = weapon != null ? weapon.DistributionMin : 5f;
            return result + sight_open;
        }
    }

    private float MaxSight
    {
        get
        {
            float result = weapon != null ? weapon.DistributionMax : 5f;
            return result + sight_open;
        }
    }

    private float PlusSight
    {
        get { return weapon != null ? weapon.DistributionPlus : 0f; }
    }

    private float Recovery
    {
        get { return weapon != null ? weapon.DistributionRecovery : 10f; }
    }

    private void DrawTeleScopeTag(float radius)
    {
        GL.PushMatrix();
        // A pixel matrix puts (0,0) at the bottom left of the screen. All later coordinates are in
        // screen pixels.
        GL.LoadPixelMatrix(0, Screen.width, 0, Screen.height);
        Drawings.DrawQuad(ColorSight, centerX - 0.5f, 0.0f, 1f, Screen.height);
        Drawings.DrawQuad(ColorSight, 0.0f, centerY - 0.5f, Screen.width, 1f);
        DrawInverseCircle(ColorBack);
        GL.PopMatrix();
    }

    private void CreateLineMaterial()
    {
        if (!lineMaterial)
        {
            lineMaterial = Drawings.CreateLineMaterial();
        }
    }

    private void DrawInverseCircle(Color color)
    {
        // Adding one pixel to the size keeps the mask pieces reaching the far screen edges. The
        // local center is not rounded, unlike the fields set in Start.
        float width = Screen.width + 1;
        float height = Screen.height + 1;
        float centerX = Screen.width * 0.5f;
        float centerY = Screen.height * 0.5f;

        float radius = CircleRadius;

        // One fan call per screen corner, rotated in 90-degree steps.
        Drawings.DrawInverseFan(color, width, height, centerX, centerY, radius, 0);
        Drawings.DrawInverseFan(color, 0, height, centerX, centerY, radius, 90);
        Drawings.DrawInverseFan(color, 0, 0, centerX, centerY, radius, 180);
        Drawings.DrawInverseFan(color, width, 0, centerX, centerY, radius, 270);

        // Each triangle joins a whole screen edge to the nearest point of the circle: the bottom,
        // left, top and right edges in that order. This fills the gaps between the corner pieces.
        Drawings.DrawTriangle(color, 0, 0, centerX, centerY - radius, width, 0);
        Drawings.DrawTriangle(color, 0, 0, centerX - radius, centerY, 0, height);
        Drawings.DrawTriangle(color, 0, height, centerX, centerY + radius, width, height);
        Drawings.DrawTriangle(color, width, 0, centerX + radius, centerY, width, height);
    }
}
