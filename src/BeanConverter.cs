/*
 * Converts network bean vectors to Unity types and back, storing positions as hundredths and
 * directions and rotations as units of 1/20000 in short fields.
 */
using com.syvanex.gclient;
using UnityEngine;

#region Class BeanConverter

/// <summary>
/// Bean类与Unity数据类型转换器
/// </summary>
internal static class BeanConverter
{
    public static Vector3 toVector3(this Vec3 bean)
    {
        // Positions are fixed-point hundredths: x = 123 becomes 1.23.
        return new Vector3(bean.x / 100f, bean.y / 100f, bean.z / 100f);
    }

    public static Quaternion toQuatenion(this Vec4 bean)
    {
        return new Quaternion(bean.x / 20000f, bean.y / 20000f, bean.z / 20000f, bean.w / 20000f);
    }

    public static Vec3 toBean(this Vector3 vec3)
    {
        // The cast truncates toward zero, so 1.239 becomes 123; only values within about ±327.67
        // fit a short.
        return new Vec3((short)(vec3.x * 100), (short)(vec3.y * 100), (short)(vec3.z * 100));
    }

    public static Vec3 toDirBean(this Vector3 vec3)
    {
        // Unit direction components in [-1, 1] scale to at most ±20000, inside short range.
        return new Vec3((short)(vec3.x * 20000), (short)(vec3.y * 20000), (short)(vec3.z * 20000));
    }

    public static Vector3 toDirVector3(this Vec3 bean)
    {
        return new Vector3(bean.x / 20000f, bean.y / 20000f, bean.z / 20000f);
    }

    public static Vec4 toBean(this Quaternion quat)
    {
        return new Vec4((short)(20000 * quat.w), (short)(20000 * quat.x), (short)(20000 * quat.y), (short)(20000 * quat.z));
    }

    public static Vector2 toVector2(this Vector3 vec3)
    {
        return new Vector2(vec3.x, vec3.y);
    }
}

#endregion
