/*
 * Picks a rotation sensitivity from one of two linear formulas, depending on how fast the touch
 * slides. It also draws an editor that shows the last slide speed and edits the tuning values.
 * Awake copies the rotate settings from GlobalConfigs into float fields and matching text buffers.
 * GroupMode edits each field through GUIControls and writes a changed value straight back to
 * GlobalConfigs. CalcSensitivity reads the same fields, so an edit takes effect on its next call,
 * and the static handspeed it writes is only read for display.
 */
using UnityEngine;

public class BinaryRotateAssistor : MonoBehaviour
{
    private float speedX;
    private float speedY;
    private float threshold;
    private float LowSpeed;
    private float LowRatio;
    private float HighSpeed;
    private float HighRatio;
    private float HighTime;
    /// <summary>
    /// Placed 5 px from the left and 40 px down, and 100 px narrower than the screen; it is
    /// computed once in the constructor, so a later screen resize does not move it.
    /// </summary>
    private readonly Rect AssistorRect;

    public void Awake()
    {
        this.speedX = GlobalConfigs.RotateSpeedX;
        this.speedY = GlobalConfigs.RotateSpeedY;
        this.threshold = GlobalConfigs.RotateThreshold;
        this.LowSpeed = GlobalConfigs.RotateLowSpeed;
        this.LowRatio = GlobalConfigs.RotateLowRatio;
        this.HighSpeed = GlobalConfigs.RotateHighSpeed;
        this.HighRatio = GlobalConfigs.RotateHighRatio;
        this.HighTime = GlobalConfigs.RotateHighTime;
        // The string copies are the text the edit boxes show and keep between frames; they must be
        // filled here before GroupMode first passes them by ref.
        this.sThreshold = this.threshold.ToString();
        this.sSpeedX = this.speedX.ToString();
        this.sSpeedY = this.speedY.ToString();
        this.sLowSpeed = this.LowSpeed.ToString();
        this.sLowRatio = this.LowRatio.ToString();
        this.sHighSpeed = this.HighSpeed.ToString();
        this.sHighRatio = this.HighRatio.ToString();
        this.sHighTime = this.HighTime.ToString();
    }

    public BinaryRotateAssistor()
    {
        this.AssistorRect = new Rect(5f, 40f, (float)(Screen.width - 100), (float)Screen.height);
    }

    /// <summary>
    /// With, say, threshold 5, LowSpeed 0, LowRatio 1, HighSpeed 0, HighRatio 3 and fixspeed 40,
    /// speed 3 takes the low branch and returns 40, while speed 8 returns 0 + 40 × 3 = 120 as long
    /// as the high-speed window is still open.
    /// </summary>
    public float CalcSensitivity(float speed, float fixspeed)
    {
        BinaryRotateAssistor.handspeed = speed;
        // While time keeps its initial float.MaxValue, time + HighTime stays at that value, so
        // Time.time never exceeds it and only the speed test decides.
        if (speed < this.threshold || Time.time > BinaryRotateAssistor.time + this.HighTime)
        {
            return this.LowSpeed + fixspeed * this.LowRatio;
        }
        return this.HighSpeed + fixspeed * this.HighRatio;
    }

    /// <summary>
    /// Reloads only the two per-axis speeds and their texts; the threshold and the low and high
    /// values keep whatever they held.
    /// </summary>
    private void Validate()
    {
        this.speedX = GlobalConfigs.RotateSpeedX;
        this.speedY = GlobalConfigs.RotateSpeedY;
        this.sSpeedX = this.speedX.ToString();
        this.sSpeedY = this.speedY.ToString();
    }

    private void GroupMode()
    {
        GUILayout.BeginArea(this.AssistorRect);
        GUIControls.HorizontalLabel("旋转度V: 若S<T, V=LS+敏感度*LR, 否则, V=HS+敏感度*HR.", 2.1474836E+09f, 20f, 0x12);
        GUILayout.Space(10f);
        GUIControls.HorizontalLabel("滑动速度S:" + BinaryRotateAssistor.handspeed, 2.1474836E+09f, 20f, 0x12);
        // HorizontalGroup returns true when the edit changed the value, so GlobalConfigs is
        // written only on a change.
        if (GUIControls.HorizontalGroup("分割值T:", ref this.threshold, ref this.sThreshold))
        {
            GlobalConfigs.RotateThreshold = this.threshold;
        }
        GUILayout.Space(10f * GUIControls.HeightRatio);
        if (GUIControls.HorizontalGroup("敏感度X:", ref this.speedX, ref this.sSpeedX))
        {
            GlobalConfigs.RotateSpeedX = this.speedX;
        }
        if (GUIControls.HorizontalGroup("敏感度Y:", ref this.speedY, ref this.sSpeedY))
        {
            GlobalConfigs.RotateSpeedY = this.speedY;
        }
        GUILayout.Space(10f * GUIControls.HeightRatio);
        if (GUIControls.HorizontalGroup("低速值LS:", ref this.LowSpeed, ref this.sLowSpeed))
        {
            GlobalConfigs.RotateLowSpeed = this.LowSpeed;
        }
        if (GUIControls.HorizontalGroup("低倍数LR:", ref this.LowRatio, ref this.sLowRatio))
        {
            GlobalConfigs.RotateLowRatio = this.LowRatio;
        }
        GUILayout.Space(10f * GUIControls.HeightRatio);
        if (GUIControls.HorizontalGroup("高速值HS:", ref this.HighSpeed, ref this.sHighSpeed))
        {
            GlobalConfigs.RotateHighSpeed = this.HighSpeed;
        }
        if (GUIControls.HorizontalGroup("高倍数HR:", ref this.HighRatio, ref this.sHighRatio))
        {
            GlobalConfigs.RotateHighRatio = this.HighRatio;
        }
        if (GUIControls.HorizontalGroup("有效时间:", ref this.HighTime, ref this.sHighTime))
        {
            GlobalConfigs.RotateHighTime = this.HighTime;
        }
        GUILayout.EndArea();
    }

    private string sThreshold;
    private string sSpeedX;
    private string sSpeedY;
    private string sLowSpeed;
    private string sLowRatio;
    private string sHighSpeed;
    private string sHighRatio;
    private string sHighTime;
    private static float handspeed;
    /// <summary>
    /// Start of the high-speed window that CalcSensitivity compares against Time.time; being
    /// static, it is shared by every instance.
    /// </summary>
    public static float time;

    static BinaryRotateAssistor()
    {
        BinaryRotateAssistor.time = 3.40282347E+38f;
    }
}
