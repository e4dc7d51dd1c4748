/*
 * Collects gameplay constants: action, fire, sight and reload codes, body and camera heights,
 * movement speeds, event and item ids, rotation tuning defaults and detection ranges. Helpers
 * derive jump speed, a movement state, a view angle, and the screen-center point and ray. The
 * static constructor sets the two values that are not const, Drop_Time and the obscured
 * DetectFocus.
 */
using System;
using UnityEngine;

public class Consts
{
    public const int codeVersion = 7;

    /// <summary>
    /// Action type codes run from 0 to 10, each a distinct value.
    /// </summary>
    public const int ACT_SHORT = 0;

    public const int ACT_LONG = 1;

    public const int ACT_MELEE = 2;

    public const int ACT_GRENADE = 3;

    public const int ACT_C4 = 4;

    public const int ACT_MACHINE = 5;

    public const int ACT_SNIPE = 6;

    public const int ACT_AXE = 7;

    public const int ACT_MG = 8;

    public const int ACT_BIO_HAND = 9;

    public const int ACT_DOUBLE_ATTACK = 10;

    /// <summary>
    /// Fire mode codes start at 1, so 0 matches none of them.
    /// </summary>
    public const int FIRE_SINGLE = 1;

    public const int FIRE_MULTIPLE = 2;

    public const int FIRE_SNIPE = 3;

    public const int FIRE_SNIPE_MULTIPLE = 4;

    public const int FIRE_LAUNCH = 5;

    public const int RELOAD_1_PART = 1;

    public const int RELOAD_3_PART = 3;

    public const int SIGHT_HOLOGRAPHIC = 1;

    public const int SIGHT_REFLECTIVE = 2;

    public const int SIGHT_TELESCOPE = 3;

    public const int SIGHT_BIOCHEM = 4;

    public static float Drop_Time;

    /// <summary>
    /// Standing and crouching heights in world units; each camera height sits below its matching
    /// body height.
    /// </summary>
    public const float Height_Stand = 1.6f;

    public const float Height_Crouch = 1.08f;

    public const float Height_Stand_Camera = 1.5f;

    public const float Height_Crouch_Camera = 0.96f;

    public const float M_Body_Stand = 1.7f;

    public const float M_Name_Stand = 1.8f;

    public const float M_View_Stand = 1.5236f;

    public const float F_Body_Stand = 1.65f;

    public const float F_Name_Stand = 1.75f;

    public const float F_View_Stand = 1.5125f;

    public const float H_Body_Crouch = 1.14f;

    public const float H_Name_Crouch = 1.25f;

    public const float H_View_Crouch = 1f;

    public const float H_Tall_Delta = 0f;

    public const float Time_Stand_Crouch = 0.1f;

    public const float Time_Crouch_Stand = 0.1f;

    public const int BloodThreshold = 20;

    public const float DistanceThreshold = 64f;

    public const float Velocity_Walk = 3.5f;

    public const float Velocity_Run = 7f;

    public const float Velocity_CrouchWalk = 1.75f;

    public const float Gravity = 10f;

    public const float Drop_Height = 1f;

    /// <summary>
    /// Distribution_Min and Distribution_Max are both 5 and Distribution_Plus is 0, so the lower
    /// and upper spread bounds are equal.
    /// </summary>
    public const float Distribution_Min = 5f;

    public const float Distribution_Max = 5f;

    public const float Distribution_Plus = 0f;

    public const float Distribution_Recovery = 10f;

    public const float SpeedDown = 0f;

    public const int ExplosivePadID = 711021;

    public const int ExplosiveID = 711011;

    /// <summary>
    /// Explosive event codes run from 1011 through 1017 in steps of one.
    /// </summary>
    public const int Explosive_Infuze = 1011;

    public const int Explosive_Defuze = 1012;

    public const int Explosive_Infuze_Abort = 1013;

    public const int Explosive_Defuze_Abort = 1014;

    public const int Explosive_Pick = 1015;

    public const int Explosive_Infuzing = 1016;

    public const int Explosive_Defuzing = 1017;

    public const int DefaultAmmo = 900000;

    public const int LauncherID = 711001;

    public const int Rocket_1_ID = 711002;

    public const int HeroMeleeID = 8001;

    public const int HeroActorID = 1999;

    /// <summary>
    /// Battle state codes run from 1001 to 1005.
    /// </summary>
    public const int Battle_Prepare = 1001;

    public const int Battle_Start = 1002;

    public const int Battle_Stop = 1003;

    public const int Battle_Rebels = 1004;

    public const int Battle_Alliance = 1005;

    /// <summary>
    /// Shares the value 62 with KillCount_TextId, so a switch with case labels for both would not
    /// compile.
    /// </summary>
    public const int Battle_First_Kill = 62;

    public const int KillCount_TextId = 62;

    public const int Final_Killer = 70;

    public const int KillCount_Final = 5;

    public const int KillCount_Floor = 2;

    public const int KillCount_Ceiling = 8;

    public const int KillCount_Number = 316;

    public const int Breathing_Floor = 1;

    public const int Breathing_Ceiling = 2;

    public const int Dying_Floor = 1;

    public const int Dying_Ceiling = 3;

    public const int Shotted_Floor = 1;

    public const int Shotted_Ceiling = 2;

    /// <summary>
    /// Rotation defaults; the Pad values are exactly half the X and Y defaults (20 and 17.5 against
    /// 40 and 35).
    /// </summary>
    public const float RotateMaximum = 200f;

