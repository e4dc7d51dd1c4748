/*
 * Static helpers shared across the client: an int wrapper with implicit conversions, cached screen
 * DPI, shuffling and random picks without repeats, random points in circles, rings and ellipses,
 * angle normalisation and horizontal direction math, value-plus-bonus formatting, digit-to-numeral
 * conversion, recursive layer and transform operations, and exit through the third-party delegate.
 * Shuffling uses a shared System.Random; the other random helpers use UnityEngine.Random.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

using UnityEngine;

using com.syvanex.io;


/// <summary>
/// Implicit conversions in both directions let an int be assigned to it and let it be used wherever
/// an int is expected; with a private constructor, conversion or default are the only ways to
/// create one.
/// </summary>
public struct IntWraper
{
    public int intVal;

    private IntWraper(int i)
    {
        intVal = i;
    }

    public static implicit operator int(IntWraper m)
    {
        return m.intVal;
    }

    public static implicit operator IntWraper(int m)
    {
        return new IntWraper(m);
    }
}

public static class Util
{
    /// <summary>
    /// A negative value means not yet read, so the first Dpi access asks GWPlugin and later ones
    /// return the cached value.
    /// </summary>
    static float dpicache = -1;
    //屏幕每英寸的像素点
    static public float Dpi
    {
        get
        {
            if (dpicache < 0)
            {
                dpicache = GWPlugin.dpi();
            }

            return dpicache;
        }
    }

    

    static readonly System.Random ran = new System.Random();
    //随机洗牌
    static public void RandomShufle<T>(this List<T> list)
    {
        //Fisher-Yates洗牌算法    
        int N = list.Count;
        for (int i = 0; i < N; i++)
        {
            T temp = list[i];
            // Next excludes its upper bound, so j runs from i to N-1 and each slot swaps with
            // itself or a later one, giving a uniform permutation, e.g. N=3, i=0 picks j from 0, 1
            // or 2.
            int j = ran.Next(i, N);
            list[i] = list[j];
            list[j] = temp;
        }
    }

    /// <summary>
    /// Unicode字符串转为Base64字符串,以便http传输带文字的单位名
    /// </summary>
    /// <param name="str">字符串</param>
    /// <returns></returns>
    static public string toBase64(this string str)
    {
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(str);
        return System.Convert.ToBase64String(bytes);
    }
 
    /// <summary>
    /// Writes a base with a signed bonus, optionally wrapping the bonus in [rrggbb]…[-] colour
    /// tags; a zero bonus is still written as +0, e.g. (10,-3,true) gives 10[00ffff]-3[-] and
    /// (10,0) gives 10+0.
    /// </summary>
    static public string GetLeveldStr(int v1, int v2, bool colored = false)
    {
        StringBuilder builder = new StringBuilder();
        builder.Append(v1);
        if (v2 > 0)
        {
            if (colored)
            {
                builder.AppendFormat("[00ffff]+{0}[-]", v2);
            }
            else
            {
                builder.Append('+').Append(v2);
            }
        }
        else if (v2 < 0)
        {
            if (colored)
            {
                builder.AppendFormat("[00ffff]-{0}[-]", -v2);
            }
            else
            {
                builder.Append('-').Append(-v2);
            }
        }
        else
        {
            builder.Append('+').Append(v2);
        }

        return builder.ToString();
    }

    static public string GetLeveldStr(int v1)
    {
        // The 43 only pre-sizes the buffer; the text is the same as appending v1 alone.
        StringBuilder builder = new StringBuilder(43);
        builder.Append( v1);
        return builder.ToString();
    }
    static public string GetLeveldStr(float v1)
    {
        StringBuilder builder = new StringBuilder(43);
        builder.Append(v1);
        return builder.ToString();
    }

    /// <summary>
    /// Like GetLeveldStr, except that a zero bonus adds nothing: (5,0) gives 5, (5,2) gives 5+2 and
    /// (5,-2) gives 5-2.
    /// </summary>
    static public string Format(int baseValue, int addValue)
    {
        StringBuilder builder = new StringBuilder();
        builder.Append(baseValue);
        if (addValue > 0)
        {
            builder.Append('+').Append(addValue);
        }
        else if (addValue < 0)
        {
            builder.Append('-').Append(-addValue);
        }

        return builder.ToString();
    }

    /// <summary>
    /// Depth-first recursion gives the object and every descendant the layer; the child count is
    /// read once for each level.
    /// </summary>
    static public void ChangeLayer(this GameObject go, int layer)
    {
        go.layer = layer;

        Transform tsf = go.transform;
        for (int i = 0, count = tsf.childCount; i < count; ++i)
        {
            ChangeLayer(tsf.GetChild(i).gameObject, layer);
        }
    }

    /// <summary>
    /// Pre-order search: each child's name is tested before its subtree, so the first match in that
    /// order wins; root itself is never compared, and null comes back when nothing matches.
    /// </summary>
    static public Transform FindChildrenRecursive(this Transform root, string name)

    {
        Transform t;
        foreach (Transform tc in root)
        {
            if (tc.name == name)
                return tc;

            t = FindChildrenRecursive(tc, name);
            if (t != null) return t;
        }
        return null;
    }

    static public string GetFileTitle(this FileInfo file)
    {
        // Cuts the name at the first occurrence of the extension, e.g. a.txt gives a, and
        // a.txt.txt also gives a.
        return file.Name.Remove(file.Name.IndexOf(file.Extension, StringComparison.Ordinal));
    }

    static public string GetFullFileTitle(this FileInfo file)
    {
        // Applies the same cut to FullName by adding the directory part's length to the index,
        // e.g. /d/a.txt gives 8-5+1 = 4, hence /d/a.
        return file.FullName.Remove(file.FullName.Length - file.Name.Length + file.Name.IndexOf(file.Extension, StringComparison.Ordinal));
    }

    static public Color RandomColor()
    {
        return new Color(UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f));
    }

    /// <summary>
    /// One point per equal sector of the circle, at a random angle within its sector and a random
    /// distance up to radius, e.g. 4 points use 90-degree sectors; a single-element array gets the
    /// centre.
    /// </summary>
    static public void UniformInCircle(Vector2[] cachedBulletpoints, float radius)
    {
        int bullentNum = cachedBulletpoints.Length;
        if (bullentNum <= 1)
        {
            cachedBulletpoints[0] = new Vector2(0, 0);
            return;
        }

        //均分圆周
        float lastangle = 0;
        float anglestep = 360f / bullentNum;
        for (int i = 0; i < bullentNum; i++)
        {
            float degree = UnityEngine.Random.Range(lastangle, lastangle + anglestep);

            float rad = Mathf.Deg2Rad * degree;
            cachedBulletpoints[i] = new Vector2(Mathf.Cos(rad), Mathf.Sin(rad)) * UnityEngine.Random.Range(0, radius);

            lastangle += anglestep;
        }
    }

    static public void UniformInCircle2(Vector2[] cachedBulletpoints, float radius)
    {
        int bullentNum = cachedBulletpoints.Length;
        if (bullentNum <= 1)
        {
            cachedBulletpoints[0] = new Vector2(0, 0);
            return;
        }

        //根据需求半径计算圆环半径
        float ringradius = radius / (bullentNum - 1);
        //从内到外逐次生成随机点
        float lastradius = 0;
        for (int i = 0; i < bullentNum; i++)
        {
            // Point i lies in the ring from i*ringradius to (i+1)*ringradius, e.g. radius 6 and 4
            // points give width 2 and rings 0-2, 2-4, 4-6 and 6-8.
            cachedBulletpoints[i] = Util.RandomInRing(lastradius, lastradius + ringradius);
            lastradius += ringradius;
        }
    }

    //圆周随机
    static public Vector3 RandomOnRing(float radius = 1f)
    {
        float rad = Mathf.Deg2Rad * UnityEngine.Random.Range(0.0f, 360.0f);
        // The ring lies in the XY plane with z at zero.
        Vector3 dir = new Vector3(Mathf.Cos(rad), Mathf.Sin(rad), 0.0f);

        return dir * radius;
    }
    
    //圆环随机
    static public Vector2 RandomInRing(float minradius, float maxradius)
    {
        float rad = Mathf.Deg2Rad * UnityEngine.Random.Range(0.0f, 360.0f);
        Vector2 dir = new Vector2(Mathf.Cos(rad), Mathf.Sin(rad));

        // The distance is uniform in radius rather than area, so points are denser per unit area
        // near minradius.
        return dir * UnityEngine.Random.Range(minradius, maxradius);
    }

    static public Vector2 InsideEllipse(float rx, float ry)
    {
        float rx2 = UnityEngine.Random.Range(-rx, rx);
        // x is uniform over [-rx, rx], then y is uniform within the ellipse's half-height at that
        // x, e.g. rx=2, ry=1, x=1 allow y within ±0.866.
        float ry2 = Mathf.Sqrt(ry * ry * (1 - (rx2 * rx2 / rx / rx))); // ry * sin(acos(s / rx))
        return new Vector2(rx2, UnityEngine.Random.Range(-ry2, ry2));
    }

    static public Quaternion RandomQuaternionInY()
    {
        return Quaternion.Euler(0, UnityEngine.Random.Range(0f, 360f), 0);
    }

    static public Quaternion RandomQuaternion()
    {
        return Quaternion.Euler(UnityEngine.Random.Range(0f, 360f), UnityEngine.Random.Range(0f, 360f), UnityEngine.Random.Range(0f, 360f));
    }

    static public int Alternative(int v1, int v2)
    {
        // Returns v1 or v2 with even odds.
        return UnityEngine.Random.Range(0.0f, 1.0f) < 0.5f ? v1 : v2;
    }

    /// <summary>
    /// Partial Fisher-Yates draw without repeats: each step picks among the first count-i entries
    /// and moves the last unused entry into the gap, changing resources in place, e.g. [0,1,2,3]
    /// with a first pick at index 1 yields 1 and leaves [0,3,2,3].
    /// </summary>
    static int[] RandomArray(int[] resources, int num)
    {
        int i = 0;
        int count = resources.Length;

        int[] indexs = new int[num];

        for (; i < num; ++i)
        {
            int index = UnityEngine.Random.Range(0, count - i);
            index = Mathf.Clamp(index, 0, resources.Length - 1);
            indexs[i] = resources[index];
            resources[index] = resources[count - 1 - i];
        }

        return indexs;
    }

    /// <summary>
    /// Returns num distinct values from 0..total-1 in random order; when total is less than num an
    /// error is logged and the call still continues.
    /// </summary>
    static public int[] RandomArray(int total, int num)
    {
        if (total < num)
        {
            Debug.LogError("Fuck RandomArray");
        }

        int[] resources = new int[total];
        for (int i = 0; i < total; ++i)
        {
            resources[i] = i;
        }

        return RandomArray(resources, num);
    }

    static public int RandomIndex(int total, List<int> excepts)
    {
        // Collects the values below total that are absent from excepts, then picks one uniformly,
        // e.g. total 5 with excepts {1,3} picks from [0,2,4]; count assumes the excepts are
        // distinct and below total.
        int count = total - excepts.Count;
        int[] array = new int[count];

        int val = 0;
        int idx = 0;
        while (val < total && idx < count)
        {
            if (excepts.IndexOf(val) == -1)
            {
                array[idx++] = val++;
            }
            else
            {
                ++val;
            }
        }
        return array[UnityEngine.Random.Range(0, array.Length)];
    }
    
    static public int[] RandomIndices(int total, int num, List<int> excepts)
    {
        // num is capped at the number of allowed values, then the partial shuffle draws that many
        // without repeats.
        int count = total - excepts.Count;
        if (num > count)
        {
            num = count;
        }

        int[] array = new int[count];

        int val = 0;
        int idx = 0;
        while (val < total && idx < count)
        {
            if (excepts.IndexOf(val) == -1)
            {
                array[idx++] = val++;
            }
            else
            {
                ++val;
            }
        }

          
        return RandomArray(array, num);

    }

    static public float NormlizeAnge(float angle)
    {
        // Angles above 180 drop by 360, e.g. 270 gives -90; values at or below 180 pass through
        // unchanged.
        return (angle > 180f) ? angle - 360f : angle;
    }
    static public Vector3 Normlize(Vector3 tmp)
    {
        Vector3 tmp2 = tmp;
        if (tmp2.x > 180f)
        {
            tmp2.x = tmp2.x - 360f;
        }
        if (tmp2.y > 180f)
        {
            tmp2.y = tmp2.y - 360f;
        }
        if (tmp2.z > 180f)
        {
            tmp2.z = tmp2.z - 360f;
        }
        return tmp2;
    }

    static public int ToDirection4(Vector3 forward, Vector3 offset)
    {
        float angle = GetDirection(forward, offset);
        // Rounds to the nearest quarter turn, so 0 means forward, 1 is 90, 2 is 180 and 3 is 270,
        // e.g. 100 gives (int)1.61 = 1; 315 and above wrap to 0 through the modulo.
        return (int)(angle / 90 + 0.5f) % 4;
    }

    /// <summary>
    /// 获取offset相对于forward在水平面上的角度(0~360)
    /// </summary>
    /// <param name="forward"></param>
    /// <param name="offset"></param>
    /// <returns></returns>
    static public float GetDirection(Vector3 forward, Vector3 offset)
    {
        forward.y = offset.y = 0;
        // A near-zero horizontal offset returns 4 instead of an angle, which ToDirection4 maps to
        // 0.
        if (offset.magnitude < 0.0001f)
        {
            return 4;
        }

        // The sign of the cross product's y separates right from left, covering a full turn, e.g.
        // forward (0,0,1) with offset (1,0,0) gives 90 and with (-1,0,0) gives 270.
        float angle = Vector3.Angle(forward, offset);
        Vector3 cross = Vector3.Cross(forward, offset);
        if (cross.y < 0)
        {
            angle = 360 - angle;
        }

        return angle;
    }

    //重力计算公式：w2+2gh
    //2gh= (w + w~)(w~ - w)
    //t = sqrt(2gh)/g
    static public float FreeFallTime(float v, float h, float g)
    {
        // Landing speed is sqrt(v²+2gh); adding |v| and dividing by g gives the flight time, e.g.
        // v=0, h=5, g=10 gives 1 second.
        return (Mathf.Sqrt(v * v + 2 * g * h) + Mathf.Abs(v)) / g;
    }

    static public Octets AsOctets(this string self)
    {
        return Octets.wrap(self, "utf-16");
    }

    static public bool IsSimilar(int side, int side2)
    {
        // Side 4 never matches, not even itself.
        return side == side2 && side != 4;
    }

    static public void ReleaseToPool<T>(this List<T> list) where T : class, new()
    {
        // Only clears the list; nothing is handed back to a pool here.
        list.Clear();
    }

	/// <summary>
	/// 从一个Transform列表随机挑选一项
	/// </summary>
	/// <param name="transforms">一个Transform列表</param>
	/// <returns>从Transform列表随机挑选的一项</returns>
    static public Transform RandomTransform(Transform[] transforms)
    {
        // Draws from the whole non-negative int range and takes the remainder, so each index has a
        // near-equal chance; an empty array throws DivideByZeroException.
        int index = UnityEngine.Random.Range(0, Int32.MaxValue) % transforms.Length;
        return transforms[index];
    }

	/// <summary>
	/// 从一个Transform列表随机挑选一项
	/// </summary>
	/// <param name="transforms">一个Transform列表</param>
	/// <returns>从Transform列表随机挑选的一项</returns>
    static public Transform RandomTransform(List<Transform> transforms)
    {
        int index = UnityEngine.Random.Range(0, Int32.MaxValue) % transforms.Count;
        return transforms[index];
    }


    static public bool Intersect(Vector3 pos1, Vector3 pos2, float dis = 0.7f)
    {
        return Vector3.Distance(pos1, pos2) <= dis;
    }

	/// <summary>
	/// 计算方向的俯仰角,向下为正
	/// </summary>
	/// <param name="dir">方向</param>
	/// <returns>俯仰角</returns>
    static public float CalcPitch(Vector3 dir)
    {
        //计算俯仰角
        float sign = (dir.y < 0) ? 1f : -1f;
        // Angle between dir and its horizontal projection, positive when pointing down, e.g.
        // (1,-1,0) gives 45 and (1,1,0) gives -45.
        Vector3 horizontalDir = new Vector3(dir.x, 0, dir.z);
        return sign * Vector3.Angle(dir, horizontalDir);
    }

    //两个方向在水平面上的夹角
    static public float CalcYaw(Vector3 dir1, Vector3 dir2)
    {
        dir1.y = dir2.y = 0;
        return Vector3.Angle(dir1, dir2);
    }

    
    static public void CopyRecursive(this Transform dest, Transform src, int maxLevel = int.MaxValue, int curLevel = 0)
    {
        dest.localPosition = src.localPosition;
        dest.localRotation = src.localRotation;
        dest.localScale = src.localScale;
        // curLevel counts the levels already copied, so maxLevel 1 copies dest alone and 2 adds
        // its direct children; children are matched by name, and unmatched ones are skipped.
        if (++curLevel >= maxLevel)
        {
            return;
        }

        foreach (Transform item in src.transform)
        {
            Transform other = dest.FindChild(item.name);

            if (other != null)
            {
                CopyRecursive(other, item, maxLevel, curLevel);
            }
        }
    }

    //数字转特殊编码
    static StringBuilder Convert(string num)
    {
        StringBuilder sb = new StringBuilder();
        for (int j = 0; j < num.Length; j++)
        {
            // Each character indexes TextPool.SpecialNumber by its digit value, so the input
            // should hold decimal digits only.
            sb.Append(TextPool.SpecialNumber[num[j] - '0']);
        }

        return sb;
    }

    //转换为中文数字
    /// <summary>
    /// 从数字转换为中文数字
    /// </summary>
    /// <param name="number">数字</param>
    /// <returns>中文数字</returns>
    static public string Convert(int number)
    {
        StringBuilder sb = Convert(number.ToString());
        // Two-digit results get the ten character in the middle; below 20 the leading digit is
        // dropped and a trailing zero is removed, e.g. 10 leaves only the ten character, while
        // other lengths stay digit by digit.
        if (sb.Length == 2)
        {
            sb.Insert(1, "十");
            if (number < 20)
            {
                sb.Remove(0, 1);
            }

            if (number % 10 == 0)
            {
                sb.Remove(sb.Length - 1, 1);
            }
        }

        return sb.ToString();
    }

    /// <summary>
    /// 退出
    /// </summary>
    static public void Quit()
    {
        Debug.Log("Quit triggered");
        // The application quits only when a third-party delegate exists and its TriggerExit
        // returns true; otherwise only the log line runs.
        if (ThirdPartyDelegate.Instance != null &&
            ThirdPartyDelegate.Instance.TriggerExit())

        {
            UnityEngine.Application.Quit();
        }
    }

    //uint 转Color
    static public Color ColorByUInt(int color)
    {
        // Reads 0xRRGGBB with alpha left at 1, e.g. 0xFF8000 gives (1, 0.502, 0); red is not
        // masked, so the value should fit in 24 bits.
        return new Color(((color >> 16) / 255f), (((color >> 8) & 0xff) / 255f), ((color & 0xff) / 255f));
    }
}
