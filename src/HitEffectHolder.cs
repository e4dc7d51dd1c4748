/*
 * Places hit indicators at the screen edge in the direction of a given angle. Awake reserves each
 * non-null effect prefab with Spawner. Attach picks one by type, parents it to this transform, and
 * positions it where a ray from the centre at that angle meets the screen rectangle.
 */
using UnityEngine;

public class HitEffectHolder : MonoBehaviour
{
    public GameObject[] effects;

    public void Awake()
    {
        for (int i = 0; i < effects.Length; ++i)
        {
            if (effects[i] != null)
            {
                Spawner.Reserve(effects[i]);
            }
        }
    }

    public void Attach(int tipType, float angle)
    {
        // A tipType outside the array is clamped to the first or last effect.
        GameObject obj = effects[Mathf.Clamp(tipType, 0, effects.Length - 1)];
        if (obj != null)
        {
            GameObject go = Spawner.Create(obj);
            Transform t = go.transform;
            // The rotation is copied before parenting, so the effect keeps this holder's
            // orientation.
            t.rotation = transform.rotation;
            t.parent = transform;

            // The angle is in degrees, with 0 pointing to +x and 90 to +y.
            float rotateAngle = angle*Mathf.Deg2Rad;
            float halfW = Screen.width*0.5f;
            float halfH = Screen.height*0.5f;
            // 对角距离
            float dis = Mathf.Sqrt(halfW*halfW + halfH*halfH);
            // 按照夹角关系求长短轴
            float x = dis*Mathf.Cos(rotateAngle);
            float y = dis*Mathf.Sin(rotateAngle);
            // 将落点锁定在矩形框内
            if ( Mathf.Abs(x) > halfW )
            {
                // Scaling both coordinates by one factor keeps the direction and moves the point
                // onto the edge. Because dis is the half-diagonal, at most one coordinate can
                // exceed its half-size, so one scaling is enough. Example: on 1920 by 1080, halfW
                // is 960 and dis is about 1101, so angle 0 gives x 1101, which is scaled to (960,
                // 0).
                float factor = halfW/Mathf.Abs(x);
                x *= factor;
                y *= factor;
            }
            else if ( Mathf.Abs(y) > halfH )
            {
                float factor = halfH/Mathf.Abs(y);
                x *= factor;
                y *= factor;
            }

            t.localPosition = new Vector3(x, y);
        }
    }
}
