/*
 * Draws a four-armed crosshair with a centre dot through IMGUI, following a smoothed screen point
 * from FPSPlayerBehaviour. The gap between the arms grows with running and with ErrorCount, which
 * decays every frame, and the drawn gap eases toward that target.
 */
using UnityEngine;

public class Crosshair : MonoBehaviour
{

    public float distance = 20;
    public float length = 15;
    public float width = 1;

    public float movingDistance = 40;
    private float destDistance;
    private float curDistance;
    public float lerpScale=1f;
    private Texture2D _crossTexture;
    private GUIStyle _lineStyle;

    [HideInInspector] public float ErrorCount; //Expand range, decay with time

    private Player player;
    
    private float ErrorTotal;
    public float ErrorRate
    {
        // Spread above the base gap, divided by 80: with ErrorCount at its cap of 60 while running
        // with the defaults (40 vs 20), (60+40-20)/80 = 1.0.
        get { return ErrorTotal / 80.0f; }
    }

    private Vector2 aimTarget;
    public float decaySpeed = 60;
    public void Start()
    {
        // A 1x1 white texture as the box background lets GUI.color alone decide each line's
        // colour.
        _crossTexture = new Texture2D(1, 1);
        _crossTexture.SetPixel(0, 0, Color.white);
        _crossTexture.Apply();

        _lineStyle = new GUIStyle();
        _lineStyle.normal.background = _crossTexture;

        curDistance = distance;
        player = GetComponent<Player>();
        aimTarget = FPSPlayerBehaviour.Instance.screenPoint;
    }

    public void Update()
    {
        // Keeps ErrorCount within 0 to 60; at the default decaySpeed of 60, a full count drains in
        // one second.
        ErrorCount = Mathf.Clamp(ErrorCount - Time.deltaTime * decaySpeed, 0, 60);
    }

    public void OnGUI()
    {
        float desired = player.IsRunning ? movingDistance : distance;
        ErrorTotal = ErrorCount + desired - distance;
        destDistance = ErrorTotal + distance;
        curDistance = Mathf.Lerp(curDistance, destDistance, Time.deltaTime * lerpScale);

        aimTarget = Vector2.Lerp(aimTarget, FPSPlayerBehaviour.Instance.screenPoint, 5 * Time.deltaTime);

        //Crosshair aim to point on screen.
        //According to aim UI position,
        //map value back to middle-left-bottom cooordinate.
        float Ycr = 2 * (Screen.height - aimTarget.y);
        float Xcr = 2 * aimTarget.x;

        Color oldColor = GUI.color;
        GUI.color = FPSPlayerBehaviour.Instance.AimedPlayer != null ? Color.red : Color.white;

        // The doubled coordinates are halved again in each rect, so the left arm ends
        // curDistance/2 left of the aim point; Ycr/2 equals Screen.height minus aimTarget.y, which
        // turns a bottom-up screen y into GUI's top-down y.
        GUI.Box(new Rect((Xcr - curDistance) / 2 - length, (Ycr - width) / 2, length, width), (Texture)null, _lineStyle);
        GUI.Box(new Rect((Xcr + curDistance) / 2, (Ycr - width) / 2, length, width), (Texture)null, _lineStyle);
        GUI.Box(new Rect((Xcr - width) / 2, (Ycr - curDistance) / 2 - length, width, length), (Texture)null, _lineStyle);
        GUI.Box(new Rect((Xcr - width) / 2, (Ycr + curDistance) / 2, width, length), (Texture)null, _lineStyle);

        //Dot
        GUI.color = Color.red;
        GUI.Box(new Rect(Xcr / 2 - 2, Ycr / 2 - 2, 4, 4), (Texture)null, _lineStyle);
     
        GUI.color = oldColor;

    }
}