    public const float RotateDefaultX = 40f;

    public const float RotateDefaultY = 35f;

    public const float RotateDefaultXPad = 20f;

    public const float RotateDefaultYPad = 17.5f;

    public const float RotateThreshold = 5f;

    public const float RotateLowSpeed = 0f;

    public const float RotateLowRatio = 1f;

    public const float RotateHighSpeed = 0f;

    public const float RotateHighRatio = 3f;

    public const float RotateHighTime = 1f;

    /// <summary>
    /// Upper limits for the threshold and ratio settings, followed by the gamepad rotate default of
    /// 144 inside a 0–240 range.
    /// </summary>
    public const float RotateThresholdMax = 15f;

    public const float RotateRatioMax = 5f;

    public const float RotateGamepad = 144f;

    public const float RotateGamepadMin = 0f;

    public const float RotateGamepadMax = 240f;

    public const float WalkRadius = 10f;

    public const float RunRadius = 20f;

    public const int Idle = 16;

    public const int Walk = 48;

    public const int Maxm = 64;

    public const float DetectScope = 1.5f;

    public const float DetectRange = 100f;

    public const float DetectFan = 5f;

    public const float FocusTime = 1f;

    public const float SightScopePlus = 0.5f;

    public const float SightFocusPlus = 5f;

    public const float TriggerSize = 68f;

    public const float TriggerDelay = 0.4f;

    /// <summary>
    /// InRange scales this 45 by a clamped angle ratio.
    /// </summary>
    public const float FieldOfView = 45f;

    public const float JumpMaxTime = 10f;

    public const float JumpUpTime = 0.2f;

    public const float JumpDownTime = 0.2f;

    public const float JumpBufferTime = 0.25f;

    public const float JumpHeight = 1f;

    public const float PitchUpMax = 80f;

    public const float PitchDownMax = 80f;

    public const int VolumeMax = 100;

    public const int HeroPrototype = 0;

    public const int InitialWeapon = 105021;

    public const int WaveTime = 10;

    public const int IdleTime = 3;

    public const int CountDown = 3;

    public const int TimeOut = 15;

    public const int EneryMax = 100;

    public const float DeadKeep = 4f;

    public const float EneryDown = 0.25f;

    public const float EnerySetup = 2f;

    public const int MINUS_1 = 1100;

    public const int PLUS_1 = 1101;

    public const int MINUS_2 = 1102;

    public const int PLUS_2 = 1103;

    public const int PLUS_GUN = 1104;

    public const int PLUS_GUN_1 = 1105;

    public const string Star = "Score";

    public const string HP = "HP";

    public const string Ammo = "Ammo";

    /// <summary>
    /// Inside Consts this name hides UnityEngine.Time, so any member here that needs the engine
    /// clock must write the full type name.
    /// </summary>
    public const string Time = "Time";

    /// <summary>
    /// Uses the anti-cheat ObscuredFloat type, so it cannot be a const and is assigned in the
    /// static constructor instead.
    /// </summary>
    public static readonly CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat DetectFocus;

    /// <summary>
    /// Launch speed needed to reach height h under constant gravity, v = sqrt(2gh); Gravity 10 and
    /// JumpHeight 1 give about 4.47.
    /// </summary>
    public static float VelocityJump(float h, float gravity)
    {
        return Mathf.Sqrt(2f * gravity * h);
    }

    /// <summary>
    /// Only horizontal speed counts because y is zeroed first. With fps set, Run starts just under
    /// the warrior's run speed; otherwise it starts above walk speed plus 0.5, e.g. above 4.0 for a
    /// walk speed of 3.5. Slower speeds are Walk above 0.01 and Idle at or below it, so in fps mode
    /// a speed between walk and run stays Walk.
    /// </summary>
    public static EAction Convert(Warrior warrior, Vector3 speed, bool fps = false)
    {
        speed.y = 0f;
        float magnitude = speed.magnitude;
        if (fps && magnitude > warrior.VelocityRun - 0.1f)
        {
            return EAction.Run;
        }
        if (!fps && magnitude > warrior.VelocityWalk + 0.5f)
        {
            return EAction.Run;
        }
        return (!(magnitude > 0.01f)) ? EAction.Idle : EAction.Walk;
    }

    /// <summary>
    /// Scales FieldOfView by the angle over 180, clamped to 0.1–1: 90 gives 22.5, 0 or negatives
    /// give 4.5, and 180 or more give the full 45.
    /// </summary>
    public static float InRange(float ange)
    {
        return Consts.FieldOfView * Mathf.Clamp(ange / 180f, 0.1f, 1f);
    }

    /// <summary>
    /// Recomputed from Screen on every read, so it follows resolution changes.
    /// </summary>
    public static Vector2 ScreenCenter2D
    {
        get
        {
            return new Vector2((float)Screen.width * 0.5f, (float)Screen.height * 0.5f);
        }
    }

    public static Vector3 ScreenCenter
    {
        get
        {
            return new Vector3((float)Screen.width * 0.5f, (float)Screen.height * 0.5f, 0f);
        }
    }

    public static Ray ScreenCenterRay
    {
        get
        {
            // Depends on Camera.main, the first enabled camera tagged MainCamera.
            return Camera.main.ScreenPointToRay(Consts.ScreenCenter);
        }
    }

    static Consts()
    {
        // About 0.447 + 2.25 ≈ 2.697.
        Consts.Drop_Time = Mathf.Sqrt(0.2f) + 2.25f;
        Consts.DetectFocus = 10f;
    }
}
