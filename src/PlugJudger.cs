/*
 * Decides whether a shot agrees with the shooter's position and facing. CanShoot rejects targets
 * closer than 0.3 units and shots angled more than EffectivePlus degrees off the facing, logging
 * each rejection as an error. CanShoot reads no other constant.
 */
using UnityEngine;
using System;

/// <summary>
/// 外挂判断
/// </summary>
public static class PlugJudger
{
    public const int MaximumGun = 150;
    public const int EffectiveGun = 100;
    public const int PenetrationGun = 6;
    public const int MaximumPlus = 10;
    public const int EffectivePlus = 10;
    public const int PenetrationPlus = 3;
    public const int Radius = 3;
    public const int Range = 160;

    /// <summary>
    /// 是否允许开枪：距离过近或射击方向与目标方向夹角过大时不允许。
    /// </summary>
    /// <param name="from">源（角色）位置</param>
    /// <param name="dir">角色朝向</param>
    /// <param name="end">标靶位置或者射线末点</param>
    public static bool CanShoot(Vector3 from, Vector3 dir, Vector3 end)
    {
        Vector3 way = end - from;
        if (way.magnitude < 0.3f)
        {
            Debug.LogError(string.Format("Abnormal-Dis({0})", way.magnitude));
            return false;
        }
        // Vector3.Angle gives 0 to 180 degrees, so with EffectivePlus at 10, a target 15 degrees
        // off the facing is rejected and one at exactly 10 passes.
        float angle = Vector3.Angle(dir, way);
        if (angle > EffectivePlus)
        {
            Debug.LogError(string.Format("Plug-In: ShotAngle({0} > {1})", angle, EffectivePlus));
            return false;
        }
        Debug.Log(string.Format("ShotAngle={0}", angle));
        return true;
    }
}
